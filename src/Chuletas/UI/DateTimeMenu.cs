using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    /// <summary>
    /// The Insert tab's date and time drop-down: each time it opens it lists the current date and
    /// time in a few formats, and the chosen text is inserted into the current editor.
    /// </summary>
    internal class DateTimeMenu : KryptonContextMenu
    {
        private static readonly string[] Formats = { "d", "D", "t", "T", "g", "F" };

        public DateTimeMenu()
        {
            Opening += LoadItems;
        }

        public DocumentWorkspace Workspace { get; set; }

        private void LoadItems(object sender, CancelEventArgs e)
        {
            DateTime now = DateTime.Now;
            var items = new KryptonContextMenuItems();
            foreach (string format in Formats)
            {
                string text = now.ToString(format);
                items.Items.Add(new KryptonContextMenuItem(text, null, (s, args) => Workspace.CurrentEditor.InsertText(text, false)));
            }
            Items.Clear();
            Items.Add(items);
        }
    }
}
