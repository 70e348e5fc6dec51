using System.Html;
using System.IO;
using System;

namespace System.Windows.Forms {
    /// <summary>
    /// Encapsulates a HTML img element.
    /// </summary>
    public class HtmlImage : HtmlObject {
        internal HtmlImage(HtmlElement element, HtmlEditor editor) : base(element, editor) {
            Border = new BorderManager(this);
            Border.PropertyChanged += (o, args) => OnElementPropertyChanged();
        }

        /// <summary>
        /// Gets or sets the src attribute.
        /// </summary>
        public string Url {
            get {
                string url = _element.GetAttribute("src");
                if (url.StartsWith("file://", StringComparison.CurrentCultureIgnoreCase)) {
                    url = url.Substring(7);
                    // The slash before a Windows drive goes; elsewhere it starts the path.
                    if (url.StartsWith("/") && IO.Path.DirectorySeparatorChar == '\\')
                        url = url.Substring(1);

                    return System.Html.HtmlUtilities.UrlDecode(url);
                } else
                    return url;
            }
            set {
                if (File.Exists(value))
                    _element.SetAttribute("src", "file://" + value);
                else
                    _element.SetAttribute("src", value);

                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets how the image is displayed. Default is Inline but can be set to FloatLeft or FloatRight.
        /// </summary>
        public ImagePosition Position {
            get {
                if (_element.Style != null) {
                    // Matching needs the exact "float: left" spacing, which is the form the
                    // browser reports back after the setter writes "float:left".
                    if (_element.Style.IndexOf("float: left", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        return ImagePosition.FloatLeft;

                    if (_element.Style.IndexOf("float: right", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        return ImagePosition.FloatRight;
                }

                return ImagePosition.Inline;
            }
            set {
                switch (value) {
                    case ImagePosition.FloatLeft:
                        _element.Style += ";float:left;";
                        break;

                    case ImagePosition.FloatRight:
                        _element.Style += ";float:right;";
                        break;

                    case ImagePosition.Inline:
                        // An explicit float:none overrides any earlier float value in the appended
                        // style string.
                        _element.Style += ";float:none;";
                        break;
                }

                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the image this HTML element represents.
        /// </summary>
        public System.Drawing.Image Image {
            get {
                // The image is loaded from the decoded URL each time the property is read, so a
                // remote or missing source throws. The caller owns and must dispose the returned
                // Image.
                return System.Drawing.Image.FromFile(Url);
            }
        }

        /// <summary>
        /// Gets or sets the text to display if the image cannot be displayed (alt attribute).
        /// </summary>
        public string AlternativeText {
            get { return _element.GetAttribute("alt"); }
            set {
                _element.SetAttribute("alt", value);
                OnElementPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the border for this image.
        /// </summary>
        public BorderManager Border { get; private set; }

        /// <summary>
        /// Resets the image to its original state.
        /// </summary>
        public void Restore() {
            // Clearing the whole style removes size, float and border settings together.
            _element.Style = string.Empty;

            OnElementPropertyChanged();
        }
    }
}
