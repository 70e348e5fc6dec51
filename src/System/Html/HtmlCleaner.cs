/*
 * Strips an HTML document down to a whitelist of tags, attributes and style properties, with extra
 * handling for markup pasted from MS Word. Clean(HtmlDocument) runs three passes in a fixed order.
 * ProcessWordHtml first marks Word list paragraphs with a list-type attribute, drops conditional
 * and plain comments, and turns v:imagedata into img. ProcessImages then copies local image files
 * into ImagePath when ImagePath is set. ProcessElements last walks the tree recursively. It folds
 * Word list paragraphs into nested ul/ol, filters attributes and styles, renames b/i, and unwraps
 * or removes tags that aren't allowed. The list-type marker has to be read by ProcessWordList
 * before ProcessElementAttributes removes it, because it isn't a valid attribute.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.IO;

namespace System.Html
{
    internal class HtmlCleaner
    {
        private readonly List<string> _validAttributes;
        /// <summary>
        /// Entries ending in "*" are prefix patterns, so "border*" also admits "border-left" and
        /// "border-color".
        /// </summary>
        private readonly List<string> _validStyles;
        private readonly List<string> _validTags;
        private readonly Dictionary<string, string> _replacementTags;
        /// <summary>
        /// Maps a style property to values that get the whole property dropped. The value is
        /// compared after trimming and lower-casing.
        /// </summary>
        private readonly Dictionary<string, string[]> _invalidStylesValues;
        private readonly Regex _conditionalCommentRegex;
        /// <summary>
        /// Group 1 is the Word list id and group 2 the nesting level, so "mso-list:l0 level2 lfo1"
        /// gives level 2.
        /// </summary>
        private readonly Regex _wordListLevelRegex;
        private readonly Regex _orderedListRegex;

		public HtmlCleaner()
		{
			// ImagePath starts out as the temp folder, so Clean copies local images unless a
			// caller sets it to null.
			ImagePath = Path.GetTempPath();            
			_validTags = new List<string> {
				"html", "head", "meta", "link", "body",
				"p", "a", "em", "strong", "b", "i", "u", "strike", "cite", "code",
				"ul", "ol", "li", "dl", "dt", "dd",
				"img", "table", "tbody", "thead", "tr", "td", "th",
				"h1", "h2", "h3", "h4", "h5", "h6", "blockquote", "hr",
				"span", "br", "font", "sup", "sub", "div", "strong", "em", "pre",
				"kbd", "var", "acronym", "q", "dfn", "samp", "font"
			};
			_replacementTags = new Dictionary<string, string> {
				{ "b", "strong" },
				{ "i", "em" }
			};
			_validAttributes = new List<string> {
				"style", "href", "src", "cite", "title", "alt", "size", "width", "height",
				"name", "border", "content", "charset", "rel", "target"
			};
			_validStyles = new List<string> {
				"font-size", "font-style", "font-weight", "color", "text-align",
				"background*", "border*", "clear"
			};
			_invalidStylesValues = new Dictionary<string, string[]>
			{
				{
					"text-align", new[] { "justify", "left" } // these are default
				}
			};
			_wordListLevelRegex = new Regex(@"mso-list:l(\d+) level(\d+)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			_conditionalCommentRegex = new Regex(@"<!-?-?\[(.*?)]-?-?>");
			// Tells ordered items from bullets by the item's marker text. "1." or "b)" matches,
			// while a bullet symbol that isn't a letter or digit doesn't.
			_orderedListRegex = new Regex(@"^(\d|[ivx]|[a-zA-Z])+[\.\)]?");
		}

        public bool DisableFontSizes
        {
            get { return !_validStyles.Contains("font-size"); }
            set
            {
                // Returning early stops a second "font-size" entry from being added when the value
                // hasn't changed.
                if (value == DisableFontSizes)
                    return;
                if (value)
                    _validStyles.Remove("font-size");
                else
                    _validStyles.Add("font-size");
            }
        }

        /// <summary>
        /// If different from null, cleaner will copy local (file) images into this folder 
        /// and leave images as links to the copies. This ensures that the original files aren't modified.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// If different from null, cleaner will replace all links to local images (file protocol) 
        /// with absolute paths, based on the relative path that you pass to this property.  
        /// This also means only the first part of the path is potentially changed. 
        /// Keep RelativePath null if you don't want this behavior.
        /// </summary>
        public string RelativePath { get; set; }

        public string Clean(string html)
        {
            // Passes the document overload as a callback to HtmlHelpers.ProcessStringHtml.
            return HtmlHelpers.ProcessStringHtml(html, Clean);
        }

        public void Clean(HtmlDocument doc)
        {
            // Word processing comes first so that converted v:imagedata elements are already img
            // when ProcessImages runs. It also sets the list-type marker that ProcessElements
            // needs.
            ProcessWordHtml(doc);

            if (ImagePath != null)
            {
                // process images before cleaning other elements
                ProcessImages(doc);
            }
            ProcessElements(doc.DocumentNode.ChildNodes);
        }

        private void ProcessWordHtml(HtmlDocument doc)
        {
            // Clean MS word ordered lists. Bullets and numbers break styles.
            var msoList = doc.DocumentNode.SelectNodes(@"//*[contains(@style,'mso-list:Ignore')]");
            // SelectNodes returns null rather than an empty collection when nothing matches.
            if (msoList != null)
            {
                // An exception stops marking the remaining items. Markers already added stay.
                try
                {
                    foreach (var li in msoList)
                    {
                        var parent = li.SelectSingleNode(@"ancestor::*[contains(@style,'mso-list')]");
                        if (parent != null)
                        {
                            // The marker text is taken without &nbsp; entities, so
                            // "1.&nbsp;&nbsp;" becomes "1." and gives an "ol" list-type.
                            var text = li.InnerText.Replace("&nbsp;", string.Empty).Trim();
                            var isOl = _orderedListRegex.IsMatch(text);
                            parent.Attributes.Add("list-type", isOl ? "ol" : "ul");
                        }
                    }
                }
                catch
                {
                    // ignore invalid listing procesing, dirty word html
                }
            }

            // Clean conditional word html comments
            var validConditions = new List<string>{"if !vml", "if !msEquation"};
            var comments = doc.DocumentNode.SelectNodes("//comment()");
            if (comments != null)
            {
                foreach (HtmlCommentNode comment in comments)
                {
                    var m = _conditionalCommentRegex.Match(comment.Comment);
                    if (m.Success)
                    {
                        // A comment that holds only "[endif]" lands here too. It is removed alone,
                        // because RemoveConditionalComment stops right after removing a comment
                        // that contains endif.
                        if (!validConditions.Contains(m.Groups[1].Value))
                            RemoveConditionalComment(comment);
                    }
                    else
                        comment.Remove();
                }
            }
       

            foreach (HtmlNode item in doc.DocumentNode.Descendants("v:imagedata"))
            {
                // The VML image becomes an img so that ProcessImages and the tag whitelist treat
                // it like any image. Its o:title is renamed to alt, which the attribute filter
                // keeps.
                item.Name = "img";
                if (item.Attributes["o:title"] != null)
                    item.Attributes["o:title"].Name = "alt";
            }
        }

        /// <summary>
        /// Removes the comment and then each following sibling, up to and including the first
        /// comment that contains an endif condition. With no endif, everything to the end of the
        /// parent goes.
        /// </summary>
        private void RemoveConditionalComment(HtmlCommentNode comment)
        {
            // A comment already detached by an earlier removal has no parent, and nothing is done.
            if (comment.ParentNode == null)
                return;

            var siblings = comment.ParentNode.ChildNodes;
            var i = siblings.IndexOf(comment);

            // i is never incremented because each Remove shifts the next sibling into position i.
            while (i < siblings.Count)
            {
                var node = siblings[i];
                node.Remove();
                // no need of checking further
                if (node is HtmlCommentNode)
                {
                    // Matches is used because one comment can carry a whole block. "<!--[if gte
                    // mso 9]>...<![endif]-->" contains endif itself, so only that comment is
                    // removed.
                    var m = _conditionalCommentRegex.Matches(((HtmlCommentNode)node).Comment);
                    foreach (Match match in m)
                        if (match.Groups[1].Value == "endif")
                            return;
                }
            }
        }

        private void ProcessImages(HtmlDocument document)
        {
            var images = document.DocumentNode.SelectNodes("//img[@src]");
            if (images != null)
            {
                foreach (var image in images)
                {
                    try
                    {
                        var stringImage = image.Attributes["src"].Value;
                        // The third slash of file:/// goes only before a Windows drive; elsewhere
                        // it starts the absolute path.
                        if (stringImage.StartsWith("file:///", StringComparison.CurrentCultureIgnoreCase) && Path.DirectorySeparatorChar == '\\')
                            stringImage = stringImage.Substring(8);
                        else if (stringImage.StartsWith("file://", StringComparison.CurrentCultureIgnoreCase))
                            stringImage = stringImage.Substring(7);

                        if (!string.IsNullOrEmpty(stringImage))
                        {
                            // A path that doesn't exist as given is retried under RelativePath.
                            // Path.Combine returns the second path unchanged when it is rooted.
                            if (RelativePath != null && !File.Exists(stringImage))
                                stringImage = Path.Combine(RelativePath, stringImage);
                            // Sources that aren't existing local files, such as http URLs, keep
                            // their src untouched.
                            if (!File.Exists(stringImage))
                                continue;
                            var targetPath = HtmlHelpers.FindEmptyPath(ImagePath, "HtmlImg", Path.GetExtension(stringImage));
                            // File.Copy without overwrite throws if the target exists. The catch
                            // below then leaves that image's src as it was.
                            File.Copy(stringImage, targetPath);
                            image.Attributes["src"].Value = "file://" + targetPath;
                        }
                    }
                    catch {} // something wrong with image
                }
            }
        }

        private void ProcessElements(HtmlNodeCollection htmlNodeCollection)
        {
            for (int i = 0; i < htmlNodeCollection.Count; i++)
            {
                HtmlNode element = htmlNodeCollection[i];
                // Text nodes pass through unchanged.
                if (element is HtmlTextNode) continue;
                // This runs before the attribute filter, so the list-type marker and the mso-list
                // style are still present. It may move the element out of this collection and
                // insert a new list at its index, or add it to the list before it, which leaves the
                // next sibling at index i.
                if (element.Attributes["style"] != null && _wordListLevelRegex.Match(element.Attributes["style"].Value).Success)
                {
                    int count = htmlNodeCollection.Count;
                    ProcessWordList(element, htmlNodeCollection);
                    // When the element was appended to the previous list, the collection shrinks
                    // by one. i-- makes the loop's i++ land back on index i, which now holds the
                    // next sibling.
                    if (htmlNodeCollection.Count < count)
                        i--;
                }
                bool removeElement = true;
                if (_validTags.Contains(element.Name))
                {
                    if (element.Attributes.Count > 0)
                        ProcessElementAttributes(element);
                    foreach (KeyValuePair<string, string> replacement in _replacementTags)
                    {
                        if (element.Name == replacement.Key)
                        {
                            element.Name = replacement.Value;
                            break;
                        }
                    }
                    // An allowed tag is still unwrapped when it is a span left with no attributes
                    // after filtering.
                    removeElement = element.Name == "span" && element.Attributes.Count == 0;
                }
                if (removeElement)
                {
                    // style and script are dropped with their content. Other disallowed tags go to
                    // HtmlHelpers.ReplaceByChilds.
                    if (element.Name == "style" || element.Name == "script")
                    {
                        element.Remove();
                    }
                    else
                    {
                        HtmlHelpers.ReplaceByChilds(element);
                    }
                    // The element is gone from index i, so i-- makes the next pass look at
                    // whatever now sits there.
                    i--;
                }
                else if (element.ChildNodes.Count > 0)
                    ProcessElements(element.ChildNodes);
            }
        }

        private void ProcessWordList(HtmlNode currentElement, HtmlNodeCollection htmlNodeCollection)
        {
            Match match = _wordListLevelRegex.Match(currentElement.Attributes["style"].Value);
            // Elements that are already li are left where they are.
            if (!match.Success || currentElement.Name == "li")
                return;
            List<string> listElementTypes = new List<string> { "ul", "ol" };
            int level = int.Parse(match.Groups[2].Value);
            // Without the marker from ProcessWordHtml, the list defaults to ul.
            string type = currentElement.Attributes.Contains("list-type") ? currentElement.Attributes["list-type"].Value : "ul";
            int nodePosition = htmlNodeCollection.IndexOf(currentElement);
            HtmlNode prepareNode;
            // A p is renamed to li in place. Any other element is wrapped in a new li.
            if (currentElement.Name == "p")
            {
                currentElement.Name = "li";
                prepareNode = currentElement;
            }
            else
            {
                prepareNode = HtmlNode.CreateNode("<li>");
                prepareNode.ChildNodes.Add(currentElement);
            }
            htmlNodeCollection.Remove(currentElement);
            HtmlNode elementToAttachTo = null;
            int previousPosition;
            // Walks back from the old position past text nodes to find the nearest preceding
            // element.
            for (previousPosition = nodePosition - 1; previousPosition >= 0 && elementToAttachTo == null; previousPosition--)
                if (!(htmlNodeCollection[previousPosition] is HtmlTextNode))
                    elementToAttachTo = htmlNodeCollection[previousPosition];
            HtmlNode rootElement;
            // With no preceding ul/ol, a new list of this item's type is inserted at the old
            // position. The level isn't used there, so the item goes straight into the new list
            // whatever its level.
            if (elementToAttachTo == null || !listElementTypes.Contains(elementToAttachTo.Name))
            {
                rootElement = HtmlNode.CreateNode("<" + type + ">");
                htmlNodeCollection.Insert(nodePosition, rootElement);
            }
            else
            {
                rootElement = elementToAttachTo;
                // Descends level-1 times through the last li of each list. For level 3 under a
                // previous ul, it goes into that ul's last li's sublist, then into the next one,
                // and the item is added there. A missing li or sublist is created on the way, and
                // new sublists take this item's type.
                for (int i = 1; level != i; i++)
                {
                    if (rootElement.ChildNodes.Count == 0)
                        rootElement.ChildNodes.Add(HtmlNode.CreateNode("<li>"));
                    HtmlNode subElement = rootElement.ChildNodes[rootElement.ChildNodes.Count - 1];
                    if (subElement != null)
                    {
                        // An existing nested list is reused whatever its type. Only a newly
                        // created sublist takes the current item's type.
                        var subList = subElement.Element("ul") ?? subElement.Element("ol");
                        if (subList != null)
                            rootElement = subList;
                        else
                        {
                            rootElement = HtmlNode.CreateNode("<" + type + ">");
                            subElement.ChildNodes.Add(rootElement);
                        }
                    }
                }
            }
            rootElement.ChildNodes.Add(prepareNode);
        }
        private void ProcessElementAttributes(HtmlNode element)
        {
            for (int i = 0; i < element.Attributes.Count; i++)
            {
                HtmlAttribute attribute = element.Attributes[i];
                bool removeAttr = false;
                // style is always handled here rather than by the whitelist. It is removed only
                // when no property survives.
                if (attribute.Name == "style")
                {
                    attribute.Value = ProcessElementStyle(attribute.Value);
                    removeAttr = string.IsNullOrEmpty(attribute.Value);
                }
                else if (!_validAttributes.Contains(attribute.Name))
                    removeAttr = true;
                if (removeAttr)
                {
                    element.Attributes.Remove(attribute);
                    // Removing an attribute shifts the next one into index i, so the index is
                    // stepped back.
                    i--;
                }
            }
        }

        private string ProcessElementStyle(string style)
        {
            StringBuilder result = new StringBuilder();
            // Each ';'-separated property is kept only if its name matches an allowed style.
            // "color:red; mso-list:l0 level1" yields "color:red;".
            string[] properties = style.Split(';');
            foreach (string property in properties)
            {
                int position = property.IndexOf(':');
                // Skips pieces with no colon or a name shorter than two characters, which includes
                // the empty piece after a trailing ';'.
                if (position <= 1)
                    continue;
                string name = property.Substring(0, position).Trim().ToLower();
                foreach (string validStyle in _validStyles)
                    if (validStyle == name || (validStyle.EndsWith("*") && name.StartsWith(validStyle.Substring(0, validStyle.Length - 1))))
                    {
                        // need validation for invalid styles (#G-129)
                        bool isValid = true;
                        foreach (var invalidProperty in _invalidStylesValues)
                            if (invalidProperty.Key == name)
                            {
                                // "text-align: LEFT" becomes "left" here and is dropped, while
                                // "text-align:center" is kept.
                                var value = property.Substring(position + 1).Trim().ToLower();
                                foreach (var invalidValue in invalidProperty.Value)
                                    if (value == invalidValue)
                                        isValid = false;
                            }
                        if (!isValid)
                            break;
                        // The property is appended with its original spacing and casing. The break
                        // stops a name that matches two entries, such as "font-size" if added
                        // twice, from being written twice.
                        result.Append(property + ";");
                        break;
                    }
            }
            return result.ToString();
        }
    }
}
