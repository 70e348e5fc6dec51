using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace System.Html {
    /// <summary>
    /// Statical utilities for HTML conversion
    /// </summary>
    internal static class HtmlUtilities {
        /// <summary>
        /// Convert a RTF text into an HTML text
        /// </summary>
        /// <param name="rtf">RTF text</param>
        /// <param name="imagePath">File path prefix for images, if null embedded base64 encoding images are generated</param>
        public static string Rtf2Html(this string rtf, string imagePath = null) {

            try {
                // RichTextBox supports more tags than rtf2html
                using (var box = new RichTextBox()) {
                    // Loading the rtf into a RichTextBox and reading it back normalises it; if
                    // this fails, the original rtf is used unchanged.
                    box.Rtf = rtf;
                    rtf = box.Rtf;
                }
            }
            catch {
                // ignora
            }

            var converter = new Rtf2html {
                AutoParagraph = true,
                ImageFormat = ImageFormat.Png,
                IncrustImages = string.IsNullOrEmpty(imagePath),
                ImagePath = imagePath,
                IgnoreFontNames = true,
                IgnoreFontSizes = false,
                IgnoreMargins = true,
                DefaultFontSize = 10,
                EscapeHtmlEntities = false
            };
            return converter.Convert(rtf);
        }

        public static string Html2Rtf(string html) {
            return Html2rtf.Html2Rtf(html);
        }

        /// <summary>
        /// Determine if html has text contents or images
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static bool HasText(this string html) {
            if (string.IsNullOrEmpty(html)) {
                return false;
            }
            // Only short html is inspected. Anything of 1500 characters or more is treated as
            // having content without stripping the tags. Any occurrence of "img" anywhere counts
            // as content, including in attribute values.
            if (html.Length < 1500 &&
                RemoveTags(html).Replace("&nbsp;", string.Empty).Trim().Length == 0 &&
                html.IndexOf("img", StringComparison.InvariantCultureIgnoreCase) < 0) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Determine if two html are the same ignoring format
        /// </summary>
        /// <param name="html1"></param>
        /// <param name="html2"></param>
        /// <returns></returns>
        public static bool SameText(string html1, string html2) {

            // The texts are compared after stripping tags, then decoding entities (so a decoded
            // "&lt;" is not taken for a tag), dropping line breaks and trimming, ignoring case;
            // null and empty inputs are treated as equal to empty text.
            string s1 = string.IsNullOrEmpty(html1) ? string.Empty : HtmlEntity.DeEntitize(RemoveTags(html1)).Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
            string s2 = string.IsNullOrEmpty(html2) ? string.Empty : HtmlEntity.DeEntitize(RemoveTags(html2)).Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
            return string.Compare(s1, s2, true) == 0;
        }


        /// <summary>
        /// Matches the Mso class names, mso- style properties or w:WordDocument found in html
        /// produced by Word.
        /// </summary>
        private static readonly Regex WordRegEx = new Regex(@"(class=\""?Mso|style=\""[^\""]*\bmso\-|w:WordDocument)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        public static bool IsWordHTML(string html) {
            return WordRegEx.Match(html).Success;
        }

        /// <summary>
        /// Remove all the html markup
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string RemoveTags(string html) {
            // A single pass drops everything from "<" to the next ">". A stray ">" outside a tag
            // is dropped too, and an unclosed "<" removes the rest of the text. The result can
            // never be longer than the input, which is why the buffer has the input's length.
            if (string.IsNullOrEmpty(html)) {
                return html;
            }
            var buffer = new char[html.Length];
            int length = 0;
            bool inside = false;

            for (int i = 0; i < html.Length; i++) {
                char c = html[i];
                if (c == '<') {
                    inside = true;
                    continue;
                }
                if (c == '>') {
                    inside = false;
                    continue;
                }
                if (!inside) {
                    buffer[length] = c;
                    length++;
                }
            }
            return new string(buffer, 0, length);
        }

        /// <summary>
        /// Remove all the html markup and replaces by a new line character (no effect in web contents)
        /// </summary>
        public static string RemoveTagsFormat(string html) {
            // A line break is put before every opening or closing block tag, so that block
            // boundaries survive the stripping of the tags.
            html = Regex.Replace(html, @"</?\s*(br|div|h[1-9]|ul|ol|li|blockquote|center|table|tr|pre|dl|dt)", "\r\n$0");
            html = RemoveTags(html);
            // Entities are decoded after stripping; done before, a decoded "&lt;" would be taken
            // for the start of a tag.
            html = HtmlEntity.DeEntitize(html);
            return html;
        }

        /// <summary>
        /// Remove javascript code for a valid html.
        /// It is not intended to be a filter for security porpoises
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string CleanXSS(this string html) {
            if (string.IsNullOrEmpty(html)) {
                return html;
            }
            // Removes script elements, including ones that span several lines (Singleline), and
            // the "javascript: prefix that follows a double-quoted attribute.
            var regEx = new Regex(@"<script.*?/script>|""javascript:",
                                  RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline |
                                  RegexOptions.CultureInvariant);

            return regEx.Replace(html, string.Empty);

        }

        /// <summary>
        /// Encode text to be compatible with a url argument
        /// </summary>
        public static string UrlEncode(string text) {
            return Uri.EscapeDataString(text);
        }

        /// <summary>
        /// Decodes a string to a url argument
        /// </summary>
        public static string UrlDecode(string text) {
            try {
                return Uri.UnescapeDataString(text);
            }
            catch (UriFormatException) {
                // When unescaping fails, each %XX sequence is decoded on its own as one byte in
                // the system default code page, e.g. "%E9" gives the single character that byte
                // maps to there, not a UTF-8 sequence.
                return Regex.Replace(text, @"%([\da-f]{2})",
                    match =>
                    System.Text.Encoding.Default.GetString(new[]
                                                 {byte.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber)}),
                RegexOptions.IgnoreCase);
            }
        }
    }
}
