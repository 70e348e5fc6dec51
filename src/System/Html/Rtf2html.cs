using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using RtfPipe;

namespace System.Html
{
    /// <summary>
    /// Converts RTF to an HTML fragment. RtfPipe reads the RTF; the options then trim the inline
    /// styles it writes and decide where the pictures go.
    /// </summary>
    internal class Rtf2html
    {
        public bool AutoParagraph { get; set; }
        /// <summary>
        /// Pictures go into the HTML as base64 data; otherwise they are written under ImagePath.
        /// </summary>
        public bool IncrustImages { get; set; }
        public string ImagePath { get; set; }
        public ImageFormat ImageFormat { get; set; }
        public bool IgnoreFontNames { get; set; }
        public bool IgnoreFontSizes { get; set; }
        public bool IgnoreMargins { get; set; }
        /// <summary>
        /// Font size in points that is left unwritten, as it is the page's own.
        /// </summary>
        public int DefaultFontSize { get; set; }
        public bool EscapeHtmlEntities { get; set; }

        public string Convert(string rtf)
        {
            var settings = new RtfHtmlSettings { ImageUriGetter = GetImageUri };
            var document = new HtmlDocument();
            document.LoadHtml(Rtf.ToHtml(rtf, settings));

            var styled = document.DocumentNode.SelectNodes("//*[@style]");
            if (styled != null)
            {
                foreach (HtmlNode node in styled)
                {
                    string style = node.GetAttributeValue("style", string.Empty);
                    if (IgnoreFontNames)
                        style = Regex.Replace(style, @"font-family:[^;]*;?", string.Empty);
                    if (IgnoreFontSizes)
                        style = Regex.Replace(style, @"font-size:[^;]*;?", string.Empty);
                    else
                        style = Regex.Replace(style, @"font-size:\s*" + DefaultFontSize + @"pt;?", string.Empty);
                    if (IgnoreMargins)
                        style = Regex.Replace(style, @"(margin|text-indent)[a-z-]*:[^;]*;?", string.Empty);

                    if (style.Trim().Length == 0)
                        node.Attributes.Remove("style");
                    else
                        node.SetAttributeValue("style", style);
                }
            }

            // RtfPipe wraps the text in one div; its paragraphs are kept, and without
            // AutoParagraph they become line breaks.
            HtmlNode root = document.DocumentNode.SelectSingleNode("/div[not(@style)]") ?? document.DocumentNode;
            if (!AutoParagraph)
            {
                var paragraphs = root.SelectNodes("p");
                if (paragraphs != null)
                    foreach (HtmlNode paragraph in paragraphs)
                    {
                        paragraph.ParentNode.InsertAfter(document.CreateElement("br"), paragraph);
                        HtmlHelpers.ReplaceByChilds(paragraph);
                    }
            }

            string html = root.InnerHtml;
            // Letters outside ASCII stay as they are unless entities are asked for.
            return EscapeHtmlEntities ? HtmlEntity.Entitize(html) : html;
        }

        private string GetImageUri(Picture picture)
        {
            byte[] bytes = picture.Bytes;
            string mime = picture.MimeType();
            try
            {
                using (var input = new MemoryStream(bytes))
                using (var image = Image.FromStream(input))
                using (var output = new MemoryStream())
                {
                    image.Save(output, ImageFormat);
                    bytes = output.ToArray();
                    mime = "image/" + ImageFormat.GetExtension().Replace("jpg", "jpeg");
                }
            }
            catch
            {
                // A picture the system can't read keeps the format RTF gave.
            }

            if (IncrustImages)
                return string.Format("data:{0};base64,{1}", mime, System.Convert.ToBase64String(bytes));

            Directory.CreateDirectory(ImagePath);
            string path = HtmlHelpers.FindEmptyPath(ImagePath, "RtfImg", ImageUtilities.GetExtension(bytes));
            File.WriteAllBytes(path, bytes);
            return new Uri(path).AbsoluteUri;
        }
    }
}
