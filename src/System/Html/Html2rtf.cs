/*
 * Turns HTML into a single RTF document. The HTML is parsed with HtmlAgilityPack, and the node
 * tree is walked recursively, with every piece appended to one shared StringBuilder. Html2Rtf
 * writes the header and the final closing brace, while Write maps each node either to escaped text
 * or to an RTF group wrapped around its children.
 */
using System.Text;
using HtmlAgilityPack;

namespace System.Html
{
    /// <summary>
    /// Writes HTML as RTF: paragraphs, headings, line breaks, list items and table cells, with
    /// bold, italic, underline, subscript and superscript. Everything else keeps only its text.
    /// </summary>
    internal static class Html2rtf
    {
        public static string Html2Rtf(string html)
        {
            var document = new HtmlDocument();
            // Null input is treated as empty, which yields only the header followed by '}'.
            document.LoadHtml(html ?? string.Empty);

            // \fs counts half-points, so \fs20 sets 10 pt text in the single Arial font.
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs20 ");
            Write(document.DocumentNode, rtf);
            // This brace closes the group opened by {\rtf1.
            return rtf.Append('}').ToString();
        }

        private static void Write(HtmlNode node, StringBuilder rtf)
        {
            if (node.NodeType == HtmlNodeType.Text)
            {
                // CR is dropped and LF becomes a space, so line breaks in the HTML source never
                // become RTF breaks. Only <br> and block elements produce breaks.
                foreach (char c in HtmlEntity.DeEntitize(node.InnerText).Replace("\r", string.Empty).Replace('\n', ' '))
                {
                    if (c == '\\' || c == '{' || c == '}')
                        rtf.Append('\\').Append(c);
                    else if (c > 127)
                        rtf.AppendFormat(@"\u{0}?", (short)c);
                    else
                        rtf.Append(c);
                }
                return;
            }
            // Comments and other node types are skipped. The Document node passes through so that
            // its children get walked.
            if (node.NodeType != HtmlNodeType.Element && node.NodeType != HtmlNodeType.Document)
                return;

            string name = node.Name.ToLowerInvariant();
            // Script, style and head elements are dropped together with all their content.
            switch (name)
            {
                case "script":
                case "style":
                case "head":
                    return;
                case "br":
                    rtf.Append(@"\line ");
                    return;
            }

            // When both stay null, as for span or a, only the children's text is written.
            string open = null, close = null;
            switch (name)
            {
                case "b": case "strong": open = @"{\b "; break;
                case "i": case "em": open = @"{\i "; break;
                case "u": open = @"{\ul "; break;
                case "sub": open = @"{\sub "; break;
                case "sup": open = @"{\super "; break;
                // \fs28 is 14 pt, and \fs24 below is 12 pt.
                case "h1": case "h2": open = @"{\b\fs28 "; close = @"}\par "; break;
                case "h3": case "h4": case "h5": case "h6": open = @"{\b\fs24 "; close = @"}\par "; break;
                case "li": open = @"{\bullet\tab "; close = @"}\par "; break;
                case "p": case "div": case "tr": case "blockquote": close = @"\par "; break;
                case "td": case "th": close = @"\tab "; break;
            }

            if (open != null)
                rtf.Append(open);
            foreach (HtmlNode child in node.ChildNodes)
                Write(child, rtf);
            // Each close string that pairs with an open already ends its group with '}'. Otherwise
            // the brace is added here, so <b>x</b> becomes {\b x}.
            if (close != null)
                rtf.Append(close);
            else if (open != null)
                rtf.Append('}');
        }
    }
}
