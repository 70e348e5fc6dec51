/*
 * Two UI pieces: a status strip with a stretching status label, a progress label and an extra
 * label, and a WebBrowser subclass that edits its page in place. The strip's setters route changes
 * through DoGuiOperation, and each label keeps its link target in its Tag, which the shared click
 * handler opens in a browser. The browser loads a fixed shell page with helper script functions
 * and empty user-script and user-style elements. Until that page has loaded, body, charset,
 * script, style, read-only and wrap settings are only kept in fields. OnInitialize then replays
 * them onto the live document and raises Initialized, after which those properties act on the
 * document directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Chuletas.Properties;

namespace Chuletas.UI
{
    internal class MainStatusStrip : StatusStrip
    {
        private readonly ToolStripStatusLabel _extraLabel;
        /// <summary>
        /// A label, not a progress control: it shows a fixed image beside a percentage text, and
        /// its Tag holds the last positive value set.
        /// </summary>
        private readonly ToolStripStatusLabel _progressBar;
        private readonly ToolStripStatusLabel _statusLabel;

        public MainStatusStrip()
        {
            RenderMode = ToolStripRenderMode.ManagerRenderMode;

            // Spring makes the status label take whatever width the other two labels leave free.
            _statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            _progressBar = new ToolStripStatusLabel { ImageScaling = ToolStripItemImageScaling.None };
            _extraLabel = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleCenter };

            _statusLabel.Click += StatusLinkClicked;
            _extraLabel.Click += StatusLinkClicked;

            // The progress label starts hidden, because any value of zero or below hides it.
            Progress = -1;

            Items.AddRange(new ToolStripItem[] {
                _statusLabel,
                _progressBar,
                _extraLabel
            });
        }

        /// <summary>
        /// Applies a change to the labels: it runs directly on the UI thread and synchronously
        /// through Invoke from other threads once a handle exists. It does nothing when the strip
        /// is disposed, or when it is called from another thread before a handle exists.
        /// </summary>
        private void DoGuiOperation(Action func)
        {
            try
            {
                if (IsDisposed)
                    return;

                if (InvokeRequired)
                {
                    if (IsHandleCreated)
                        Invoke(func);
                }
                else
                {
                    func();
                }
            }
            catch (InvalidAsynchronousStateException) { } //Window closed
            catch (InvalidOperationException) { } //Cross-thread exception
        }

        public string StatusText
        {
            get { return this.SafeControlInvoke(control => _statusLabel.Text); }
            set
            {
                DoGuiOperation(() =>
                {
                    _statusLabel.Text = value;
                    // An empty or null text hides the label, so it takes no room on the strip.
                    _statusLabel.Visible = !string.IsNullOrEmpty(value);
                });
            }
        }

        [DefaultValue(null)]
        public string StatusTextLink
        {
            get { return this.SafeControlInvoke(control => _statusLabel.Tag as string); }
            set
            {
                DoGuiOperation(() =>
                {
                    // The Tag holds the link target; a non-empty one turns the label into a link
                    // that StatusLinkClicked opens.
                    _statusLabel.Tag = value;
                    _statusLabel.IsLink = !string.IsNullOrEmpty(value);
                });
            }
        }

        public string ExtraText
        {
            get { return this.SafeControlInvoke(control => _extraLabel.Text); }
            set
            {
                DoGuiOperation(() =>
                {
                    _extraLabel.Text = value;
                    _extraLabel.Visible = !string.IsNullOrEmpty(value);
                });
            }
        }

        [DefaultValue(null)]
        public string ExtraTextLink
        {
            get { return this.SafeControlInvoke(control => _extraLabel.Tag as string); }
            set
            {
                DoGuiOperation(() =>
                {
                    _extraLabel.Tag = value;
                    _extraLabel.IsLink = !string.IsNullOrEmpty(value);
                });
            }
        }

        [DefaultValue(false)]
        public bool HighlightExtraTextLink
        {
            // True only while the setter's dark red is in effect; any other colour reads as false.
            get { return this.SafeControlInvoke(control => _extraLabel.ForeColor == Color.DarkRed); }
            set
            {
                // The plain, link, active and visited colours all get the same value, so the label
                // keeps one colour whatever its link state.
                DoGuiOperation(() => _extraLabel.ForeColor = _extraLabel.LinkColor =
                    _extraLabel.ActiveLinkColor =
                    _extraLabel.VisitedLinkColor = value ? Color.DarkRed : Color.DarkBlue
                );
            }
        }

        [DefaultValue(-1)]
        public int Progress
        {
            // Reports -1 whenever the label is hidden, so a value of 0 or less that was set reads
            // back as -1.
            get { return this.SafeControlInvoke(control => _progressBar.Visible ? (int)_progressBar.Tag : -1); }
            set
            {
                DoGuiOperation(() =>
                {
                    if (value > 0)
                    {
                        // The image is loaded once, and the label width is the image width plus 30
                        // pixels, so a 100-pixel image gives a 130-pixel label.
                        if (_progressBar.Image == null)
                        {
                            _progressBar.Image = Resources.progress_bar;
                            _progressBar.Width = _progressBar.Image.Width + 30;
                        }

                        // For example, 40 shows as "40%"; values above 100 are not clamped.
                        _progressBar.Text = value + "%";
                        _progressBar.Tag = value;
                        _progressBar.Visible = true;
                    }
                    else
                    {
                        _progressBar.Visible = false;
                    }
                });
            }
        }

        /// <summary>
        /// Text-only update: it also clears any progress display.
        /// </summary>
        public void UpdateStatusText(string text, string link = null)
        {
            StatusText = text;
            StatusTextLink = link;
            Progress = -1;
        }

        /// <summary>
        /// Progress update: it clears the status link, and a progress of 0 or below hides the
        /// percentage.
        /// </summary>
        public void UpdateStatusText(string text, int progress)
        {
            StatusText = text;
            StatusTextLink = null;
            Progress = progress;
        }

        /// <summary>
        /// Shared by the status and extra labels; the sender's Tag tells which link to open, and a
        /// label without a link does nothing.
        /// </summary>
        private void StatusLinkClicked(object sender, EventArgs e)
        {
            var link = ((ToolStripStatusLabel)sender).Tag as string;

            if (!string.IsNullOrEmpty(link))
                ShellUtils.OpenWebBrowser(link);
        }
    }
}

namespace System.Windows.Forms
{
    public class DynamicWebBrowser : WebBrowser
    {
        protected string _body;
        protected string _charset;
        protected bool _readOnly;
        protected string _scripts;
        protected string _style;
        protected bool _wrapText;

        public DynamicWebBrowser()
        {
            Dock = DockStyle.None;

            // Navigation is turned off so the shell page stays loaded; failures from the two drop
            // and script-error settings are ignored.
            WebBrowserShortcutsEnabled = true;
            AllowNavigation = false;
            try { AllowWebBrowserDrop = false; } catch { }
            try { ScriptErrorsSuppressed = true; } catch { }

            IsInitialized = false;

            _charset = "UTF-8";
            _readOnly = true;
            _wrapText = true;
            _scripts = _style = null;

            // Subscribed before DocumentText is set, so the completion of the shell page load
            // reaches OnInitialize.
            DocumentCompleted += OnInitialize;

            // Doubled braces are String.Format escapes for the script's own braces, and {0}
            // receives the charset. The user-scripts and user-style elements are the ones that
            // Scripts and Style later replace.
            DocumentText = String.Format(@"<html>
<head>
    <meta http-equiv=""Content-Type"" content=""text/html; charset={0}"" />
    <script type=""text/javascript"">    
    function ReplaceElement(old, newElement){{
        old.parentNode.replaceChild(newElement, old);
    }}
    function DeleteElement(node){{
        node.parentNode.removeChild(node);
    }}
    function ReplaceStyle(id, newCss){{
        newHeader = document.createElement('style');
        newHeader.setAttribute('type', 'text/css');
        newHeader.styleSheet.cssText = newCss;
        ReplaceElement(document.getElementById(id), newHeader);
        newHeader.setAttribute('id', id);
    }}
    function ReplaceJS(id, newJS){{
        newHeader = document.createElement('script');
        newHeader.setAttribute('type', 'text/javascript');
        newHeader.text = newJS;
        ReplaceElement(document.getElementById(id), newHeader);
        newHeader.setAttribute('id', id);
    }}
    function GetComputedStyle(element, style){{
        var computedStyle;

        if (typeof element.currentStyle != 'undefined')
            computedStyle = element.currentStyle;
        else
            computedStyle = document.defaultView.getComputedStyle(element, null);

        return style==null ? computedStyle : computedStyle[style];
    }}
    </script>
    <script type=""text/javascript"" id=""user-scripts""></script>
    <style id=""user-style""></style>
</head>
<body></body>
</html>", _charset);
        }

        public event EventHandler Initialized;

        /// <summary>
        /// This hides the browser's own Url, so going through this type only stores a value and
        /// navigates nowhere.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Uri Url { get; set; }

        public bool IsInitialized { get; private set; }

        [DefaultValue("UTF-8")]
        public string Charset
        {
            get { return _charset; }
            set
            {
                _charset = value;

                // Before initialisation only the field is stored; OnInitialize applies it to the
                // shell page.
                if (!IsInitialized)
                    return;

                foreach (HtmlElement metaElement in Document.GetElementsByTagName("meta"))
                {
                    // Matches meta tags by http-equiv, or by name when http-equiv is empty,
                    // ignoring case.
                    var httpEquiv = (metaElement.GetAttribute("http-equiv") == string.Empty) ?
                        metaElement.GetAttribute("name") : metaElement.GetAttribute("http-equiv");
                    if (String.Compare(httpEquiv, "Content-Type", true) == 0)
                    {
                        metaElement.SetAttribute("content", "text/html; charset=" + _charset);
                    }
                }
            }
        }

        [DefaultValue("")]
        public string BodyHTML
        {
            get { return IsInitialized ? Document.Body.InnerHtml : _body; }
            set
            {
                if (IsInitialized)
                    SetInnerHtml(Document.Body, value);
                else
                    _body = value;
            }
        }

        /// <summary>
        /// Tries a direct assignment first. If the browser rejects the markup, it parses the markup
        /// with HtmlAgilityPack and appends each top-level node's outer HTML, falling back to that
        /// node's plain text when even that is refused.
        /// </summary>
        public void SetInnerHtml(HtmlElement element, string html)
        {
            try
            {
                element.InnerHtml = html;
            }
            catch (Exception ex)
            {
                try
                {
                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(html);

                    element.InnerHtml = string.Empty;
                    foreach (var node in doc.DocumentNode.ChildNodes)
                    {
                        try
                        {
                            element.InnerHtml += node.OuterHtml;
                        }
                        catch
                        {
                            element.InnerHtml += node.InnerText;
                        }
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        // Reading the old markup may itself fail, in which case that error is
                        // recorded instead.
                        ex.Data.Add("OldHtml", element.InnerHtml);
                    }
                    catch (Exception e3)
                    {
                        ex.Data.Add("GetOldHtmlError", e3);
                    }

                    ex.Data.Add("NewHtml", html);

                    // Rethrows the first exception with both markups in its Data and its original
                    // stack trace kept.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string Text
        {
            // Until the page is there, the text of the pending body.
            get { return IsInitialized ? Document.Body.InnerText : System.Html.HtmlUtilities.RemoveTagsFormat(_body ?? string.Empty); }
            set { Document.Body.InnerText = value; }
        }

        [DefaultValue(true)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // contentEditable is the inverse of ReadOnly and is left alone in the designer.
                if (IsInitialized && !DesignMode)
                    Document.Body.SetAttribute("contentEditable", value ? "false" : "true");
            }
        }

        [DefaultValue(true)]
        public bool WrapText
        {
            get { return _wrapText; }
            set
            {
                _wrapText = value;
                if (IsInitialized)
                    Document.Body.SetAttribute("noWrap", value ? null : "true");
            }
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(null)]
        public string Scripts
        {
            get { return _scripts; }
            set
            {
                _scripts = value;
                // ReplaceJS swaps the user-scripts element for a new one holding this text and
                // gives it the same id, so the next call finds it again.
                if (IsInitialized)
                    Document.InvokeScript("ReplaceJS", new object[] { "user-scripts", value });
            }
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(null)]
        public string Style
        {
            get { return _style; }
            set
            {
                _style = value;
                if (IsInitialized)
                    Document.InvokeScript("ReplaceStyle", new object[] { "user-style", value });
            }
        }

        public void ReplaceElement(HtmlElement original, HtmlElement replacement)
        {
            Document.InvokeScript("ReplaceElement", new object[] { original.DomElement, replacement.DomElement });
        }

        public void RemoveElement(HtmlElement element)
        {
            Document.InvokeScript("DeleteElement", new object[] { element.DomElement });
        }

        public object GetComputedStyle(HtmlElement element, string style = null)
        {
            // A null style returns the whole computed style object from the page; otherwise only
            // that one property's value comes back.
            return Document.InvokeScript("GetComputedStyle", new object[] { element.DomElement, style });
        }

        protected virtual void OnInitialize(object sender, WebBrowserDocumentCompletedEventArgs webBrowserDocumentCompletedEventArgs)
        {
            // Unsubscribed at once so that later document loads do not run the replay again.
            DocumentCompleted -= OnInitialize;

            if (IsInitialized)
                return;

            // Set before the replay so the property setters below write to the live document
            // instead of back into the fields.
            IsInitialized = true;

            BodyHTML = _body;

            // Empty style and script values are skipped, leaving the shell page's empty elements
            // in place.
            if (!String.IsNullOrEmpty(_style))
                Style = _style;

            if (!String.IsNullOrEmpty(_scripts))
                Scripts = _scripts;

            ReadOnly = _readOnly;
            WrapText = _wrapText;
            Charset = _charset;

            if (Initialized != null)
                Initialized(this, EventArgs.Empty);

            // The pending body is no longer read once the document is live.
            _body = null;
        }

        public override string ToString()
        {
            return String.Format("Charset: {0}\r\nReadonly: {1}\r\nWrap: {2}\r\nBody: {3}", Charset, ReadOnly, WrapText, BodyHTML);
        }
    }
}
