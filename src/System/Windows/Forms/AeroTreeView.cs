/*
 * Tree view that asks Windows to draw it with the Explorer theme, hot tracking and no lines. It
 * falls back to the classic look when the native calls fail.
 */
using System;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public class AeroTreeView : TreeView
    {
        [DllImport("uxtheme", CharSet = CharSet.Unicode, SetLastError = false, ExactSpelling = false)]
        public extern static Int32 SetWindowTheme(IntPtr hWnd, String textSubAppName, String textSubIdList);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = false)]
        internal extern static int SendMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

        public AeroTreeView()
        {
            try
            {
                SetWindowTheme(this.Handle, "explorer", null);
                const UInt32 TVM_SETEXTENDEDSTYLE = 0x1100 + 44;                
                // Reading Handle creates the native window at this point. The wParam mask and
                // lParam value both hold 0x0040, so only that one extended style bit is turned on.
                SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, 0x0040, 0x00000040);

                this.HotTracking = true;
                this.ShowLines = false;
            }
            catch
            {
                // Suppress failure, let the TreeView be displayed in classic style.
            }
        }
    }
}
