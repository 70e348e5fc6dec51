/*
 * Extends the ribbon combo box so listeners learn which item is under the selection highlight. It
 * hooks DrawItem on the inner Windows combo box and raises HoverItem with that item whenever the
 * selected entry is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [DefaultEvent("SelectedTextChanged")]
    [DefaultProperty("Text")]
    [DesignerCategory("code")]
    [ToolboxBitmap(typeof(KryptonRibbonGroupComboBox), "ToolboxBitmaps.KryptonRibbonGroupComboBox.bmp")]
    public class KryptonRibbonGroupComboBoxEx : KryptonRibbonGroupComboBox
    {
        public event EventHandler<ComboBoxHoverEventArgs> HoverItem;
        public KryptonRibbonGroupComboBoxEx()
        {
            ComboBox.ComboBox.DrawItem += DrawItem;
        }
        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            // State must equal Selected exactly, so a selected item drawn with extra flags such as
            // focus does not raise the event.
            if (e.State == DrawItemState.Selected && HoverItem != null)
                HoverItem(this, new ComboBoxHoverEventArgs { Item = Items[e.Index] });
        }
    }

    public class ComboBoxHoverEventArgs : System.EventArgs
    {
        public object Item { get; set; }
    }
}
