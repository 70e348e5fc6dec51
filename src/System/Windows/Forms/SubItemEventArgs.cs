/*
 * Event data for editing a list view sub-item: the item and the sub-item index, plus a derived
 * form that carries the edited display text and a cancel flag a handler may change.
 */
using System;

namespace System.Windows.Forms
{
    public class SubItemEventArgs : System.EventArgs
    {
        private readonly ListViewItem _item;
        /// <summary>
        /// The -1 initializer is always overwritten by the constructor.
        /// </summary>
        private readonly int _subItemIndex = -1;

        public SubItemEventArgs(ListViewItem item, int subItem) {
            _subItemIndex = subItem;
            _item = item;
        }

        public int SubItem
        {
            get { return _subItemIndex; }
        }

        public ListViewItem Item
        {
            get { return _item; }
        }
    }


    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        /// <summary>
        /// Both initial values are always replaced by the constructor arguments.
        /// </summary>
        private bool _cancel = true;
        private string _text = string.Empty;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel)
            : base(item, subItem) {
            this._text = display;
            this._cancel = cancel;
        }

        public string DisplayText
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

    }
}
