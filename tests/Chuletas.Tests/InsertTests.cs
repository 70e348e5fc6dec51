/*
 * Exercises the insert tools against a workspace holding one document whose only section starts as
 * <p>Hola</p>. The tools covered are the table window, chart window, keyword panel, symbol
 * gallery, date and time menu and the editor's direct insert calls. Workspace builds the host
 * window with a Windows Forms synchronization context. Inserted returns only what follows the
 * starting paragraph, so each test compares just the text added at the end. Controls are found by
 * name and set, and their accept buttons are pressed in code. xUnit calls Dispose after every
 * test, and it disposes any form still open, including the hosts the tests leave shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class InsertTests : IDisposable
    {
        public void Dispose()
        {
            // Copied with ToList first, since disposing a form removes it from
            // Application.OpenForms and would break a loop over the live collection.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        /// <summary>
        /// A workspace in a shown window holding one document, as the main window keeps it.
        /// </summary>
        private static DocumentWorkspace Workspace(out Document doc)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var workspace = new DocumentWorkspace { Dock = DockStyle.Fill };
            var host = new Form { Width = 700, Height = 500 };
            host.Controls.Add(workspace);
            host.Show();
            doc = new Document("<p>Hola</p>");
            workspace.AddDocument(doc);
            return workspace;
        }

        private static string Inserted(Document doc)
        {
            // Fails if an insert replaced the starting paragraph or went before it, so every
            // insert must be appended after it.
            Assert.StartsWith("<p>Hola</p>", doc.Sections[0]);
            return doc.Sections[0].Substring("<p>Hola</p>".Length);
        }

        [Theory]
        [InlineData(3, 2, "Notas", true, "Red")]
        [InlineData(1, 4, "", false, "Black")]
        public void TableWindowInsertsTheChosenTable(int columns, int rows, string caption, bool header, string border)
        {
            var workspace = Workspace(out var doc);
            var table = new Table(workspace);
            table.Show();

            Find<TableSize>(table, "tableSize").SelectedSize = new Size(columns, rows);
            Find<KryptonTextBox>(table, "tableTitle").Text = caption;
            Find<KryptonCheckBox>(table, "cCreateHeader").Checked = header;
            Find<KryptonColorButton>(table, "bBorderColor").SelectedColor = Color.FromName(border);
            Find<KryptonButton>(table, "bAccept").PerformClick();

            string html = Inserted(doc);
            Assert.True(table.IsDisposed);
            // Splitting on a marker gives one more piece than there are occurrences. For example,
            // "x<tr>y<tr>z" splits into 3 pieces, so 3 − 1 = 2 rows. The next lines count cells as
            // columns × rows non-breaking spaces, and header cells, the same way.
            Assert.Equal(rows, html.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(rows * columns, html.Split(new[] { "&nbsp;" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(header ? columns : 0, html.Split(new[] { "<th " }, StringSplitOptions.None).Length - 1);
            // A caption element is written only for a non-empty caption.
            Assert.Equal(caption != "", html.Contains("<caption>" + caption + "</caption>"));
            // The colour's name, as given to Color.FromName, appears in the border style.
            Assert.Contains("border:1px solid " + border, html);
        }

        /// <summary>
        /// Types the values of each row in the cell editor, as a click on the cell opens it, and
        /// leaves it.
        /// </summary>
        private static void TypeValues(Chart chart, string[] values)
        {
            var data = Find<EditableListView>(chart, "data");
            var editor = Find<KryptonTextBox>(chart, "textEditor");
            for (int i = 0; i < values.Length; i++)
            {
                data.StartEditing(editor, data.Items[i], 1);
                editor.Text = values[i];
                // Moving focus to the title box ends the edit, and the loop waits for the editor
                // to hide before opening the next row.
                Find<KryptonTextBox>(chart, "title").Focus();
                WaitFor(() => !editor.Visible);
            }
        }

        /// <summary>
        /// Scans every pixel for an exact ARGB match. The image must be a Bitmap, or the cast
        /// throws.
        /// </summary>
        private static bool HasColour(Image image, Color colour)
        {
            var bitmap = (Bitmap)image;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
                        return true;
            return false;
        }

        [Theory]
        [InlineData(1, "Barras", "10,40", "30,20", "chd=t:10,40|30,20", true)]
        // A pie takes each row's first value, and an empty row counts as 0: it gets no slice.
        [InlineData(2, "Circular", "25.5,8", "", "chd=t:25.5,0", false)]
        public void ChartPreviewComesFromTheTypedDataAndAcceptInsertsIt(int type, string typeName, string first, string second, string expected, bool secondShown)
        {
            ServicesProgram.Start();
            var workspace = Workspace(out var doc);
            var chart = new Chart(workspace);
            chart.Show();
            var preview = Find<PictureBox>(chart, "pictureBox");
            var url = Find<KryptonUrlLinkLabel>(chart, "chartUrl");

            // The index picks the chart type named by typeName: 1 for bars, 2 for the pie.
            Find<ComboBox>(chart, "cChartType").SelectedIndex = type;
            Find<KryptonTextBox>(chart, "title").Text = "Ventas";
            TypeValues(chart, new[] { first, second });
            // Rows are joined by | and values by commas, so "10,40" and "30,20" give
            // chd=t:10,40|30,20. The wait ends only once the link holds that data and the preview
            // shows an image other than its initial one.
            WaitFor(() => url.Url.Contains(expected) && preview.Image != null && preview.Image != preview.InitialImage);

            // Dark orange must appear in both cases. Steel blue must appear only in the bar case,
            // where the second row has values.
            Assert.Equal(new Size(250, 150), preview.Image.Size);
            Assert.True(HasColour(preview.Image, Color.DarkOrange));
            Assert.Equal(secondShown, HasColour(preview.Image, Color.SteelBlue));

            Find<KryptonButton>(chart, "bAccept").PerformClick();

            // The img uses the link's URL with & escaped, and its alt joins the type name and the
            // title.
            Assert.Equal("<img src=\"" + url.Url.Replace("&", "&amp;") + "\" alt=\"Gráfico " + typeName + ": Ventas\" />", Inserted(doc));
            Assert.True(chart.IsDisposed);
        }

        [Fact]
        public void ChartRejectsAValueThatIsNoNumberAndReopensItsCell()
        {
            var workspace = Workspace(out var doc);
            var chart = new Chart(workspace);
            chart.Show();
            var editor = Find<KryptonTextBox>(chart, "textEditor");
            int messages = 0;
            // The message box is modal and blocks TypeValues. A Windows Forms timer still ticks
            // inside its loop, so every 200 ms the handler closes any open form whose type name
            // contains MessageBox and counts it.
            using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        form.Close();
                        messages++;
                    }
                };
                closer.Start();
                TypeValues(chart, new[] { "10,diez" });
                WaitFor(() => messages > 0 && editor.Visible);
            }

            // A rejected value gives no preview, and the editor keeps the typed text. The editor
            // sits back on the first row, at that row's top inside the list plus the list's own
            // top.
            Assert.Null(Find<PictureBox>(chart, "pictureBox").Image);
            Assert.Equal("10,diez", editor.Text);
            Assert.Equal(Find<EditableListView>(chart, "data").Items[0].Bounds.Top + Find<EditableListView>(chart, "data").Top, editor.Top);
        }

        [Theory]
        [InlineData(true, true, false, "Red", "<span style=\"color:red\"><em><strong>Ohm &amp; &lt;ley&gt;</strong></em></span> ")]
        [InlineData(false, false, true, "Black", "<u>Ohm &amp; &lt;ley&gt;</u> ")]
        public void KeywordPanelInsertsTheStyledWord(bool bold, bool italic, bool underline, string colour, string expected)
        {
            var workspace = Workspace(out var doc);
            var keyword = new Keyword(workspace) { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(keyword);
            form.Show();

            // The text holds &, < and >, which come out escaped in the expected HTML.
            Find<KryptonTextBox>(keyword, "text").Text = "Ohm & <ley>";
            Find<KryptonCheckButton>(keyword, "bBold").Checked = bold;
            Find<KryptonCheckButton>(keyword, "bItalic").Checked = italic;
            Find<KryptonCheckButton>(keyword, "bUnderline").Checked = underline;
            Find<KryptonColorButton>(keyword, "bColor").SelectedColor = Color.FromName(colour);
            // Styles nest as colour span, then em, then strong. Black gives no span, and a space
            // follows the inserted word.
            Find<KryptonButton>(keyword, "bAccept").PerformClick();

            Assert.Equal(expected, Inserted(doc));
            Assert.Equal("", Find<KryptonTextBox>(keyword, "text").Text);
        }

        [Theory]
        [InlineData(null, "α")]
        [InlineData("Símbolos matemáticos", "¹")]
        public void SymbolGalleryInsertsThePickedSymbol(string group, string symbol)
        {
            var workspace = Workspace(out var doc);
            var gallery = new SymbolGallery();
            // In a ribbon group, as the main window holds it, in a window away from the screen's corner.
            var symbols = new KryptonRibbonGroup();
            symbols.Items.Add(gallery);
            var tab = new KryptonRibbonTab();
            tab.Groups.Add(symbols);
            var ribbon = new KryptonRibbon();
            ribbon.RibbonTabs.Add(tab);
            // The ribbon goes in the workspace's host form, which is moved to (120, 90) so that
            // screen and client positions differ.
            workspace.Parent.Controls.Add(ribbon);
            workspace.Parent.Location = new Point(120, 90);
            gallery.Load();
            // As the main window joins them (Main.InsertSymbol).
            gallery.SymbolSelected += s => workspace.CurrentEditor.InsertText(s, false);

            // With no group, index 0 picks α. Otherwise the group's first image index picks its
            // first symbol. Setting SelectedIndex is enough for SymbolSelected to insert it.
            gallery.SelectedIndex = group == null ? 0 : gallery.DropButtonRanges.Single(r => r.Heading == group).ImageIndexStart;

            Assert.Equal(symbol, Inserted(doc));
            // The last range's end plus one equals the image count, so the ranges reach the last
            // image.
            Assert.Equal(gallery.DropButtonRanges.Last().ImageIndexEnd + 1, gallery.ImageList.Images.Count);

            // The pointer resting on a symbol shows its name 5 px under the ribbon (Mono's ToolTip keeps its
            // window in tooltip_window).
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gallery.Gallery, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0) });
            // The _toolTip field is read by reflection and may still be null right after the move,
            // so the test waits for it.
            var tip = typeof(KryptonRibbonGroupTooltipGallery).GetField("_toolTip", BindingFlags.NonPublic | BindingFlags.Instance);
            WaitFor(() => tip.GetValue(gallery) != null);
            var shown = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip.GetValue(gallery));
            // The tooltip window's top must sit 5 px below the ribbon's bottom edge on screen.
            Assert.Equal(ribbon.RectangleToScreen(ribbon.ClientRectangle).Bottom + 5, shown.Top);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void DateTimeMenuInsertsTheChosenFormat(int index)
        {
            var workspace = Workspace(out var doc);
            var menu = new DateTimeMenu { Workspace = workspace };

            var strip = menu.CreateStrip(null);
            string chosen = strip.Items[index].Text;
            strip.Items[index].PerformClick();

            Assert.Equal(6, strip.Items.Count);
            // Each item's text must parse as a time within two minutes. Item 0 is compared with
            // DateTime.Today, so its text must hold no time of day.
            Assert.True(Math.Abs((DateTime.Parse(chosen) - (index == 0 ? DateTime.Today : DateTime.Now)).TotalMinutes) < 2);
            Assert.Equal(chosen, Inserted(doc));
        }

        [Fact]
        public void RuleQuoteAbbreviationAndLinkGoAtTheEndBeforeThePageLoads()
        {
            var workspace = Workspace(out var doc);
            var editor = workspace.CurrentEditor;

            // With the arguments the main window gives.
            editor.InsertHorizontalRule(false);
            editor.InsertQuote("Lorem <ipsum>", false);
            editor.InsertAbbreviation("Ab.", "Abreviatura", false);
            // A link is made of the selection, which needs the page.
            editor.InsertHyperlink();

            // The rule, quote and abbreviation are appended in call order, the quote's brackets
            // are escaped, and the link call adds nothing.
            Assert.Equal("<hr /><blockquote>Lorem &lt;ipsum&gt;</blockquote><abbr title=\"Abreviatura\">Ab.</abbr>", Inserted(doc));
        }
    }
}
