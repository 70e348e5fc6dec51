using System.IO;
using HtmlAgilityPack;

namespace System.Html {
    internal static class HtmlHelpers {
        /// <summary>
        /// Find a non-existing file path
        /// </summary>
        /// <param name="folder">Folder where to look for file</param>
        /// <param name="prefix">Name prefix</param>
        /// <param name="extension">file extension</param>
        /// <returns>file combined path</returns>
        public static string FindEmptyPath(string folder, string prefix, string extension) {
            string path;
            int i = 0;
            do {
                path = Path.Combine(folder,
                    string.Format("{0}{1}{2}", prefix, i == 0 ? string.Empty : i.ToString(),
                        extension.StartsWith(".") ? extension : "." + extension));
                i++;
            } while (File.Exists(path));
            return path;
        }

        /// <summary>
        /// Moves the children of node into its parent at the position of node, then removes node.
        /// Inserting from the last child to the first keeps the children in their original order.
        /// The node must have a parent.
        /// </summary>
        public static void ReplaceByChilds(HtmlNode node) {
            HtmlNodeCollection nodes = node.ParentNode.ChildNodes;
            int i = nodes.IndexOf(node);
            for (int j = node.ChildNodes.Count - 1; j >= 0; j--) {
                nodes.Insert(i + 1, node.ChildNodes[j]);
            }
            nodes.Remove(node);
        }

        /// <summary>
        /// Node outer html updated and with formatting
        /// </summary>
        /// <param name="node"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string OuterHtmlUpdated(HtmlNode node, bool format = false) {
            // Forces HTML output so that WriteTo does not emit XML.
            node.OwnerDocument.OptionOutputAsXml = false;
            string html;
            using (var stream = new StringWriter()) {
                node.WriteTo(stream);
                html = stream.ToString();
            }

            if (format) {
                var formatter = new HtmlFormatter {SyntaxHighlight = false};
                html = formatter.ProcessHtml(html);
            }
            return html;
        }

        public delegate void ProcessDocumentHandler(HtmlDocument document);

        /// <summary>
        /// Parses the html, lets the handler change the document and returns the document saved
        /// back to a string. Null or empty input is returned unchanged and the handler is not
        /// called. Entities stay as written, so escaped text is never parsed as markup.
        /// </summary>
        public static string ProcessStringHtml(this string html, ProcessDocumentHandler process) {
            if (string.IsNullOrEmpty(html)) {
                return html;
            }

            var document = new HtmlDocument();
            document.LoadHtml(html);
            process(document);

            using (var writer = new StringWriter()) {
                document.Save(writer);
                return writer.ToString();
            }
        }
    }
}
