using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Drawing;

namespace System.Html {
    /// <summary>
    /// Offer an Image class to support Base64 encoding for image src
    /// </summary>
    internal static class HtmlImages {
        /// <summary>
        /// Singleline lets the payload span line breaks, and the greedy .* puts the split at the
        /// last ";base64,". For "data:image/png;base64,iVBOR", group 1 is "iVBOR".
        /// </summary>
        private static readonly Regex Base64Image =
             new Regex("data:.*;base64,(.*)",
                RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase |
                RegexOptions.Singleline);


        /// <summary>
        /// Decode Html images that contain base 64 encoded source 
        /// </summary>
        /// <param name="html"></param>
        /// <param name="outputPath"></param>
        /// <returns></returns>
        public static string DecodeBase64Images(string html, string outputPath) {
            // Null or empty html comes back as it is, without being parsed.
            return HtmlHelpers.ProcessStringHtml(html,
                delegate(HtmlDocument document) {
                    HtmlImages.DecodeBase64Images(document, outputPath);
                });
        }

        /// <summary>
        /// Decode Html images that contain base 64 encoded source 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="outputPath"></param>
        public static void DecodeBase64Images(HtmlDocument doc, string outputPath) {

            // SelectNodes gives null, not an empty collection, when no img has a src.
            HtmlNodeCollection images = doc.DocumentNode.SelectNodes("//img[@src]");
            if(images==null) {
                return;
            }
            foreach (HtmlNode node in images) {
                Match m = Base64Image.Match(node.Attributes["src"].Value);
                if (m.Success) {
                    try {
                        // Invalid base64 throws here and the catch leaves this node alone.
                        byte[] raw = Convert.FromBase64String(m.Groups[1].Value);
                        string extension = ImageUtilities.GetExtension(raw);
                        // Tries HtmlImg.ext, then HtmlImg1.ext, HtmlImg2.ext and so on, so earlier
                        // files are never overwritten.
                        string path = HtmlHelpers.FindEmptyPath(outputPath, "HtmlImg", extension.ToLower());
                        System.IO.File.WriteAllBytes(path, raw);
                        node.Attributes["src"].Value = "file://" + path;
                    }
                    catch {
                    }
                }
            }
        }


        /// <summary>
        /// Encode Html Images
        /// </summary>
        /// <param name="html"></param>
        /// <param name="optimize">Optimize weight</param>
        public static string EncodeBase64Images(this string html, bool optimize = false) {
            return HtmlHelpers.ProcessStringHtml(html,
                delegate(HtmlDocument document) {
                    HtmlImages.EncodeBase64Images(document, optimize);
                });
        }

        /// <summary>
        /// Encode Html Images
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="optimize">Optimize weight</param>
        public static void EncodeBase64Images(HtmlDocument doc, bool optimize = false) {
            HtmlNodeCollection images = doc.DocumentNode.SelectNodes("//img[@src]");
            if (images == null) {
                return;
            }
            foreach (HtmlNode node in images) {
                // Entities such as &amp; are decoded so the value can be used as a file path.
                string srcAttribute = node.Attributes["src"].DeEntitizeValue;
                // The third slash of file:/// goes only before a Windows drive; elsewhere it
                // starts the absolute path.
                if (srcAttribute.StartsWith("file:///", StringComparison.CurrentCultureIgnoreCase) && System.IO.Path.DirectorySeparatorChar == '\\') {
                    srcAttribute = srcAttribute.Substring(8);
                }
                else if (srcAttribute.StartsWith("file://", StringComparison.CurrentCultureIgnoreCase)) {
                    srcAttribute = srcAttribute.Substring(7);
                }
                // Percent escapes such as %20 turn back into characters before the file check.
                srcAttribute = HtmlUtilities.UrlDecode(srcAttribute);

                try {
                    // http URLs and any value that is not an existing file, relative paths
                    // resolved against the current directory, are left as they are.
                    if (srcAttribute.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase) ||
                    !System.IO.File.Exists(srcAttribute)) {
                        continue;
                    }
                    string mime;
                    string content;
                    // Re-encoding is only tried when asked for and the file is over 512000 bytes;
                    // smaller files are embedded byte for byte.
                    if (optimize && new System.IO.FileInfo(srcAttribute).Length > 512000) {
                        GetOptimalFormat(srcAttribute, out mime, out content);
                    }
                    else {
                        // The image is loaded only to learn its mime type, and is disposed before
                        // the bytes are read.
                        using (Image img = Image.FromFile(srcAttribute)) {
                            mime = ImageUtilities.GetMimeType(img);
                        }
                        content = Convert.ToBase64String(System.IO.File.ReadAllBytes(srcAttribute));
                    }
                    node.Attributes["src"].Value = string.Format("data:{0};base64,{1}", mime, content);
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Get The most optimal format to send a file by base64 encoding comparing original, png and jpeg
        /// </summary>
        /// <param name="imagePath">Image file path</param>
        /// <param name="mime">image mime type</param>
        /// <param name="base64">Base64 encoded image</param>
        private static void GetOptimalFormat(string imagePath, out string mime, out string base64) {

            using (var img = System.Drawing.Image.FromFile(imagePath)) {
                using (var jpg = new System.IO.MemoryStream()) {
                    using (var png = new System.IO.MemoryStream()) {
                        // The PNG candidate keeps transparency.
                        img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        using (var buffer = new Bitmap(img.Width, img.Height)) {
                            using (Graphics g = Graphics.FromImage(buffer)) {
                                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                // JPEG holds no alpha, so transparent areas are painted white
                                // first.
                                g.Clear(Color.White);
                                g.DrawImage(img, 0, 0, img.Width, img.Height);
                                buffer.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                        }
                        {
                            long imgLength = new System.IO.FileInfo(imagePath).Length;
                            // The original wins only if strictly smaller than the JPEG and no
                            // larger than the PNG. With original 600000, JPEG 150000 and PNG
                            // 700000 bytes, the JPEG is chosen.
                            if (imgLength < jpg.Length && imgLength <= png.Length) {
                                base64 = Convert.ToBase64String(System.IO.File.ReadAllBytes(imagePath));
                                mime = ImageUtilities.GetMimeType(img);
                            }
                            else if (jpg.Length < png.Length) {
                                base64 = Convert.ToBase64String(jpg.ToArray());
                                mime = "image/jpeg";
                            }
                            else {
                                base64 = Convert.ToBase64String(png.ToArray());
                                mime = "image/png";
                            }
                        }
                    }
                }
            }
        }
    }
}
