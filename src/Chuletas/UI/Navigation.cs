/*
 * Dockable panel that binds a document tree to the workspace's current editor and searches that
 * editor's text. A search runs on the button, on Enter, or once typing pauses for the timer
 * interval; a document change rebinds the tree.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    /// <summary>
    /// Allows to search the document and navigate through its elements.
    /// </summary>
    internal partial class Navigation : DockControl
    {
        private DocumentEditor _lastEditor;

        public Navigation(DocumentWorkspace workspace)
            : base(workspace)
        {
            InitializeComponent();
            _workspace.DocumentChanged += DocumentChanged;
            Disposed += DisposeControl;
            // Binds the tree to the editor that is current now, because the event only reports
            // later changes.
            DocumentChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Call this before disposing.
        /// </summary>
        private void DisposeControl(object sender, EventArgs e)
        {
            // Unsubscribes so the workspace stops calling into this control once it is disposed.
            _workspace.DocumentChanged -= DocumentChanged;
        }

        private void DoSearch(object sender, EventArgs e) 
        {
            bool found = _workspace.CurrentEditor.FindString(searchText.Text, searchSettingsCaseInsensitive.Checked,
                                                             searchSettingsMatchWholeWords.Checked, false);
            findResult.Text = found ? string.Empty : "No hay coincidencias";
        }

        private void searchText_Enter(object sender, EventArgs e)
        {
            searchText.SelectAll();
        }

        private void searchText_KeyPress(object sender, KeyPressEventArgs e) 
        {
            if (e.KeyChar == '\r') 
            {
                buttonSearch.PerformClick();
                // Marks the key handled so the carriage return is not passed on to the text box.
                e.Handled = true;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stops the timer first so that one pause in typing gives exactly one search.
            searchTimer.Enabled = false;
            DoSearch(this, EventArgs.Empty);
        }

        private void searchText_TextChanged(object sender, EventArgs e)
        {
            // Switching the timer off and on restarts its countdown, so each keystroke pushes the
            // search back by a full interval.
            searchTimer.Enabled = false;
            searchTimer.Enabled = true;
        }

        private void DocumentChanged(object sender, EventArgs e)
        {
            _lastEditor = _workspace.CurrentEditor;
            treeView.Editor = _lastEditor;
        }

        private void ElementSelected(object sender, EventArgs<HtmlElement> e)
        {
            e.Data.ScrollIntoView(true);
            _workspace.CurrentEditor.Select(e.Data);
        }
    }
}
