/*
 * Provides a ribbon font picker that fills its list lazily and draws each entry in its own
 * typeface. The first drop-down at run time adds a fixed set of font families, skipping any that
 * are not installed or lack a regular style. Owner drawing paints the highlight from the current
 * Krypton palette, writes each family name in that family at 12 points, and raises HoverItem for
 * the highlighted entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    [DesignerCategory("code")]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [DefaultEvent("SelectedTextChanged")]
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(KryptonRibbonGroupComboBox), "ToolboxBitmaps.KryptonRibbonGroupComboBox.bmp")]
    public class KryptonRibbonGroupFontComboBox : KryptonRibbonGroupComboBox
    {
        /// <summary>
        /// Shared black brush for item text, created once and reused on every draw.
        /// </summary>
        private readonly Brush _textBrush;
        public KryptonRibbonGroupFontComboBox()
        {
            // Items are FontFamily objects, so their Name property is what the list shows.
            DisplayMember = "Name";
            _textBrush = new SolidBrush(Color.Black);
            DropDownWidth = 285;

            ComboBox.ComboBox.DrawItem += DrawItem;
            DropDown += DropDownShowing;
        }
        private void DropDownShowing(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Unsubscribing here means the list is filled on the first drop-down only; later
                // openings reuse the same items.
                DropDown -= DropDownShowing;
                string[] TRANSLATABLE_FONTS = new string[] { 
                    "Arial",
                    "Calibri",
                    "Cambria",
                    "Segoe UI",
                    "Courier New",
                    "Georgia",
                    "Times New Roman",
                    "Trebuchet MS",
                    "Verdana",
                    "Tahoma",
                    "Microsoft Sans Serif"};

                foreach (var familyStr in TRANSLATABLE_FONTS)
					try
					{
						// The FontFamily constructor throws ArgumentException when the family is
						// not installed, and the catch below absorbs it.
						var family = new FontFamily(familyStr);
						if (family.IsStyleAvailable(FontStyle.Regular)) {
							Items.Add(family);
						}
					}
					catch(ArgumentException)
					{
						// Si no encuentra la fuente especificada, continuamos con la siguiente de la lista.
					}
            }
        }
        public event EventHandler<FontComboBoxHoverEventArgs> HoverItem;
        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.DrawBackground();
            // A negative index has no item behind it, so only the background is painted.
            if (e.Index < 0)
                return;
			
			// Dibuja el fondo.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // this rectangle is were you paint the 'selected' item
                var rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                
                // The gradient spans the full bounds, while the fill and border use a rectangle
                // one pixel smaller. DrawRectangle draws one pixel past the given width and
                // height, so the smaller rectangle keeps the border inside the item.
                using (var brush = new LinearGradientBrush(e.Bounds, KryptonManager.CurrentGlobalPalette.ColorTable.MenuItemSelectedGradientBegin, KryptonManager.CurrentGlobalPalette.ColorTable.MenuItemSelectedGradientEnd, LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(brush, rect);
				
				using (var pen = new Pen(KryptonManager.CurrentGlobalPalette.ColorTable.MenuItemBorder, 1))
					e.Graphics.DrawRectangle(pen, rect);
            }
			
			// Dibujamos la fuente.
            
			var family = (FontFamily)Items[e.Index];
			// A new font is created and disposed on each draw. Font(FontFamily, float) takes the
			// size in points, so every name is shown at 12 points.
			using (var font = new Font(family, 12))
				e.Graphics.DrawString(family.Name, font, _textBrush, e.Bounds);

            // Unlike the plain combo box, this tests the Selected bit, so the event also fires
            // when other state flags are set.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && HoverItem != null)
                HoverItem(this, new FontComboBoxHoverEventArgs { Family = family });
        }
    }

    public class FontComboBoxHoverEventArgs : EventArgs
    {
        public FontFamily Family { get; set; }
    }
}
