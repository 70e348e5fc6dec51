using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Collections.Generic;

namespace System.Html {
    /// <summary>
    ///     Html Formatter
    /// </summary>
    internal class HtmlFormatter {
        private readonly List<string> _inlineElements;

        public HtmlFormatter() {
            TabString = "    ";
            Format = true;
            SyntaxHighlight = true;
            _inlineElements = new List<string> {
                "a", "img", "span", "b", "i", "u", "strong", "em", "strike", "big", "small", "cite", "code", "abbr",
                "acronym", "sub", "sup", "dfn", "font"
            };
        }

        /// <summary>
        ///     String of tab (default 4 spaces)
        /// </summary>
        public string TabString { get; set; }

        /// <summary>
        ///     Format HTML for readability
        /// </summary>
        public bool Format { get; set; }

        /// <summary>
        ///     Apply SyntaxHighlight coloring to the output by wrapping in a span with a given class
        /// </summary>
        public bool SyntaxHighlight { get; set; }

        /// <summary>
        ///     Process some HTML
        /// </summary>
        /// <param name="html">The HTML that needs formatting</param>
        /// <returns>The formatted HTML</returns>
        public string ProcessHtml(string html) {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            return ProcessDocument(doc);
        }

        /// <summary>
        ///     Process a document object model
        /// </summary>
        /// <param name="doc">document model that holds the html</param>
        public string ProcessDocument(HtmlDocument doc) {
            string outputHtml = Format ? Indent(doc) : doc.DocumentNode.OuterHtml;

            if (SyntaxHighlight) {
                outputHtml = Highlight(outputHtml);
            }
            return outputHtml;
        }

        /// <summary>
        ///     Add Indenting and Line Breaks to the html
        /// </summary>
        /// <param name="doc">HtmlDocument that contains the parsed HTML</param>
        private string Indent(HtmlDocument doc) {
            // Block elements emit a line break both before and after themselves, so adjacent
            // blocks produce blank lines; collapsing each doubled break and trimming removes them
            // along with the leading break of the first block.
            return FormatNodes(doc.DocumentNode.ChildNodes, 0).Replace("\r\n\r\n", "\r\n").Trim();
        }

        /// <summary>
        /// Builds indented markup one level per nesting depth. Inline elements and text stay on the
        /// current line; every other element starts on a new line indented by level copies of
        /// TabString.
        /// </summary>
        private string FormatNodes(HtmlNodeCollection nodes, int level) {
            var sb = new StringBuilder();

            foreach (HtmlNode node in nodes) {
                if (node is HtmlTextNode || node is HtmlCommentNode) {
                    // Whitespace-only text nodes are dropped so that original indentation does not
                    // mix with the generated one. Comments and doctypes are written as they are.
                    if (node.InnerHtml.Trim().Length > 0) {
                        sb.Append(node.InnerHtml);
                    }
                }
                else {
                    bool isInline = _inlineElements.Contains(node.Name);

                    if (!isInline) {
                        sb.Append("\r\n");
                        for (int i = 0; i < level; i++) {
                            sb.Append(TabString);
                        }
                    }

                    sb.Append("<" + node.Name);
                    foreach (HtmlAttribute attribute in node.Attributes) {
                        // Attribute values are written between double quotes, so a double quote in
                        // a value is escaped.
                        sb.Append(" " + attribute.Name + "=\"" + attribute.Value.Replace("\"", "&quot;") + "\"");
                    }
                    if (node.ChildNodes.Count > 0) {
                        // A lone text child is kept on the same line as its tags, with line breaks
                        // turned into spaces, e.g. "<p>a\r\nb</p>" becomes "<p>a b</p>".
                        if (node.ChildNodes.Count == 1 && node.ChildNodes[0] is HtmlTextNode) {
                            sb.Append(">" + node.ChildNodes[0].InnerHtml.Replace("\r\n", " ") + "</" + node.Name + ">");
                        } else {
                            sb.Append(">");
                            sb.Append(FormatNodes(node.ChildNodes, level + 1));
                            // The closing tag of a block is indented to the same level as its
                            // opening tag when the child output has ended with a line break; after
                            // text or an inline element it follows on the same line.
                            if (!isInline && sb[sb.Length - 1] == '\n') {
                                for (int i = 0; i < level; i++) {
                                    sb.Append(TabString);
                                }
                            }
                            sb.Append("</" + node.Name + ">");
                        }
                    }
                    else if (HtmlNode.IsEmptyElement(node.Name)) {
                        sb.Append("/>");
                    }
                    else {
                        sb.Append("></" + node.Name + ">");
                    }
                    if (!isInline) {
                        sb.Append("\r\n");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        ///     Performs html syntax highlighting by changing the style/ wrapping elements with spans
        /// </summary>
        /// <param name="html">html</param>
        private static string Highlight(string html) {
            // Escaping has to come first so that the markup becomes visible text; the span tags
            // added afterwards are the only real markup in the result.
            html = EscapeHTML(html);

            // tag names
            html = Regex.Replace(html, "(&lt;/|&lt;)(\\w+)", "$1<span style='color:#A31515'>$2</span>");

            // attributes names and values
            html = Regex.Replace(html, "(\\w+)(=&quot;.*?&quot;)", "<span style='color:red'>$1</span><span style='color:blue'>$2</span>");

            // < / />       
            html = Regex.Replace(html, "&lt;/|/&gt;|&lt;|&gt;", "<span style='color:blue'>$0</span>");

            return html;
        }

        /// <summary>
        ///     Escapes &amp;, &quot;, &lt; and &gt;
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private static string EscapeHTML(string html) {
            // "&" must be replaced first, otherwise the ampersands of the entities produced by the
            // later replacements would be escaped a second time. The dictionary is enumerated in
            // insertion order here.
            var dict = new Dictionary<string, string> {
                                     {"&", "&amp;"},
                                     {"\"", "&quot;"},
                                     { "<", "&lt;" },
                                     {">", "&gt;"}
                                 };

            foreach (var pair in dict) {
                html = html.Replace(pair.Key, pair.Value);
            }

            return html;
        }
    }
}
