/*
 * Fills a ribbon gallery with one 32×32 picture per entry in SymbolsDefinition, drawing the
 * symbol's own character as the picture and grouping the pictures into ranges headed by group
 * name. Load must run before selections work: it builds the image list and the _symbols array in
 * the same pass, so a gallery index is both an image index and an index into _symbols. Picking an
 * item raises SymbolSelected with that symbol's string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;

namespace Chuletas.UI {
    delegate void SymbolSelectedHandler(string symbol);

    class SymbolGallery: KryptonRibbonGroupTooltipGallery {
        /// <summary>
        /// Symbol strings in the same order as the gallery images.
        /// </summary>
        private string[] _symbols;

        public event SymbolSelectedHandler SymbolSelected;

        public SymbolGallery() {
            this.SelectedIndexChanged += this.SelectedSymbolChanged;
        }

        public void Load() {
            SymbolsDefinition definition = SymbolsDefinition.Load();
            SolidBrush brush = new SolidBrush(Color.Black);
            Rectangle imageSize = new Rectangle(0, 0, 32, 32);
            StringFormat center = new StringFormat {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };
            ImageList images = new ImageList {
                ImageSize = imageSize.Size,
                ColorDepth = ColorDepth.Depth32Bit
            };
            // Font fallback chain: Arial, then the generic sans-serif family, then the ribbon's
            // own font.
            Font bigFont;
            try {
                bigFont = new Font("Arial", 23.0f);
            } catch {
                try {
                    bigFont = new Font(FontFamily.GenericSansSerif, 23.0f);
                } catch {
                    bigFont = this.Ribbon.Font;
                }
            }
            // Running image index across all groups; each range spans from its start to the last
            // index added, so a group of 3 symbols starting at 5 covers 5 to 7.
            int startIndex = 0;
            List<string> symbols = new List<string>(definition.TotalSymbols);
            foreach(var group in definition) {
                var range = new KryptonGalleryRange {
                    Heading = group.Key,
                    ImageIndexStart = startIndex
                };
                foreach(var symbol in group.Value) {
                    symbols.Add(symbol.Key);
                    Bitmap image = new Bitmap(imageSize.Width, imageSize.Height);
                    using(Graphics g = Graphics.FromImage(image)) {
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        g.DrawString(symbol.Key, bigFont, brush, imageSize, center);
                    }
                    // Each image is keyed by the symbol's display name.
                    images.Images.Add(symbol.Value, image);
                    ++startIndex;
                }
                range.ImageIndexEnd = startIndex - 1;
                this.DropButtonRanges.Add(range);
            }
            this.ImageList = images;
            _symbols = symbols.ToArray();
        }

        private void SelectedSymbolChanged(object sender, System.EventArgs eventArgs) {
            // A negative index means nothing is selected, and no event is raised.
            if(this.SelectedIndex >= 0 && SymbolSelected != null) {
                SymbolSelected(_symbols[this.SelectedIndex]);
            }
        }
    }
}
