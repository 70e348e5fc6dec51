/*
 * Shows a dialog for picking a font family and size for the current editor's selection. The font
 * families are gathered through DoBackgroundOperation. The completion step fills both lists and
 * preselects the editor's current font name and size. Selection changes update a preview label,
 * and Accept writes back only the values that are selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Chuletas.Properties;
using MultiLang;

namespace Chuletas.UI
{
    internal partial class FontSelector : BaseForm
    {
        private DocumentWorkspace _workspace;

        public FontSelector(DocumentWorkspace workspace)
            : base()
        {
            InitializeComponent();
            _workspace = workspace;

            DoBackgroundOperation<string[]>(ml.ml_string(555, "Cargando lista de fuentes..."), Resources.text_font,
                (sender, e) =>
                {
                    List<string> fonts = new List<string>();
                    foreach (FontFamily f in FontFamily.Families)
                    {
                        if (e.CancellationPending) return;
                        // Families without a Regular style are left out because UpdatePreview
                        // builds its Font without a style argument, which uses Regular.
                        if (f.IsStyleAvailable(FontStyle.Regular))
                            fonts.Add(f.Name);
                    }

                    e.Result = fonts.ToArray();
                }, (sender, e) =>
                {
                    if (!e.Success) return;

                    // Populated sizes
                    sizeList.Items.AddRange(new object[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48 });

                    // Set the fonts
                    fontList.Items.AddRange(e.Result);

                    // Reference
                    sizeList.SelectedItem = _workspace.CurrentEditor.SelectionFontSize;
                    // If the current font name is not in the list, SelectedItem stays null and the
                    // first font is chosen instead.
                    fontList.SelectedItem = _workspace.CurrentEditor.SelectionFontName;

                    if (fontList.SelectedItem == null)
                        fontList.SelectedIndex = 0;
                });
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // When nothing is selected the editor's value is left unchanged. For example, a
            // current size of 13 is not in the size list, so that size is kept.
            if (fontList.SelectedItem != null)
                _workspace.CurrentEditor.SelectionFontName = fontList.SelectedItem as string;

            // The size items were added as boxed ints, which makes this unboxing cast valid.
            if (sizeList.SelectedItem != null)
                _workspace.CurrentEditor.SelectionFontSize = (int)sizeList.SelectedItem;

            Close();
        }

        private void UpdatePreview(object sender, EventArgs e)
        {
            // Both lists trigger this method, so it waits until each has a selection before
            // building the preview font.
            if (fontList.SelectedItem != null && sizeList.SelectedItem != null)
            {
                exampleLabel.Text = fontList.SelectedItem.ToString();
                exampleLabel.Font = new Font(fontList.SelectedItem.ToString(), (int)sizeList.SelectedItem);
            }
        }
    }
}
