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
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "chuletas-tests", Path.GetRandomFileName())).FullName;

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
            var doc = new Document("<p>Primera <b>parte</b></p>");
            doc.Sections.AddSection("<p>Segunda</p><img src=\"file://" + image + "\" />");
            doc.Title = "Física";
            doc.Tags = "ondas, luz";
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
            doc.SetMetaData("OriginalTextUrl", "http://example.org/a?b=1&c=2");

            string path = Path.Combine(_folder, "doc.cht");
            doc.Save(path, DocumentFormat.Cht);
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
            Assert.Equal(doc.BackColor.ToArgb(), loaded.BackColor.ToArgb());
            Assert.Equal("Wikipedia", loaded.Style.Name);
            Assert.Equal(3, loaded.SectionsByPage);
            Assert.Equal("http://example.org/a?b=1&c=2", loaded.GetMetaData("OriginalTextUrl"));
            Assert.Equal(2, loaded.Sections.Count);
            Assert.Contains("Primera <b>parte</b>", loaded.Sections[0]);
            Assert.Contains("src=\"data:image/png;base64,", loaded.Sections[1]);
        }
    }
}
