/*
 * Wraps an h1–h6 element of the editor's document and reads its level from the tag name. Setting
 * the level renames the tag in an HtmlAgilityPack copy of the outer HTML, reparses it through a
 * temporary div and swaps the browser element, so _element refers to a new DOM node afterwards.
 * Each setter raises ElementPropertyChanged.
 */
using HtmlAgilityPack;
using System.Html;
using System;

namespace System.Windows.Forms {
    public class HtmlHeading : HtmlObject {
        internal HtmlHeading(HtmlElement element, HtmlEditor editor) : base(element, editor) { }

        public int Level {
            get {
                // Any tag outside h1–h6 gives -1.
                switch (_element.TagName.ToLower()) {
                    case "h1":
                        return 1;

                    case "h2":
                        return 2;

                    case "h3":
                        return 3;

                    case "h4":
                        return 4;

                    case "h5":
                        return 5;

                    case "h6":
                        return 6;

                    default:
                        return -1;
                }
            }
            set {
                var document = new HtmlAgilityPack.HtmlDocument();

                document.LoadHtml(_element.OuterHtml);

                // The element's own outer HTML is the loaded root, so this XPath matches the
                // element itself.
                var heading = document.DocumentNode.SelectSingleNode("//" + _element.TagName.ToLower());
                // The value is used as given: 7 yields an h7 tag, whose Level then reads back as
                // -1.
                if (heading != null)
                    heading.Name = "h" + value;

                var tempElement = _element.Document.CreateElement("div");
                tempElement.InnerHtml = System.Html.HtmlHelpers.OuterHtmlUpdated(document.DocumentNode, false);

                var newElement = tempElement.Children[0];

                _editor.WebBrowser.ReplaceElement(_element, newElement);

                // The old node has left the document, so later reads must go through the new one.
                _element = newElement;

                OnElementPropertyChanged();
            }
        }

        public string Text {
            get { return _element.InnerText; }
            set {
                _element.InnerText = value;

                OnElementPropertyChanged();
            }
        }
    }
}
