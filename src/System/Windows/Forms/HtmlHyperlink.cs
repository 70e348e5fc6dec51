namespace System.Windows.Forms {
    public class HtmlHyperlink : HtmlObject {
        internal HtmlHyperlink(HtmlElement element, HtmlEditor editor) : base(element, editor) { }

        /// <summary>
        /// Gets or sets the URI the href attribute is pointing to.
        /// </summary>
        public string Href {
            get { return _element.GetAttribute("href"); }
            set {
                _element.SetAttribute("href", value);
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// The title of the link.
        /// </summary>
        public string Title {
            get { return _element.GetAttribute("title"); }
            set {
                _element.SetAttribute("title", value);
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the text of the link.
        /// </summary>
        public string Text {
            get { return _element.InnerText; }
            set {
                _element.InnerText = value;
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets, whether the destination should open in a new window.
        /// </summary>
        public bool OpenInNewWindow {
            // The comparison ignores case, so "_BLANK" also counts as a new window.
            get { return string.Compare(_element.GetAttribute("target"), "_blank", true) == 0; }
            set {
                // Passing null for false is meant to clear the target attribute.
                _element.SetAttribute("target", value ? "_blank" : null);
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Deletes the link element from the document.
        /// </summary>
        public void DeleteLink() {
            // Replacing the outer HTML with the inner HTML unwraps the anchor and keeps its text
            // and child markup in place.
            _element.OuterHtml = _element.InnerHtml;
            // After this, _element refers to a node that is no longer in the document.
            OnDeleteElement();
        }
    }
}
