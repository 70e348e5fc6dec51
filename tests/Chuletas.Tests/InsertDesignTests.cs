/*
 * Drives the equation editor, image insertion and the size window through real shown windows,
 * setting controls and pressing buttons in code. It then checks the HTML and metadata the document
 * ends up with. Open builds a host form around a DocumentWorkspace and adds the document, and each
 * workspace test calls it first inside a using block that disposes the host. An inserted equation
 * becomes an img whose id names a metadata entry holding its MathML, and both must survive a save
 * and load in the native format. The image test checks which paths are embedded on saving and
 * which stay as written.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class InsertDesignTests
    {
        /// <summary>
        /// A shown window holding the document's workspace, as the main window holds it.
        /// </summary>
        private static Form Open(Document doc, out DocumentWorkspace workspace)
        {
            // Installed before any control is made, so code that reads
            // SynchronizationContext.Current on the test thread gets the Windows Forms context
            // rather than null.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var host = new Form { Size = new Size(700, 500) };
            workspace = new DocumentWorkspace { Dock = DockStyle.Fill };
            host.Controls.Add(workspace);
            // Shown before the document is added, so the host's controls already have window
            // handles.
            host.Show();
            workspace.AddDocument(doc);
            return host;
        }

        /// <summary>
        /// The equation window once its editor has loaded.
        /// </summary>
        private static EquationEditor ShowEquationEditor(Form host, DocumentWorkspace workspace)
        {
            var window = new EquationEditor(workspace) { Owner = host };
            window.Show();
            var panel = (KryptonGroup)window.Controls["panelEditor"];
            // The editor appears inside the panel after Show returns, so the window is handed back
            // only once the panel holds exactly one control.
            WaitFor(() => panel.Panel.Controls.Count == 1);
            return window;
        }

        /// <summary>
        /// The named control must be a WinForms Button, or the cast throws InvalidCastException.
        /// </summary>
        private static void Click(Form window, string button)
        {
            ((Button)window.Controls[button]).PerformClick();
        }

        private static string Section(Document doc)
        {
            return doc.Sections[0];
        }

        [Theory]
        [InlineData("Potencia", "bBold", "<mi mathvariant=\"bold-italic\">W</mi>")]
        [InlineData("Ley de Coulomb", "fontColor", "<mi mathcolor=\"#0000FF\">k</mi>")]
        public void EquationGoesInWithItsMathMLAndComesBackForEditing(string example, string edit, string edited)
        {
            var doc = new Document("<p>Fórmula:</p>");
            DocumentWorkspace workspace;
            using (var host = Open(doc, out workspace))
            {
                var window = ShowEquationEditor(host, workspace);
                // The drop button's menu is turned into a strip so the example's item can be
                // clicked without opening the menu.
                var examples = ((KryptonDropButton)window.Controls["bEquationExamples"]).KryptonContextMenu.CreateStrip(null);
                foreach (ToolStripItem item in examples.Items)
                    if (item.Text == example)
                        item.PerformClick();
                // The colour edit is made by setting the colour button and the bold edit by
                // clicking. Each changes the MathML to the last InlineData value.
                if (edit == "fontColor")
                    ((KryptonColorButton)window.Controls[edit]).SelectedColor = Color.Blue;
                else
                    Click(window, edit);

                Click(window, "bAccept");

                Assert.True(window.IsDisposed);
                // Anchored at both ends, so the image directly follows the existing paragraph with
                // nothing else added, and the first equation gets id equation1.
                var image = Regex.Match(Section(doc), "^<p>Fórmula:</p><img src=\"([^\"]+)\" alt=\"Ecuacion\" id=\"equation1\" />$");
                Assert.True(image.Success, Section(doc));
                using (var png = new Bitmap(new Uri(image.Groups[1].Value).LocalPath))
                {
                    Assert.Equal(ImageFormat.Png.Guid, png.RawFormat.Guid);
                    Assert.True(png.Width > png.Height);
                }
                // The MathML is stored as metadata under the image's id.
                string mathml = doc.GetMetaData("equation1");
                Assert.True(mathml.Contains(edited), mathml);

                // Saved and opened again, the image keeps its id and its MathML, which is what
                // makes it editable.
                string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cht");
                doc.Save(path, DocumentFormat.Cht);
                var again = Document.Load(path);
                Assert.Contains("id=\"equation1\"", again.Sections[0]);
                Assert.Equal(mathml, again.GetMetaData("equation1"));
            }
        }

        [Fact]
        public void EmptyFormulaInsertsNothingAndTheWindowStays()
        {
            var doc = new Document("<p>Fórmula:</p>");
            DocumentWorkspace workspace;
            using (var host = Open(doc, out workspace))
            {
                var window = ShowEquationEditor(host, workspace);
                var source = ((KryptonGroup)window.Controls["panelEditor"]).Panel.Controls[0].Controls[0];
                // Typed straight into the editor's source box: a math element whose only child is
                // an empty row.
                source.Text = "<math xmlns=\"http://www.w3.org/1998/Math/MathML\"><mrow/></math>";

                // Accepting an empty formula is refused: the window stays open, the section is
                // unchanged and no equation1 metadata is made.
                Click(window, "bAccept");

                Assert.False(window.IsDisposed);
                Assert.Equal("<p>Fórmula:</p>", Section(doc));
                Assert.Null(doc.GetMetaData("equation1"));
                // Closed by hand, since accepting did not close it.
                window.Close();
            }
        }

        /// <summary>
        /// Main's Insert image hands the chosen file to the current editor; saving embeds the
        /// files that exist, and a path whose file is gone stays as it was.
        /// </summary>
        [Fact]
        public void ImagesFromFilesGoInAndAreKeptWhenSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The PNG's name holds a space and an ampersand, and the third path names a file that
            // is never made.
            string png = Path.Combine(folder, "uno & dos.png"), jpg = Path.Combine(folder, "tres.jpg"), missing = Path.Combine(folder, "no.png");
            using (var bitmap = new Bitmap(3, 2))
                bitmap.Save(png, ImageFormat.Png);
            using (var bitmap = new Bitmap(5, 4))
                bitmap.Save(jpg, ImageFormat.Jpeg);
            var doc = new Document("<p>Imágenes:</p>");
            DocumentWorkspace workspace;
            using (Open(doc, out workspace))
            {
                foreach (var file in new[] { png, jpg, missing })
                    workspace.CurrentEditor.InsertImage(file, false);

                // Existing files go in as absolute file URIs, with & written as &amp; inside the
                // attribute. The missing file goes in as its raw path, not as a URI.
                Assert.Equal("<p>Imágenes:</p><img src=\"" + new Uri(png).AbsoluteUri.Replace("&", "&amp;") + "\" alt=\"\" /><img src=\"" + new Uri(jpg).AbsoluteUri +
                    "\" alt=\"\" /><img src=\"" + missing + "\" alt=\"\" />", Section(doc));

                string path = Path.Combine(folder, "doc.cht");
                doc.Save(path, DocumentFormat.Cht);
                string saved = File.ReadAllText(path);
                // Neither existing image's path remains in the saved file, while the missing path
                // is kept as text.
                Assert.DoesNotContain(folder + "/uno", saved);
                Assert.DoesNotContain("tres.jpg", saved);
                Assert.Contains(missing, saved);

                // Loaded through a DocumentEditor, the first two sources are file URIs again. They
                // open as bitmaps of their first sizes, and the JPEG is still a JPEG. The third is
                // still the raw path.
                var again = new DocumentEditor(Document.Load(path)).Document;
                var sources = Regex.Matches(again.Sections[0], "<img src=\"([^\"]+)\"");
                Assert.Equal(3, sources.Count);
                using (var first = new Bitmap(new Uri(sources[0].Groups[1].Value).LocalPath))
                using (var second = new Bitmap(new Uri(sources[1].Groups[1].Value).LocalPath))
                {
                    Assert.Equal(new Size(3, 2), first.Size);
                    Assert.Equal(new Size(5, 4), second.Size);
                    Assert.Equal(ImageFormat.Jpeg.Guid, second.RawFormat.Guid);
                }
                Assert.Equal(missing, sources[2].Groups[1].Value);
            }
        }

        /// <summary>
        /// The image designer's size window with the aspect locked. For an image sized automatically,
        /// which reads as 0 wide, there is no ratio to keep and the other side stays as it is.
        /// </summary>
        [Fact]
        public void SizeWindowKeepsTheAspectWithinItsRange()
        {
            // Width 0 stands for an automatic size, so with the aspect locked a width of 60 leaves
            // the height at 40.
            using (var window = new SizeEditor { SelectedSize = new SizeF(0, 40), Unit = SizeUnit.GetByCssName("px") })
            {
                window.Show();
                Find<CheckBox>(window, "lockAspect").Checked = true;
                Find<NumericUpDown>(window, "widthValue").Value = 60;
                Click(window, "bAccept");

                Assert.Equal(DialogResult.OK, window.DialogResult);
                Assert.Equal(new SizeF(60, 40), window.SelectedSize);
            }

            // A long, thin image: with the aspect locked, the width stops at the largest value the
            // window takes, and the height follows it.
            using (var window = new SizeEditor { SelectedSize = new SizeF(1000, 10), Unit = SizeUnit.GetByCssName("px") })
            {
                window.Show();
                Find<CheckBox>(window, "lockAspect").Checked = true;
                // The ratio is 1000 / 10 = 100, so a height of 200 would need a width of 20000.
                // The width stops at 10000, and the height follows as 10000 / 100 = 100.
                Find<NumericUpDown>(window, "heightValue").Value = 200;

                Assert.Equal(new SizeF(10000, 100), window.SelectedSize);
                // Not accepted, so it is closed by hand before the using block disposes it.
                window.Close();
            }
        }
    }
}
