using System;
using System.Drawing;

namespace System.Windows.Forms
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    /// <summary>
    /// A details list whose cells are edited in place: a click (or a double click) on a cell raises
    /// SubItemClicked, and the handler lays an editor control over the cell with StartEditing.
    /// </summary>
    public class EditableListView : ListView
    {
        private Control _editor;
        private ListViewItem _editItem;
        private int _editSubItem;

        /// <summary>
        /// Editing starts on a double click instead of a single click.
        /// </summary>
        public bool DoubleClickActivation { get; set; }

        public event SubItemEventHandler SubItemClicked;

        /// <summary>
        /// Raised when the editor closes, before the text is written: handlers may change the text
        /// shown or cancel the change.
        /// </summary>
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        /// <summary>
        /// Raised after the cell has been written.
        /// </summary>
        public event SubItemEndEditingEventHandler SubItemEdited;

        /// <summary>
        /// Shows the editor over the cell with the cell's text. Enter or leaving the editor keeps
        /// the change; Escape drops it.
        /// </summary>
        public void StartEditing(Control editor, ListViewItem item, int subItem)
        {
            EndEditing(true);

            Rectangle cell = GetSubItemBounds(item, subItem);
            if (cell.X < 0)
            {
                cell.Width += cell.X;
                cell.X = 0;
            }
            cell.Width = Math.Min(cell.Width, ClientSize.Width - cell.X);
            cell.Offset(Left, Top);

            _editor = editor;
            _editItem = item;
            _editSubItem = subItem;

            editor.Bounds = cell;
            editor.Text = item.SubItems[subItem].Text;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();

            editor.Leave += EditorLeave;
            editor.KeyPress += EditorKeyPress;
        }

        /// <summary>
        /// Closes the open editor, keeping its text unless told not to.
        /// </summary>
        private void EndEditing(bool acceptChanges)
        {
            if (_editor == null)
                return;

            Control editor = _editor;
            ListViewItem item = _editItem;
            _editor = null;
            editor.Leave -= EditorLeave;
            editor.KeyPress -= EditorKeyPress;

            var e = new SubItemEndEditingEventArgs(item, _editSubItem, acceptChanges ? editor.Text : item.SubItems[_editSubItem].Text, !acceptChanges);
            if (SubItemEndEditing != null)
                SubItemEndEditing(this, e);

            if (!e.Cancel)
                item.SubItems[_editSubItem].Text = e.DisplayText;

            editor.Visible = false;

            if (!e.Cancel && SubItemEdited != null)
                SubItemEdited(this, e);
        }

        /// <summary>
        /// The columns stand in their display order, which the user may have changed.
        /// </summary>
        private Rectangle GetSubItemBounds(ListViewItem item, int subItem)
        {
            int left = item.Bounds.Left;
            foreach (ColumnHeader column in Columns)
            {
                if (column.DisplayIndex < Columns[subItem].DisplayIndex)
                    left += column.Width;
            }
            return new Rectangle(left, item.Bounds.Top, Columns[subItem].Width, item.Bounds.Height);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!DoubleClickActivation && e.Button == MouseButtons.Left)
                OnCellClicked(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickActivation && e.Button == MouseButtons.Left)
                OnCellClicked(e.Location);
        }

        private void OnCellClicked(Point location)
        {
            ListViewItem item = GetItemAt(location.X, location.Y);
            if (item == null || SubItemClicked == null)
                return;
            foreach (ColumnHeader column in Columns)
            {
                Rectangle cell = GetSubItemBounds(item, column.Index);
                if (location.X >= cell.Left && location.X < cell.Right)
                    SubItemClicked(this, new SubItemEventArgs(item, column.Index));
            }
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        private void EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                EndEditing(e.KeyChar == (char)Keys.Enter);
            }
        }
    }
}
