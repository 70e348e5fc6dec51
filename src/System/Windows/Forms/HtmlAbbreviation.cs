using System.Html;

namespace System.Windows.Forms {
    /// <summary>
    /// Represents abbr element.
    /// </summary>
    class HtmlAbbreviation : HtmlObject {
        internal HtmlAbbreviation(HtmlElement element, HtmlEditor editor) : base(element, editor) { }

        /// <summary>
        /// Gets or sets the abbreviated text.
        /// </summary>
        public string Text {
            get { return _element.InnerText; }
            set {
                // Setting InnerText replaces any child markup inside the abbr with plain text.
                _element.InnerText = value;
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// The whole name of the abbreviation.
        /// </summary>
        public string Title {
            get { return _element.GetAttribute("title"); }
            set {
                _element.SetAttribute("title", value);
                OnElementPropertyChanged();
            }
        }
    }
}
