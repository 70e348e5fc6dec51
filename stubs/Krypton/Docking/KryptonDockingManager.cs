// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Docking): docks pages at an edge of a control or in floating windows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Docking
{
    public enum DockingCloseRequest
    {
        None,
        RemovePageAndDispose
    }

    public enum DockingEdge
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public class CloseRequestEventArgs : EventArgs
    {
        public CloseRequestEventArgs(string uniqueName, DockingCloseRequest closeRequest)
        {
            UniqueName = uniqueName;
            CloseRequest = closeRequest;
        }

        public string UniqueName { get; private set; }

        public DockingCloseRequest CloseRequest { get; set; }
    }

    public class FloatingWindowEventArgs : EventArgs
    {
        public FloatingWindowEventArgs(KryptonFloatingWindow floatingWindow)
        {
            FloatingWindow = floatingWindow;
        }

        public KryptonFloatingWindow FloatingWindow { get; private set; }
    }

    public class DockingManagerStrings
    {
        public string TextAutoHide { get; set; } = "Ocultar automáticamente";
        public string TextClose { get; set; } = "Cerrar";
        public string TextCloseAllButThis { get; set; } = "Cerrar todos menos este";
        public string TextDock { get; set; } = "Acoplar";
        public string TextFloat { get; set; } = "Flotante";
        public string TextHide { get; set; } = "Ocultar";
        public string TextTabbedDocument { get; set; } = "Documento en pestaña";
        public string TextWindowLocation { get; set; } = "Posición de la ventana";
    }

    public class KryptonFloatingWindow : KryptonForm
    {
        internal KryptonFloatingWindow()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
        }
    }

    /// <summary>
    /// Holds pages in dockspaces (a navigator with a splitter at an edge of the managed control)
    /// and floating windows. Closing a page from its × or its window raises PageCloseRequest.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonDockingManager : Component
    {
        private readonly List<KryptonNavigator> _containers = new List<KryptonNavigator>();
        private Control _control;
        private Form _floatingOwner;

        public KryptonDockingManager()
        {
            Strings = new DockingManagerStrings();
        }

        public DockingCloseRequest DefaultCloseRequest { get; set; } = DockingCloseRequest.RemovePageAndDispose;

        public DockingManagerStrings Strings { get; private set; }

        public event EventHandler<CloseRequestEventArgs> PageCloseRequest;

        public event EventHandler<FloatingWindowEventArgs> FloatingWindowAdding;

        /// <summary>
        /// The control whose edges take dockspaces.
        /// </summary>
        public void ManageControl(Control control)
        {
            _control = control;
        }

        /// <summary>
        /// The form that owns the floating windows.
        /// </summary>
        public void ManageFloatingWindow(Form form)
        {
            _floatingOwner = form;
        }

        public void AddDockspace(string path, DockingEdge edge, KryptonPage[] pages)
        {
            if (_control == null)
                throw new InvalidOperationException("ManageControl must be called first");
            var dock = edge == DockingEdge.Left ? DockStyle.Left : edge == DockingEdge.Right ? DockStyle.Right : edge == DockingEdge.Top ? DockStyle.Top : DockStyle.Bottom;
            var navigator = CreateNavigator(pages);
            navigator.Dock = dock;
            var size = pages.Length > 0 && !pages[0].AutoHiddenSlideSize.IsEmpty ? pages[0].AutoHiddenSlideSize : new Size(250, 200);
            if (dock == DockStyle.Left || dock == DockStyle.Right)
                navigator.Width = Math.Max(size.Width, 200);
            else
                navigator.Height = Math.Max(size.Height, 150);
            var splitter = new Splitter { Dock = dock, BackColor = SystemColors.ControlDark };
            navigator.Tag = splitter;
            _control.Controls.Add(splitter);
            _control.Controls.Add(navigator);
            splitter.SendToBack();
            navigator.SendToBack();
        }

        public void AddFloatingWindow(string path, KryptonPage[] pages)
        {
            var navigator = CreateNavigator(pages);
            navigator.Dock = DockStyle.Fill;
            var window = new KryptonFloatingWindow
            {
                Text = pages.Length > 0 ? pages[0].TextTitle : "",
                ClientSize = new Size(320, 420),
                StartPosition = FormStartPosition.CenterParent
            };
            window.Controls.Add(navigator);
            navigator.Tag = window;
            window.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                foreach (var page in new List<KryptonPage>(navigator.Pages))
                    if (navigator.PerformCloseAction(page) == CloseButtonAction.None)
                        e.Cancel = true;
            };
            FloatingWindowAdding?.Invoke(this, new FloatingWindowEventArgs(window));
            if (_floatingOwner != null)
                window.Show(_floatingOwner);
            else
                window.Show();
        }

        public bool ContainsPage(string uniqueName)
        {
            return PageForUniqueName(uniqueName) != null;
        }

        public KryptonPage PageForUniqueName(string uniqueName)
        {
            foreach (var navigator in _containers)
                foreach (var page in navigator.Pages)
                    if (page.UniqueName == uniqueName)
                        return page;
            return null;
        }

        public void RemovePage(string uniqueName, bool disposePage)
        {
            var page = PageForUniqueName(uniqueName);
            if (page == null)
                return;
            var navigator = (KryptonNavigator)page.KryptonParentContainer;
            navigator.Pages.Remove(page);
            if (disposePage)
                page.Dispose();
        }

        private KryptonNavigator CreateNavigator(KryptonPage[] pages)
        {
            var navigator = new KryptonNavigator();
            navigator.Pages.AddRange(pages);
            navigator.CloseAction += (s, e) =>
            {
                var request = new CloseRequestEventArgs(e.Item.UniqueName, DefaultCloseRequest);
                PageCloseRequest?.Invoke(this, request);
                e.Action = request.CloseRequest == DockingCloseRequest.RemovePageAndDispose
                    ? CloseButtonAction.RemovePageAndDispose
                    : CloseButtonAction.None;
            };
            navigator.Pages.Removed += (s, e) =>
            {
                if (navigator.Pages.Count == 0)
                    RemoveContainer(navigator);
            };
            _containers.Add(navigator);
            return navigator;
        }

        private void RemoveContainer(KryptonNavigator navigator)
        {
            _containers.Remove(navigator);
            var window = navigator.Tag as Form;
            var splitter = navigator.Tag as Splitter;
            if (window != null)
                window.BeginInvoke((Action)window.Dispose);
            else
            {
                if (splitter != null)
                    splitter.Dispose();
                navigator.Dispose();
            }
        }
    }
}
