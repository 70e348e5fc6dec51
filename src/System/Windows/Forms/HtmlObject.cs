using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace System.Windows.Forms {
    /// <summary>
    /// Base class for all HTML objects.
    /// </summary>
    public abstract class HtmlObject {
        /// <summary>
        /// Subclasses may replace _element after swapping the DOM node, so always read it through
        /// this field rather than caching it.
        /// </summary>
        protected HtmlEditor _editor;
        protected HtmlElement _element;

        internal HtmlObject(HtmlElement element, HtmlEditor editor) {
            _element = element;
            _editor = editor;
        }

        /// <summary>
        /// The DOM element this object is associated with.
        /// </summary>
        public HtmlElement Element {
            get { return _element; }
        }

        /// <summary>
        /// The HTML editor this object has been created from.
        /// </summary>
        public HtmlEditor HtmlEditor {
            get { return _editor; }
        }

        /// <summary>
        /// Indicates the size of the HTML element in pixel.
        /// </summary>
        public Size SizePx {
            get {
                // Reports the rendered client rectangle, which can differ from the styled size
                // returned by Size.
                return _element.ClientRectangle.Size;
            }
        }

        /// <summary>
        /// Indicates the size of the HTML element.
        /// </summary>
        public SizeF Size {
            get {
                float w, h;

                // get width from computed style where it will be returned in px (e.g. 20px)
                try {
                    // Example: a computed width of "20.5px" yields 20.5, because the regex keeps
                    // only the first run of digits and dots.
                    string width = GetComputedStyle("width") as string;
                    // "auto" maps to 0, and the setter turns 0 back into "auto". Any parse failure
                    // falls back to the client rectangle.
                    w = width == "auto" ? 0 : float.Parse(Regex.Match(width, @"[\d\.]+").Value, System.Globalization.NumberFormatInfo.InvariantInfo);
                } catch {
                    w = _element.ClientRectangle.Size.Width;
                }

                // get height from computed style where it will be returned in px (e.g. 20px)
                try {
                    string height = GetComputedStyle("height") as string;
                    h = height == "auto" ? 0 : float.Parse(Regex.Match(height, @"[\d\.]+").Value, System.Globalization.NumberFormatInfo.InvariantInfo);
                } catch {
                    // A null or unparsable height falls back to the rendered height, so the getter
                    // never throws.
                    h = _element.ClientRectangle.Size.Height;
                }

                return new SizeF(w, h);
            }

            set {
                // The leading semicolon ends any unterminated declaration already in the style
                // string. Appended declarations override earlier ones of the same name.
                var style = ";";
                // The current unit is reused, so a 50% wide element stays in percent after
                // resizing.
                var unit = this.SizeUnit;

                style += String.Format("width:{0};", value.Width == 0 ? "auto" : (value.Width.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + unit));
                style += String.Format("height:{0};", value.Height == 0 ? "auto" : (value.Height.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + unit));

                _element.Style += style;

                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the unit for the height and width style properties. 
        /// </summary>
        public string SizeUnit {
            get {
                try {
                    var values = new[] { GetComputedStyle("width") as string, GetComputedStyle("height") as string };
                    foreach (var size in values) {
                        // Stripping the numbers leaves the unit, e.g. "12.5em" becomes "em". The
                        // first unit that is neither empty nor "auto" wins, checking width before
                        // height.
                        var unit = System.Text.RegularExpressions.Regex.Replace(size, "[\\d\\.]+", string.Empty);
                        unit = unit.ToLower().Trim();

                        if (!string.IsNullOrEmpty(unit) && unit != "auto")
                            return unit;
                    }

                    return "px";
                } catch {
                    // A null computed style makes Regex.Replace throw, so an unknown unit defaults
                    // to pixels.
                    return "px";
                }
            }
            set {
                // The numbers are kept and only the unit is swapped, so 20px set to "em" becomes
                // 20em rather than being converted. An "auto" side is written as "0" plus the
                // unit.
                _element.Style += String.Format(";width:{0}{2};height:{1}{2}",
                    Size.Width.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                    Size.Height.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                    value);

                OnElementPropertyChanged();
            }
        }

        private EventHandler myDeleteElement;

        /// <summary>
        /// Occurs when the element is going to be deleted.
        /// </summary>
        public event EventHandler DeleteElement {
            // The events use explicit accessors over private delegate fields so subclasses raise
            // them only through OnDeleteElement and OnElementPropertyChanged.
            add { myDeleteElement += value; }
            remove { myDeleteElement -= value; }
        }

        private EventHandler myElementPropertyChanged;

        /// <summary>
        /// Ocurrs when the element is changed.
        /// </summary>
        public event EventHandler ElementPropertyChanged {
            add { myElementPropertyChanged += value; }
            remove { myElementPropertyChanged -= value; }
        }

        /// <summary>
        /// Deletes this object from the HTML document.
        /// </summary>
        public virtual void Delete() {
            // is active -> delete with driver support
            if (_editor.ActiveElement == _element)
                _editor.DeleteSelection();
            else
                _editor.WebBrowser.RemoveElement(_element);

            // Raised after removal, so handlers see the element already detached.
            OnDeleteElement();
        }

        protected void OnDeleteElement() {
            if (myDeleteElement != null)
                myDeleteElement(this, EventArgs.Empty);
        }

        protected void OnElementPropertyChanged() {
            if (myElementPropertyChanged != null)
                myElementPropertyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Get current value of a computed style.
        /// </summary>
        /// <param name="name">The computed style name in the set you get by getComputedStyle.</param>
        public object GetComputedStyle(string name) {
            return HtmlEditor.WebBrowser.GetComputedStyle(_element, name);
        }
    }
}
