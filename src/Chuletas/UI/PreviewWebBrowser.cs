/*
 * Renders a Document as HTML through a DocumentGenerator, which supplies the page style and the
 * body for the current section. When DynamicUpdate is on, the view follows the document's
 * PropertyChanged events. A Text change rewrites only the element with id "text", while any other
 * change regenerates both style and body. The subscription is removed when the document is
 * replaced, when DynamicUpdate is turned off and when the control is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Chuletas.UI
{
    internal class PreviewWebBrowser : DynamicWebBrowser
    {
        private readonly DocumentGenerator _generator;

        private Document _document;
        private bool _dynamicUpdate;
        private HtmlElement _textElement;

        public PreviewWebBrowser(GenerationMode mode)
        {
            ReadOnly = true;
            ScrollBarsEnabled = false;
            _generator = new DocumentGenerator(mode);

            Disposed += (a, b) => Unsubscribe();
        }

        public bool DynamicUpdate
        {
            get { return _dynamicUpdate; }
            set
            {
                _dynamicUpdate = value;

                if (!_dynamicUpdate)
                    Unsubscribe();
                else if (_document != null)
                {
                    // The Document setter skips an unchanged value, so the document already
                    // assigned is followed and shown from here.
                    Unsubscribe();
                    _document.PropertyChanged += DocumentChanged;
                    UpdatePreview();
                }
            }
        }

        private void Unsubscribe()
        {
            if (_document != null)
                _document.PropertyChanged -= DocumentChanged;
        }

        public Document Document
        {
            get { return _document; }
            set
            {
                // Reassigning the same document does nothing; a null document is passed to the
                // generator but leaves the last preview on screen.
                if (_document == value)
                    return;

                // Detached before the swap so the old document no longer updates this view.
                Unsubscribe();

                _document = value;
                _generator.Document = _document;

                if (_document != null)
                {
                    if (DynamicUpdate)
                        _document.PropertyChanged += DocumentChanged;

                    UpdatePreview();
                }
            }
        }

        public HtmlDocument DomDocument
        {
            get { return base.Document; }
        }

        public int CurrentSection
        {
            get { return _generator.CurrentSection; }

            set
            {
                if (_generator.CurrentSection == value)
                    return;

                _generator.CurrentSection = value;

                // Without DynamicUpdate, the new section shows only on the next UpdatePreview
                // call.
                if (DynamicUpdate)
                    UpdatePreview();
            }
        }

        public Size DocumentSizePx
        {
            get
            {
                Size size;
                // Pixel sizes are returned unchanged; other units are measured from the body's
                // first child, and the fixed factors below are used only if that fails.
                if (_document.SizeUnit.CssName == "px")
                    return _document.Size.ToSize();

                try
                {
                    size = DomDocument.Body.FirstChild.ClientRectangle.Size;
                }
                catch
                {
                    float scale;

                    switch (_document.SizeUnit.CssName)
                    {
                        case "cm":
                            scale = 38f;
                            break;
                        case "mm":
                            scale = 3.8f;
                            break;
                        case "in":
                            scale = 96.52f;
                            break;
                        case "pt":
                            scale = 1.3405555f;
                            break;
                        case "pc":
                            scale = 16.086666f;
                            break;
                        default:
                            scale = 38f;
                            break;
                    }

                    // For example, a 21 × 29.7 cm page gives 798 × 1128 pixels, with the fractions
                    // truncated.
                    size = new Size((int)(_document.Size.Width * scale), (int)(_document.Size.Height * scale));
                }

                return size;
            }
        }

        public string HtmlText
        {
            get { return _textElement.InnerHtml; }
            set
            {
                // The element is looked up lazily because UpdatePreview replaces the body and
                // drops the cached one; before the page has loaded, setting this does nothing.
                if (_textElement == null && IsInitialized)
                    _textElement = base.Document.GetElementById("text");

                if (_textElement != null)
                    SetInnerHtml(_textElement, value);
            }
        }

        public void UpdatePreview()
        {
            Style = _generator.GenerateStyle();
            // The old text element is gone once the body is regenerated, so the cache is cleared
            // for HtmlText to look it up again.
            _textElement = null;

            // The rendered page takes the document's title once it has loaded.
            if (IsInitialized)
                DomDocument.Title = _document.Title;

            this.SafeControlInvoke(w => w.BodyHTML = _generator.GenerateBodyHtml());
        }

        private void DocumentChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Text":
                    // Only the current section's text is pushed into the existing element,
                    // avoiding a full regeneration.
                    HtmlText = _document.Sections[CurrentSection];
                    break;
                default:
                    UpdatePreview();
                    break;
            }
        }
    }
}
