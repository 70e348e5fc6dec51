/*
 * Gets the document's OLE undo manager through COM's IServiceProvider and offers undo, redo and
 * discard on top of it. The nested interfaces declare the COM vtables for undo units, parent
 * units, unit enumerators and the manager itself; COM calls by slot, so method order matters.
 * Every query and action enumerates the undoable or redoable stack afresh and works with the first
 * unit it returns.
 */
using System.Html;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using System.Security.Permissions;

namespace System.Windows.Forms {
    internal class UndoManager {
        #region IOleUndo

        /// <summary>
        /// One undoable action; PreserveSig hands back the HRESULT as an int instead of throwing.
        /// </summary>
        [ComVisible(true), ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("894AD3B0-EF97-11CE-9BC9-00AA00608E01")]
        internal interface IOleUndoUnit {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int Do([In, MarshalAs(UnmanagedType.Interface)] IOleUndoManager undoManager);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int GetDescription([MarshalAs(UnmanagedType.BStr)] out string bStr);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int GetUnitType([MarshalAs(UnmanagedType.I4)] out int clsid, [MarshalAs(UnmanagedType.I4)] out int plID);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int OnNextAdd();
        }

        /// <summary>
        /// A unit that groups child units; its own methods come after the inherited IOleUndoUnit
        /// slots.
        /// </summary>
        [ComVisible(true), ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("A1FAF330-EF97-11CE-9BC9-00AA00608E01")]
        internal interface IOleParentUndoUnit : IOleUndoUnit {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int Open([In, MarshalAs(UnmanagedType.Interface)] IOleParentUndoUnit parentUnit);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int Close([In, MarshalAs(UnmanagedType.Interface)] IOleParentUndoUnit parentUnit, [In, MarshalAs(UnmanagedType.Bool)] bool fCommit);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int Add([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int FindUnit([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int GetParentState([MarshalAs(UnmanagedType.I8)] out long state);
        }

        [ComVisible(true), ComImport]
        [Guid("B3E7C340-EF97-11CE-9BC9-00AA00608E01")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IEnumOleUndoUnits {
            /// <summary>
            /// Fills up to numDesired entries of units; numReceived tells how many were written, 0
            /// when the stack is empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.I4)]
            int Next([In, MarshalAs(UnmanagedType.U4)] int numDesired,
                          [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface, SizeParamIndex = 0)] IOleUndoUnit[] units,
                          [MarshalAs(UnmanagedType.U4)] out int numReceived);

            void Bogus();

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int Skip([In, MarshalAs(UnmanagedType.I4)] int numToSkip);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int Reset();

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int Clone([Out, MarshalAs(UnmanagedType.Interface)] IEnumOleUndoUnits enumerator);
        }

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from these methods surfaces as a COMException.
        /// </summary>
        [ComVisible(true), ComImport]
        [Guid("D001F200-EF97-11CE-9BC9-00AA00608E01")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IOleUndoManager {
            void Open([In, MarshalAs(UnmanagedType.Interface)] IOleParentUndoUnit parentUndo);
            void Close([In, MarshalAs(UnmanagedType.Interface)] IOleParentUndoUnit parentUndo, [In, MarshalAs(UnmanagedType.Bool)] bool fCommit);
            void Add([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);
            [return: MarshalAs(UnmanagedType.I8)]
            long GetOpenParentState();
            void DiscardFrom([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);
            void UndoTo([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);
            void RedoTo([In, MarshalAs(UnmanagedType.Interface)] IOleUndoUnit undoUnit);
            [return: MarshalAs(UnmanagedType.Interface)]
            IEnumOleUndoUnits EnumUndoable();
            [return: MarshalAs(UnmanagedType.Interface)]
            IEnumOleUndoUnits EnumRedoable();
            [return: MarshalAs(UnmanagedType.BStr)]
            string GetLastUndoDescription();
            [return: MarshalAs(UnmanagedType.BStr)]
            string GetLastRedoDescription();
            void Enable([In, MarshalAs(UnmanagedType.Bool)] bool fEnable);
        }
        #endregion

        /// <summary>
        /// The COM service provider, not System.IServiceProvider; the DOM document is queried
        /// through it.
        /// </summary>
        [ComVisible(true), ComImport]
        [Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IServiceProvider {
            [return: MarshalAs(UnmanagedType.I4)]
            int QueryService([In] ref Guid sid, [In] ref Guid iid, out IntPtr service);
        }

        private const int E_FAIL = unchecked((int)0x80004005);

        /// <summary>
        /// Set only when QueryService succeeds with a non-null pointer.
        /// </summary>
        readonly IOleUndoManager _manager;
        /// <summary>
        /// Starts true without calling Enable on the manager.
        /// </summary>
        bool _enabled = true;

        public UndoManager(HtmlEditor editor) {
            // Both the service id and the interface id are the IOleUndoManager GUID.
            var sp = editor.Document.DomDocument as IServiceProvider;

            Guid sid = typeof(IOleUndoManager).GUID;
            Guid iid = typeof(IOleUndoManager).GUID;
            IntPtr undoManager = IntPtr.Zero;
            int hr = sp.QueryService(ref sid, ref iid, out undoManager);

            // hr 0 is S_OK. GetObjectForIUnknown takes its own reference, so the raw reference
            // from QueryService is released right after.
            if (hr == 0 && undoManager != IntPtr.Zero) {
                _manager = (IOleUndoManager)Marshal.GetObjectForIUnknown(undoManager);
                Marshal.Release(undoManager);
            }
        }

        /// <summary>
        /// Asks for one unit only; receiving any means the undo stack is not empty.
        /// </summary>
        public bool CanUndo {
            get {
                int received;
                var units = new IOleUndoUnit[1];
                this._manager.EnumUndoable().Next(1, units, out received);

                return received > 0;

            }
        }

        public string UndoDescription {
            get {
                // Any exception from the enumeration or the description call yields an empty
                // string.
                try {
                    return this.CanUndo ? this._manager.GetLastUndoDescription() : string.Empty;
                }
                catch {
                    return string.Empty;
                }
            }
        }

        public bool CanRedo {
            get {
                int received;
                var units = new IOleUndoUnit[1];
                this._manager.EnumRedoable().Next(1, units, out received);

                return received > 0;
            }
        }

        /// <summary>
        /// Unlike UndoDescription, exceptions from the manager are not caught here.
        /// </summary>
        public string RedoDescription {
            get {
                return this.CanRedo ? this._manager.GetLastRedoDescription() : string.Empty;
            }
        }

        public bool Enabled {
            get {
                // Returns the last value set, not a state read back from the manager.
                return this._enabled;
            }
            set {
                this._enabled = value;
                // The flag is stored before the COM call, so it changes even if Enable throws.
                this._manager.Enable(value);
            }
        }

        /// <summary>
        /// The first unit the enumerator returns is the top of the undo stack, so UndoTo with it
        /// undoes one step; an empty stack does nothing.
        /// </summary>
        public void Undo() {
            int received;
            var units = new IOleUndoUnit[1];
            this._manager.EnumUndoable().Next(1, units, out received);
            if (received > 0)
                this._manager.UndoTo(units[0]);
        }

        /// <summary>
        /// Same as Undo, on the redo stack with RedoTo.
        /// </summary>
        public void Redo() {
            int received;
            var units = new IOleUndoUnit[1];
            this._manager.EnumRedoable().Next(1, units, out received);
            if (received > 0)
                this._manager.RedoTo(units[0]);
        }

        /// <summary>
        /// int.MaxValue only means repeat until empty, since each loop breaks when nothing is
        /// received.
        /// </summary>
        public void ClearUndoAndRedo() {
            this.DiscardUndo(int.MaxValue);
            this.DiscardRedo(int.MaxValue);
        }

        /// <summary>
        /// The stack is enumerated anew on every pass because DiscardFrom changes it; the loop
        /// stops early once no unit comes back.
        /// </summary>
        public void DiscardUndo(int items = 1) {
            for (int i = 0; i < items; i++) {
                int received;
                var units = new IOleUndoUnit[1];
                this._manager.EnumUndoable().Next(1, units, out received);
                if (received <= 0)
                    break;

                this._manager.DiscardFrom(units[0]);
            }
        }

        /// <summary>
        /// Same as DiscardUndo, on the redo stack.
        /// </summary>
        public void DiscardRedo(int items = 1) {
            for (int i = 0; i < items; i++) {
                int received;
                var units = new IOleUndoUnit[1];
                this._manager.EnumRedoable().Next(1, units, out received);
                if (received <= 0)
                    break;

                this._manager.DiscardFrom(units[0]);
            }
        }
    }
}
