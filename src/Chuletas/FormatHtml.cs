/*
 * Saves a Document as a standalone UTF-8 HTML page and loads one back. Save writes the text either
 * plain, with the document's CSS, or laid out by DocumentGenerator in StyledHtml mode, and puts
 * the title, tags, language, subject and course in the head. Load reads the body into the first
 * section and restores those same head fields, so both methods must agree on the meta names,
 * including Chuletas.Materia and Chuletas.Curso.
 */
using System.Html;
using System.IO;
using System.Text;
using HtmlAgilityPack;

namespace Chuletas
{
    internal class FormatHtml
    {
        public static void Save(Document doc, string path, bool applyStyles = false, bool incrustImages = true)
        {
            string style, body;
            // Styled output carries the full page layout (templates, sizes, section blocks); the
            // plain path keeps only the text and its style sheet.
            if (applyStyles)
            {
                DocumentGenerator dg = new DocumentGenerator(doc, GenerationMode.StyledHtml);
                style = dg.GenerateStyle();
                body = dg.GenerateBodyHtml();
            }
            else
            {
                style = Style.GetCSS(doc.Style);
                body = doc.FullText;
            }

            const string HTML_TEMPLATE = @"<html>
<head>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=UTF-8"" />
    <title>{0}</title>
    <meta name=""keywords"" content=""{1}"" />
    <meta http-equiv=""content-language"" content=""{2}"" /> 
    <meta name=""Chuletas.Materia"" content=""{3}"" />
    <meta name=""Chuletas.Curso"" content=""{4}"" />
    <style>
        {5}
    </style>
</head>
<body>
    {6}
</body>
</html>";

            // A missing language, subject or course is written as an empty string; subject and
            // course are written as their numeric values so Load can read them back with ParseInt.
            string text = string.Format(HTML_TEMPLATE, doc.Title, doc.Tags, doc.Language != null ? doc.Language.Value : string.Empty,
                doc.Subject != null ? doc.Subject.Value.ToString() : string.Empty, doc.Course != null ? doc.Course.Value.ToString() : string.Empty,
                style, body);

            File.WriteAllText(path, incrustImages ? HtmlImages.EncodeBase64Images(text, false) : text, Encoding.UTF8);
        }

        public static Document Load(string path)
        {
            // Starts from an empty document, which the code below assumes has a section 0 to
            // overwrite.
            Document doc = new Document(string.Empty);

            HtmlDocument hd = new HtmlDocument();
            hd.DetectEncodingAndLoad(path);

            // Si alguna imagen tiene la ruta como relativa, la ponemos en absoluta.
            var nodes = hd.DocumentNode.SelectNodes("//img[@src]");
            if (nodes != null)
            {
                foreach (HtmlNode node in nodes)
                {
                    try
                    {
                        string src = node.Attributes["src"].Value;
                        System.Uri uri = new System.Uri(src, System.UriKind.RelativeOrAbsolute);
                        if (!uri.IsAbsoluteUri)
                        {
                            node.Attributes["src"].Value = new System.Uri(Path.Combine(Path.GetDirectoryName(path), src)).ToString();
                        }
                    }
                    catch { }
                }
            }

            // Imágenes, Texto y título
            HtmlNode ht = hd.DocumentNode.SelectSingleNode("//body");
            // Without a body or title element the document keeps its empty defaults; the title is
            // de-entitized so &amp; reads as &.
            doc.Sections[0] = ht != null ? ht.InnerHtml : doc.Sections[0];
            ht = hd.DocumentNode.SelectSingleNode("//title");
            doc.Title = ht != null ? HtmlEntity.DeEntitize(ht.InnerText) : doc.Title;

            // Idioma, etiquetas, materia y curso

            ht = hd.DocumentNode.SelectSingleNode("//meta[@http-equiv='content-language']");
            if (ht != null)
            {
                var attr = ht.Attributes["content"];
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    doc.Language = Web.WebLanguage.GetByValue(attr.Value);
                }
            }

            ht = hd.DocumentNode.SelectSingleNode("//meta[@name='keywords']");
            if (ht != null)
            {
                var attr = ht.Attributes["content"];
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    doc.Tags = attr.Value;
                }
            }

            ht = hd.DocumentNode.SelectSingleNode("//meta[@name='Chuletas.Materia']");
            if (ht != null)
            {
                var attr = ht.Attributes["content"];
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    // Content that is not a number becomes -1 through ParseInt before the lookup.
                    doc.Subject = Web.WebSubject.GetByValue(ParseInt(attr.Value));
                }
            }

            ht = hd.DocumentNode.SelectSingleNode("//meta[@name='Chuletas.Curso']");
            if (ht != null)
            {
                var attr = ht.Attributes["content"];
                if (attr != null && !string.IsNullOrEmpty(attr.Value))
                {
                    doc.Course = Web.WebCourse.GetByValue(ParseInt(attr.Value));
                }
            }

            return doc;
        }

        /// <summary>
        /// Returns -1 for any text that is not a valid int, e.g. "abc" or a value too large for
        /// int.
        /// </summary>
        private static int ParseInt(string txt)
        {
            int ret;
            if (int.TryParse(txt, out ret))
                return ret;
            else
                return -1;
        }
    }
}
