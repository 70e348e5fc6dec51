using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using Task = System.Threading.Tasks.Task;

namespace Chuletas.UI
{
    partial class Main : KryptonForm
    {
        private void SpacingLivePreview(ToolStripMenuItem sender, float? value)
        {
            // Hovering the value already in effect starts no preview.
            if (_document.Spacing != value)
            {
                // Save the current spacing and its restore callback before assigning, or the saved
                // state would be the previewed value.
                _editor.StartLivePreview(_document.Spacing, initialState => _document.Spacing = (float?)initialState);
                _document.Spacing = value;
            }
        }

        private void StyleLivePreview(ToolStripMenuItem sender, Style value)
        {
            if (_document.Style != value)
            {
                _editor.StartLivePreview(_document.Style, initialState => _document.Style = (Style)initialState);
                _document.Style = value;
            }
        }

        private void EndPreview(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _editor.EndLivePreview(true);
        }

        private void EndFontPreview(object sender, EventArgs e)
        {
            // Ends the font preview through a 5 ms Forms timer, on a later UI tick, rather than
            // inside the close event itself.
            var t = new Timer { Interval = 5 };
            t.Tick += (a, b) =>
            {
                // Disabling here makes the timer fire only once.
                t.Enabled = false;
                _editor.EndLivePreview(true);
            };
            t.Enabled = true;
        }

        private void documentsEditor_DocumentClosing(object sender)
        {
        }

        private void _documentWorkspace_SectionClosing(object sender)
        {
        }

        private void EditorLoadExternalFile(object sender)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
