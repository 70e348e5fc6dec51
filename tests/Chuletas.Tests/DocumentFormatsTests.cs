/*
 * Checks what each document format keeps when a Document is saved or loaded. The native format
 * keeps every property and embeds linked images, and HTML, Word and RTF files load with their
 * text, metadata and images. The exports write HTML and PDF. Each test gets its own random folder
 * under the temp path, so the images MakeImage writes and the files saved there never clash
 * between tests. Files to load are written first and handed to Document.Load by path alone, while
 * the Word cases read fixtures from a Data folder relative to the working directory.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Chuletas;
using Chuletas.Web;
using Xunit;

namespace Chuletas.Tests
{
    public class DocumentFormatsTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this initializer gives every
        /// test a fresh folder, which the class never deletes.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "chuletas-tests", Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Writes a 4×3 PNG with one red pixel at (1,1) into the test's folder and returns its full
        /// path, so the image is small but not blank.
        /// </summary>
        private string MakeImage(string name)
        {
            string path = Path.Combine(_folder, name);
            using (var bitmap = new Bitmap(4, 3))
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void ChtKeepsEveryPropertyAndEmbedsImages()
        {
            string image = MakeImage("dot.png");
            // The section mixes real tags with escaped brackets, and the later Contains check
            // needs both back unchanged, so saving must neither unescape nor escape them twice.
            var doc = new Document("<p>Primera <b>parte</b>, a &lt;b&gt; c</p>");
            doc.Sections.AddSection("<p>Segunda</p><img src=\"file://" + image + "\" />");
            doc.Title = "Física";
            doc.Tags = "ondas, luz";
            // The Assert.Same checks below need loading to return these very list entries, not
            // equal copies.
            doc.Subject = WebSubject.Available[2];
            doc.Course = WebCourse.Available[1];
            doc.Language = WebLanguage.GetByValue("en");
            doc.Size = new SizeF(7.25f, 3.5f);
            doc.SizeUnit = SizeUnit.GetByCssName("in");
            doc.Zoom = 0.8f;
            doc.Spacing = 1.2f;
            doc.ContourBox = false;
            doc.FixedSize = true;
            doc.BackColor = Color.FromArgb(255, 250, 240, 200);
            doc.Style = Style.GetByName("Wikipedia");
            doc.SectionsByPage = 3;
            // A value holding an ampersand checks that metadata is escaped on save and restored on
            // load.
            doc.SetMetaData("OriginalTextUrl", "http://example.org/a?b=1&c=2");

            string path = Path.Combine(_folder, "doc.cht");
            doc.Save(path, DocumentFormat.Cht);
            // The image is deleted before loading, so the data URI checked at the end can only
            // come from bytes held in the saved file.
            File.Delete(image);
            Document loaded = Document.Load(path);

            Assert.Equal(path, loaded.Path);
            Assert.True(loaded.IsSaved);
            Assert.Equal("Física", loaded.Title);
            Assert.Equal("ondas, luz", loaded.Tags);
            Assert.Same(doc.Subject, loaded.Subject);
            Assert.Same(doc.Course, loaded.Course);
            Assert.Same(doc.Language, loaded.Language);
            Assert.Equal(new SizeF(7.25f, 3.5f), loaded.Size);
            Assert.Equal("in", loaded.SizeUnit.CssName);
            Assert.Equal(0.8f, loaded.Zoom);
            Assert.Equal(1.2f, loaded.Spacing);
            Assert.False(loaded.ContourBox);
            Assert.True(loaded.FixedSize);
            // Compared through ToArgb because Color equality also weighs how a colour was made, so
            // equal channels could still fail Assert.Equal.
            Assert.Equal(doc.BackColor.ToArgb(), loaded.BackColor.ToArgb());
            Assert.Equal("Wikipedia", loaded.Style.Name);
            Assert.Equal(3, loaded.SectionsByPage);
            Assert.Equal("http://example.org/a?b=1&c=2", loaded.GetMetaData("OriginalTextUrl"));
            Assert.Equal(2, loaded.Sections.Count);
            Assert.Contains("Primera <b>parte</b>, a &lt;b&gt; c", loaded.Sections[0]);
            Assert.Contains("src=\"data:image/png;base64,", loaded.Sections[1]);
        }

        [Fact]
        public void HtmlGivesTitleMetadataAndAbsoluteImages()
        {
            // Saved next to page.htm and linked by a relative src, and the last check expects the
            // absolute file URI, so relative sources resolve against the HTML file's folder.
            MakeImage("dot.png");
            string path = Path.Combine(_folder, "page.htm");
            File.WriteAllText(path, "<html><head><title>Qu&iacute;mica</title>" +
                "<meta http-equiv=\"content-language\" content=\"es\" /><meta name=\"keywords\" content=\"enlaces\" />" +
                "<meta name=\"Chuletas.Materia\" content=\"2\" /><meta name=\"Chuletas.Curso\" content=\"1\" /></head>" +
                "<body><p>Enlace covalente</p><img src=\"dot.png\"></body></html>");

            Document doc = Document.Load(path);

            // The title's character entity comes back decoded, and each meta tag fills one
            // property: content-language the language, keywords the tags, and the two named metas
            // the subject and course values.
            Assert.Equal("Química", doc.Title);
            Assert.Equal("es", doc.Language.Value);
            Assert.Equal("enlaces", doc.Tags);
            Assert.Equal(2, doc.Subject.Value);
            Assert.Equal(1, doc.Course.Value);
            Assert.Single(doc.Sections);
            Assert.Contains("Enlace covalente", doc.Sections[0]);
            Assert.Contains(new System.Uri(Path.Combine(_folder, "dot.png")).ToString(), doc.Sections[0]);
        }

        [Theory]
        [InlineData("sample.docx")]
        [InlineData("sample.doc")]
        public void WordFilesOpenWithTextAndImages(string name)
        {
            Document doc = Document.Load(Path.Combine("Data", name));

            Assert.True(doc.IsSaved);
            Assert.Contains("covalente", doc.Sections[0]);
            // The image source must be a URI to a file that exists, so pictures inside Word files
            // are written to disk when they load.
            var image = System.Text.RegularExpressions.Regex.Match(doc.Sections[0], "<img[^>]*src=\"([^\"]+)\"");
            Assert.True(image.Success);
            Assert.True(File.Exists(new System.Uri(image.Groups[1].Value).LocalPath));
        }

        [Fact]
        public void RtfOpensWithTextAndImage()
        {
            // The PNG's bytes as hex with BitConverter's dashes removed, the form an RTF pict
            // group holds; picw and pich match the 4×3 bitmap.
            string hex = System.BitConverter.ToString(File.ReadAllBytes(MakeImage("dot.png"))).Replace("-", "");
            string path = Path.Combine(_folder, "notes.rtf");
            File.WriteAllText(path, @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Ley de {\b Ohm}\par {\pict\pngblip\picw4\pich3 " + hex + @"}\par}");

            Document doc = Document.Load(path);

            Assert.Contains("Ohm", doc.Sections[0]);
            Assert.Contains("<img", doc.Sections[0]);
        }

        [Fact]
        public void ExportsWriteHtmlUnderTheirNames()
        {
            string image = MakeImage("dot.png");
            var doc = new Document("<p>Uno</p>") { Title = "Resumen", Style = Style.GetByName("Google") };
            doc.Sections.AddSection("<p>Dos</p><img src=\"file://" + image + "\" />");

            doc.Save(Path.Combine(_folder, "plain.html"), DocumentFormat.Html);
            doc.Save(Path.Combine(_folder, "styled.html"), DocumentFormat.StyledHtml);
            doc.Save(Path.Combine(_folder, "word.doc"), DocumentFormat.Word);

            string plain = File.ReadAllText(Path.Combine(_folder, "plain.html"));
            Assert.Contains("<title>Resumen</title>", plain);
            Assert.Contains(Properties.Resources.Google, plain);
            // The two sections are joined by two line breaks, which may be written as <br>, <br/>
            // or <br />.
            Assert.Matches("<p>Uno</p><br ?/?><br ?/?><p>Dos</p>", plain);
            Assert.Contains("data:image/png;base64,", plain);
            string styled = File.ReadAllText(Path.Combine(_folder, "styled.html"));
            Assert.Contains("class=\"section-odd\"", styled);
            Assert.Contains("class=\"section-even\"", styled);
            Assert.Contains("width:5.5cm", styled);
            // The Word export writes exactly the same text as the plain HTML export.
            Assert.Equal(plain, File.ReadAllText(Path.Combine(_folder, "word.doc")));
            // Exporting gives the document no path, yet it still counts as saved.
            Assert.Null(doc.Path);
            Assert.True(doc.IsSaved);
        }

        [Fact]
        public void PdfHoldsTheText()
        {
            var doc = new Document("<h1>Termodinámica</h1><p>Primer principio</p>");
            string path = Path.Combine(_folder, "notes.pdf");

            doc.Save(path, DocumentFormat.Pdf);

            // With "-" as its output argument pdftotext writes to standard output, and the path is
            // quoted in case it holds spaces.
            var pdftotext = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + path + "\" -")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps a full pipe from stalling the child
            // process.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            Assert.Contains("Termodinámica", text);
            Assert.Contains("Primer principio", text);
        }
    }
}
