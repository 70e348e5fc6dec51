/*
 * Turns paragraphs whose text starts with a list marker into items of real ol or ul lists. The
 * string overload passes the document overload to HtmlHelpers.ProcessStringHtml, and the document
 * overload walks the tree from the root. Each marked p is renamed li and loses its marker. It is
 * then either appended to the list just before it with the same tag and list-style-type, or
 * wrapped in a new list of its own.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace System.Html
{
    internal class HtmlList
    {
        #region Fields
        /// <summary>
        /// Matches a leading run of digits or letters followed by at least one '.', ')' or '-', as
        /// in "12." or "b)"; group 1 is the whole marker and group 2 only its last repeated
        /// character.
        /// </summary>
        private static readonly Regex _orderedListStart = new Regex("^((\\d|[ivx]|[a-zA-Z])+[\\.\\)-]+)");
        /// <summary>
        /// Matches a leading run of '*', '-' or '·'; group 1 keeps only the run's last character.
        /// </summary>
        private static readonly Regex _unorderedListStart = new Regex(@"^(\*|-|·)+");
        #endregion

        #region Methods
        public static string Process(string html)
        {
            return HtmlHelpers.ProcessStringHtml(html, Process);
        }

        public static void Process(HtmlDocument doc)
        {
            ProcessElements(doc.DocumentNode.ChildNodes);
        }

        /// <summary>
        /// Walks by index because items are inserted and removed during the loop, and recurses into
        /// children, so nested paragraphs are handled too.
        /// </summary>
        private static void ProcessElements(HtmlNodeCollection htmlNodeCollection)
        {
            for (int i = 0; i < htmlNodeCollection.Count; i++)
            {
                HtmlNode node = htmlNodeCollection[i];
                if (node.Name == "p")
                {
                    // Was p without margin emulating list in original document
                    string text = HtmlEntity.DeEntitize(node.InnerText).Trim();
                    // Kind of list
                    Match mList = _orderedListStart.Match(text);
                    bool ordered = mList.Success;
                    bool unordered = false;
                    if (!ordered)
                    {
                        mList = _unorderedListStart.Match(text);
                        unordered = mList.Success;
                    }
                    if (ordered || unordered)
                    {
                        string tag = ordered ? "ol" : "ul";
                        node.Name = "li";
                        IEnumerable<HtmlNode> descendants = node.Descendants();
                        if (descendants != null)
                        {
                            // Only the first non-blank text node loses its marker, looked for in its
                            // decoded and trimmed text, which is escaped again. A marker split over
                            // several text nodes is only partly removed.
                            foreach (HtmlNode desc in descendants)
                            {
                                HtmlTextNode tn = desc as HtmlTextNode;
                                if (tn != null && tn.Text.Trim().Length > 0)
                                {
                                    Regex start = ordered ? _orderedListStart : _unorderedListStart;
                                    tn.Text = System.Windows.Forms.HtmlEditor.EscapeHTML(start.Replace(HtmlEntity.DeEntitize(tn.Text).TrimStart(), "").TrimStart());
                                    break;
                                }
                            }
                        }
                        // For unordered markers the last character picks the style: "*" gives
                        // circle, "-" square and "·" disc, so "*-" gives square.
                        string type = mList.Groups[1].Value;
                        string styleType = "inherit";
                        if (unordered)
                        {
                            if (type == "*")
                            {
                                styleType = "circle";
                            }
                            else if (type == "-")
                            {
                                styleType = "square";
                            }
                            else
                            {
                                styleType = "disc";
                            }
                        }
                        else if (char.IsDigit(type[0]))
                        {
                            styleType = "decimal";
                        }
                        else if (Regex.IsMatch(mList.Groups[2].Value, "^[ivx]+$"))
                        {
                            // The roman tests see only group 2, the marker's last character: "iv."
                            // and "x." are lower-roman, while "c." falls through to lower-alpha.
                            styleType = "lower-roman";
                        }
                        else if (Regex.IsMatch(mList.Groups[2].Value, "^[IVX]+$"))
                        {
                            styleType = "upper-roman";
                        }
                        else if (char.IsUpper(type[0]))
                        {
                            styleType = "upper-alpha";
                        }
                        else
                        {
                            styleType = "lower-alpha";
                        }
                        // An earlier list is reused only if it is a preceding sibling with the
                        // same tag and style, and the paragraph is the next element after the last
                        // one found; non-element nodes such as whitespace text in between do not
                        // prevent it.
                        HtmlNodeCollection lists = node.SelectNodes(string.Format("preceding-sibling::{0}[contains(@style,'list-style-type:{1}')]", tag, styleType));
                        bool itemAdded = false;
                        HtmlNode listNode;
                        if (lists != null)
                        {
                            listNode = lists[lists.Count - 1];
                            if (NextSiblingElement(listNode) == node)
                            {
                                listNode.ChildNodes.Add(node);
                                itemAdded = true;
                            }
                        }
                        if (!itemAdded)
                        {
                            listNode = HtmlNode.CreateNode("<" + tag + " style=\"list-style-type:" + styleType + "\">");
                            listNode.ChildNodes.Add(node);
                            // The new list takes the paragraph's index, pushing the paragraph to i
                            // + 1, from where it is removed next.
                            htmlNodeCollection.Insert(i, listNode);
                        }
                        htmlNodeCollection.Remove(node);
                        // Stepping back makes the next pass revisit position i, so the sibling
                        // that moved into it is not skipped.
                        i--;
                    }
                }
                if (node.ChildNodes.Count > 0)
                {
                    ProcessElements(node.ChildNodes);
                }
            }
        }

        /// <summary>
        /// Skips text and comment nodes and returns the first following sibling element, or null
        /// when none follows.
        /// </summary>
        private static HtmlNode NextSiblingElement(HtmlNode node)
        {
            HtmlNode result = node;
            while ((result = result.NextSibling) != null)
            {
                if (result.NodeType == HtmlNodeType.Element)
                {
                    return result;
                }
            }
            return null;
        }

        #endregion
    }
}
