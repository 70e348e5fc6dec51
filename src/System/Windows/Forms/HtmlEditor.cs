/*
 * Turns a hosted browser into a rich text editor by driving the page's editing commands and
 * selection objects through dynamic calls. Formatting properties read queryCommandState or
 * queryCommandValue and write through ExecCommand. Selection, search and insertion work on text
 * ranges, or on control ranges when an element is selected whole. Two events carry changes out:
 * ContentChanged when the body may have changed, and UpdateUI when selection-dependent state
 * should refresh. API members raise them, and so do page key and mouse handlers attached once the
 * browser initializes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Html;
using System.IO;
using System.Text;

namespace System.Windows.Forms
{
    public enum Alignment
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum ParagraphStyle
    {
        Normal,
        Level1Title,
        Level2Title,
        Level3Title,
        Level4Title
    }

    /// <summary>
    /// Unit a selection grows to.
    /// </summary>
    public enum ExpansionType
    {
        Word
    }

    /// <summary>
    /// HTML editing control: hosts a DynamicWebBrowser whose body is editable, and edits through
    /// the browser's DOM (its commands, selection and elements). Until the browser has
    /// initialized, the body, style and flags wait in the browser's fields, so the HTML text can
    /// be read, replaced and added to; what needs the selection or the DOM does nothing until
    /// then.
    /// </summary>
    public class HtmlEditor : UserControl
    {
        /// <summary>
        /// Indexed by ParagraphStyle: Normal maps to p, and Level1Title through Level4Title map to
        /// h1 through h4, so the enum order and this array must stay aligned.
        /// </summary>
        private static readonly string[] ParagraphTags = { "p", "h1", "h2", "h3", "h4" };

        private readonly DynamicWebBrowser _browser;
        /// <summary>
        /// True while the body shows escaped source inside a pre block instead of the rendered
        /// page.
        /// </summary>
        private bool _htmlCodeEditor;

        public event EventHandler ContentChanged;
        public event EventHandler UpdateUI;

        public HtmlEditor()
        {
            // Starts with the browser's own menu off, matching the default of
            // IsDefaultContextMenuEnabled, and with the body editable.
            _browser = new DynamicWebBrowser { Dock = DockStyle.Fill, ReadOnly = false, IsWebBrowserContextMenuEnabled = false };
            // Page event hooks can only be attached once the page exists, so they wait for
            // Initialized.
            _browser.Initialized += BrowserInitialized;
            Controls.Add(_browser);
        }

        #region Content

        [Browsable(false)]
        public DynamicWebBrowser WebBrowser
        {
            get { return _browser; }
        }

        [Browsable(false)]
        public HtmlDocument Document
        {
            // Null until the browser has initialized, so callers must check before using the DOM.
            get { return _browser.IsInitialized ? _browser.Document : null; }
        }

        /// <summary>
        /// Setting it replaces the whole body and raises ContentChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BodyHTML
        {
            get { return _browser.BodyHTML; }
            set
            {
                _browser.BodyHTML = value;
                OnContentChanged();
            }
        }

        /// <summary>
        /// The body's text. In the code view that text is the HTML source being edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Before initialization there is no rendered page, so the text is derived by stripping
            // tags from the stored body HTML.
            get { return _browser.IsInitialized ? _browser.Text : HtmlUtilities.RemoveTagsFormat(BodyHTML ?? string.Empty); }
        }

        public int TextLength
        {
            get { return Text.Length; }
        }

        /// <summary>
        /// Switching on shows the source, as FormatHtml gives it, in place of the page; switching
        /// off makes the edited source the body again.
        /// </summary>
        [DefaultValue(false)]
        public bool HtmlCodeEditor
        {
            get { return _htmlCodeEditor; }
            set
            {
                if (_htmlCodeEditor == value)
                    return;

                // Reads the current form before the flag flips. Switching on escapes the HTML into
                // a pre block. Switching off takes the page's plain text, which in the code view
                // is the edited source, and makes it the body. For example, <b>x</b> is shown as
                // &lt;b&gt;x&lt;/b&gt;, and its text reads back as <b>x</b>.
                string html = value ? FormatHtml(BodyHTML) : Text;
                _htmlCodeEditor = value;
                BodyHTML = html;
                OnUpdateUI(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply another rendering; whatever it returns must render as
        /// the source text, or switching back won't recover the HTML.
        /// </summary>
        public virtual string FormatHtml(string html)
        {
            return "<pre>" + EscapeHTML(html) + "</pre>";
        }

        [DefaultValue(null)]
        public string Style
        {
            get { return _browser.Style; }
            set { _browser.Style = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _browser.ReadOnly; }
            set { _browser.ReadOnly = value; }
        }

        [DefaultValue(true)]
        public bool WrapText
        {
            get { return _browser.WrapText; }
            set { _browser.WrapText = value; }
        }

        /// <summary>
        /// Off, a right click in the page shows ContextMenuStrip instead of the browser's menu.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDefaultContextMenuEnabled
        {
            get { return _browser.IsWebBrowserContextMenuEnabled; }
            set { _browser.IsWebBrowserContextMenuEnabled = value; }
        }

        public override bool Focused
        {
            // Reports true when focus is anywhere inside the control, including the hosted
            // browser.
            get { return ContainsFocus; }
        }

        public static string EscapeHTML(string text)
        {
            // The ampersand is replaced first so the entities added by the later replacements are
            // not escaped again. Single quotes are left as they are, so results belong in text or
            // double-quoted attributes.
            return text == null ? null : text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        #endregion

        #region Selection

        /// <summary>
        /// The element at the caret, or the selected element such as an image.
        /// </summary>
        [Browsable(false)]
        public HtmlElement ActiveElement
        {
            get
            {
                // A text range when text or a caret is selected, a control range when an element
                // is selected whole, and null before initialization.
                dynamic range = Range;
                if (range == null)
                    return null;
                // A text range yields the element that contains it; a control range yields its
                // first selected control.
                return FindElementByDomObject(HasTextSelection ? range.parentElement() : range.item(0));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            // A whole-element selection has no text, so it reads as empty.
            get { return HasTextSelection ? (string)Range.text ?? string.Empty : string.Empty; }
            set
            {
                if (!_browser.IsInitialized)
                    return;
                // The caret ends after the new text.
                dynamic range = Range;
                // Assigning text replaces the selection's contents with plain text, not markup.
                range.text = value;
                range.select();
                OnContentChanged();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedHTML
        {
            get
            {
                if (!_browser.IsInitialized)
                    return string.Empty;
                // With a control selection, this returns the first selected element's own markup,
                // tag included.
                return HasTextSelection ? (string)Range.htmlText ?? string.Empty : (string)Range.item(0).outerHTML;
            }
            set
            {
                if (_browser.IsInitialized)
                    InsertHtml(value, true);
            }
        }

        /// <summary>
        /// Character offset of the selection in the body's text.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                if (!HasTextSelection)
                    return 0;
                // Builds a range over the whole body and moves its end to the start of the
                // selection, so its text is everything before the selection and its length is the
                // offset. With a control selection the offset reads 0.
                dynamic before = BodyRange;
                before.setEndPoint("EndToStart", Range);
                return ((string)before.text ?? string.Empty).Length;
            }
        }

        public int SelectionLength
        {
            // Zero when an element is selected whole, since SelectedText is empty then.
            get { return SelectedText.Length; }
        }

        public void Select(int start, int length)
        {
            if (!_browser.IsInitialized)
                return;
            dynamic range = BodyRange;
            // Collapses to the body's start, then moves the end to start + length before moving
            // the start; Select(5, 3) covers characters 5 to 8.
            range.collapse(true);
            range.moveEnd("character", start + length);
            range.moveStart("character", start);
            range.select();
            OnUpdateUI(this, EventArgs.Empty);
        }

        public void Select(HtmlElement element)
        {
            if (!_browser.IsInitialized)
                return;
            dynamic dom = Document.DomDocument;
            // A text range can't wrap every element; when moveToElementText throws, the element is
            // selected as a control instead.
            try
            {
                dynamic range = dom.body.createTextRange();
                range.moveToElementText(element.DomElement);
                range.select();
            }
            catch (Exception)
            {
                // Images and other controls are selected whole.
                dynamic range = dom.body.createControlRange();
                range.add(element.DomElement);
                range.select();
            }
            OnUpdateUI(this, EventArgs.Empty);
        }

        public void ExpandSelection(ExpansionType type)
        {
            if (!HasTextSelection)
                return;
            dynamic range = Range;
            // The lowercased enum name is the unit passed to expand, so Word becomes "word"; any
            // new member must match a unit the range accepts.
            range.expand(type.ToString().ToLowerInvariant());
            range.select();
        }

        /// <summary>
        /// Looks for the text from the selection on and selects it; false when it isn't found.
        /// </summary>
        public bool FindString(string text, bool caseInsensitive, bool wholeWord, bool searchUp)
        {
            if (!_browser.IsInitialized || string.IsNullOrEmpty(text))
                return false;

            // With a selection, the range collapses to the selection's start when searching up and
            // to its end when searching down, so the search begins just past it and repeated calls
            // step to the next match.
            dynamic range = HasTextSelection ? Range : BodyRange;
            range.collapse(searchUp);
            // Flag 2 asks for whole words and flag 4 for a case-sensitive match; a
            // case-insensitive whole-word search passes 2, and a case-sensitive substring search
            // passes 4.
            int flags = (wholeWord ? 2 : 0) | (caseInsensitive ? 0 : 4);
            // The sign of the count gives the direction: a negative count searches backward.
            if (!(bool)range.findText(text, searchUp ? -1000000 : 1000000, flags))
                return false;

            range.select();
            OnUpdateUI(this, EventArgs.Empty);
            return true;
        }

        public HtmlElement FindElementByDomObject(object dom)
        {
            if (!_browser.IsInitialized || dom == null)
                return null;
            // A linear scan of every element that compares the wrapped DOM object; it returns null
            // when nothing matches.
            foreach (HtmlElement element in Document.All)
                if (element.DomElement == dom)
                    return element;
            return null;
        }

        public HtmlElement GetElementById(string id)
        {
            return _browser.IsInitialized ? Document.GetElementById(id) : null;
        }

        /// <summary>
        /// The selected element and its ancestors that have a designer: images, tables, links
        /// and abbreviations.
        /// </summary>
        public HtmlObject[] GetSelectedObjects()
        {
            var objects = new List<HtmlObject>();
            // Walks from the active element up through its parents, so the innermost object comes
            // first: for an image inside a link inside a table, the array is image, link, table.
            for (HtmlElement element = ActiveElement; element != null; element = element.Parent)
            {
                // Tags without a designer add nothing, but their parents are still visited.
                switch (element.TagName.ToLowerInvariant())
                {
                    case "img":
                        objects.Add(new HtmlImage(element, this));
                        break;
                    case "table":
                        objects.Add(new HtmlTable(element, this));
                        break;
                    case "a":
                        objects.Add(new HtmlHyperlink(element, this));
                        break;
                    case "abbr":
                        objects.Add(new HtmlAbbreviation(element, this));
                        break;
                }
            }
            return objects.ToArray();
        }

        #endregion

        #region Formatting

        /// <summary>
        /// False in the code view and when read-only.
        /// </summary>
        public bool CanFormatText
        {
            // Computed only from the code-view flag and ReadOnly; the formatting members below do
            // not consult it.
            get { return !HtmlCodeEditor && !ReadOnly; }
        }

        public bool SelectionBold
        {
            // Reads the command state at the selection, and is false before initialization.
            get { return State("Bold"); }
            // Toggle runs the command only when the current state differs, so setting a value it
            // already has does nothing instead of flipping it.
            set { Toggle("Bold", value); }
        }

        public bool SelectionItalic
        {
            get { return State("Italic"); }
            set { Toggle("Italic", value); }
        }

        public bool SelectionUnderline
        {
            get { return State("Underline"); }
            set { Toggle("Underline", value); }
        }

        public bool SelectionSubscript
        {
            get { return State("Subscript"); }
            set { Toggle("Subscript", value); }
        }

        public bool SelectionSuperscript
        {
            get { return State("Superscript"); }
            set { Toggle("Superscript", value); }
        }

        public bool SelectionBullets
        {
            get { return State("InsertUnorderedList"); }
            set { Toggle("InsertUnorderedList", value); }
        }

        public bool SelectionNumbering
        {
            get { return State("InsertOrderedList"); }
            set { Toggle("InsertOrderedList", value); }
        }

        public Alignment SelectionAlignment
        {
            get
            {
                // Center and right are checked before full justification; when none of the three
                // is set, the alignment reads as Left.
                if (State("JustifyCenter"))
                    return Alignment.Center;
                if (State("JustifyRight"))
                    return Alignment.Right;
                return State("JustifyFull") ? Alignment.Justify : Alignment.Left;
            }
            // Builds the command name from the enum: Center becomes JustifyCenter, and Justify is
            // mapped to JustifyFull.
            set { Execute(value == Alignment.Justify ? "JustifyFull" : "Justify" + value); }
        }

        public string SelectionFontName
        {
            get { return CommandValue("FontName") as string; }
            set { Execute("FontName", value); }
        }

        /// <summary>
        /// Size in points of the text at the caret; setting it wraps the selection in a span of
        /// that size.
        /// </summary>
        public int SelectionFontSize
        {
            get
            {
                HtmlElement element = ActiveElement;
                if (element == null)
                    return 0;
                string size = _browser.GetComputedStyle(element, "fontSize") as string ?? string.Empty;
                float value;
                // Trailing p, t and x letters are trimmed so "px" and "pt" suffixes leave a
                // number; any other unit fails to parse and gives 0.
                if (!float.TryParse(size.TrimEnd('p', 't', 'x'), Globalization.NumberStyles.Float, Globalization.CultureInfo.InvariantCulture, out value))
                    return 0;
                // Pixels are converted at 0.75 pt each, so "16px" gives 12 and "13px" gives 9.75,
                // which rounds to 10.
                return (int)Math.Round(size.EndsWith("px") ? value * 0.75f : value);
            }
            set
            {
                // Wraps the current selection's HTML in one span, so the size applies to the
                // selection as a whole; an empty selection inserts an empty span.
                if (_browser.IsInitialized)
                    InsertHtml(string.Format("<span style=\"font-size:{0}pt\">{1}</span>", value, SelectedHTML), true);
            }
        }

        /// <summary>
        /// The HTML font size, from 1 to 7.
        /// </summary>
        public int SelectionHtmlFontSize
        {
            get
            {
                object size = CommandValue("FontSize");
                // Null before initialization, or DBNull, reads as 3.
                return size == null || size is DBNull ? 3 : Convert.ToInt32(size);
            }
            // Clamped to 1–7, so 0 becomes 1 and 9 becomes 7.
            set { Execute("FontSize", Math.Max(1, Math.Min(7, value))); }
        }

        public Color SelectionForeColor
        {
            // ToHtml gives a color name where one exists, otherwise #RRGGBB, as the command's
            // value.
            set { Execute("ForeColor", ColorTranslator.ToHtml(value)); }
        }

        public Color SelectionBackColor
        {
            set { Execute("BackColor", ColorTranslator.ToHtml(value)); }
        }

        public ParagraphStyle SelectionParagraphStyle
        {
            get
            {
                // The nearest enclosing p or heading decides; an element outside all of them reads
                // as Normal.
                for (HtmlElement element = ActiveElement; element != null; element = element.Parent)
                {
                    int index = Array.IndexOf(ParagraphTags, element.TagName.ToLowerInvariant());
                    if (index >= 0)
                        return (ParagraphStyle)index;
                }
                return ParagraphStyle.Normal;
            }
            // FormatBlock takes the tag in angle brackets, such as <h2> for Level2Title.
            set { Execute("FormatBlock", "<" + ParagraphTags[(int)value] + ">"); }
        }

        public void ClearSelectionFormatting()
        {
            Execute("RemoveFormat");
        }

        public void Indent()
        {
            Execute("Indent");
        }

        public void Outdent()
        {
            Execute("Outdent");
        }

        #endregion

        #region Editing

        public bool CanUndo
        {
            get { return _browser.IsInitialized && new UndoManager(this).CanUndo; }
        }

        public bool CanRedo
        {
            get { return _browser.IsInitialized && new UndoManager(this).CanRedo; }
        }

        public bool CanCut
        {
            get { return CommandEnabled("Cut"); }
        }

        public bool CanCopy
        {
            get { return CommandEnabled("Copy"); }
        }

        public bool CanPaste
        {
            get { return CommandEnabled("Paste"); }
        }

        public bool CanDelete
        {
            get { return CommandEnabled("Delete"); }
        }

        public void Undo()
        {
            if (_browser.IsInitialized)
            {
                new UndoManager(this).Undo();
                // Undo changes the body without going through the page's key handlers, so both
                // events are raised here.
                OnContentChanged();
                OnUpdateUI(this, EventArgs.Empty);
            }
        }

        public void Redo()
        {
            if (_browser.IsInitialized)
            {
                new UndoManager(this).Redo();
                OnContentChanged();
                OnUpdateUI(this, EventArgs.Empty);
            }
        }

        public void Cut()
        {
            Execute("Cut");
        }

        public virtual void Copy()
        {
            // Copy and SelectAll pass changesContent as false, so they raise UpdateUI but not
            // ContentChanged.
            Execute("Copy", null, false);
        }

        public virtual void Paste()
        {
            Execute("Paste");
        }

        public void SelectAll()
        {
            Execute("SelectAll", null, false);
        }

        public void DeleteSelection()
        {
            Execute("Delete");
        }

        #endregion

        #region Inserting

        /// <summary>
        /// Inserts at the caret, or in place of the selection. Until the browser has initialized
        /// there is no caret, and the HTML goes at the end of the body.
        /// </summary>
        public void InsertHtml(string html, bool replaceSelection)
        {
            if (!_browser.IsInitialized)
            {
                // Appending through BodyHTML also raises ContentChanged; replaceSelection has no
                // effect on this path.
                BodyHTML += html;
                return;
            }

            dynamic dom = Document.DomDocument;
            // With an element selected whole, replacing deletes it first; otherwise the selection
            // is cleared so the inserted HTML doesn't overwrite the element.
            if (!HasTextSelection)
            {
                if (replaceSelection)
                    Document.ExecCommand("Delete", false, null);
                else
                    dom.selection.empty();
            }
            // The range is taken after the delete or empty above, so it is a text range that
            // pasteHTML can write into. Without replacement it is collapsed to its end, so the
            // HTML goes after the selection.
            dynamic range = dom.selection.createRange();
            if (!replaceSelection)
                range.collapse(false);
            range.pasteHTML(html);
            OnContentChanged();
            OnUpdateUI(this, EventArgs.Empty);
        }

        public void InsertText(string text, bool replaceSelection)
        {
            InsertHtml(EscapeHTML(text), replaceSelection);
        }

        public void InsertImage(string path, bool replaceSelection)
        {
            InsertImage(path, string.Empty, null, replaceSelection);
        }

        /// <summary>
        /// A local file is linked by its file URL; anything else is taken as a web address.
        /// </summary>
        public void InsertImage(string pathOrUrl, string altText, string id = null, bool replaceSelection = false)
        {
            string src = File.Exists(pathOrUrl) ? new Uri(Path.GetFullPath(pathOrUrl)).AbsoluteUri : pathOrUrl;
            InsertHtml(string.Format("<img src=\"{0}\" alt=\"{1}\"{2} />", EscapeHTML(src), EscapeHTML(altText),
                id == null ? string.Empty : " id=\"" + EscapeHTML(id) + "\""), replaceSelection);
        }

        /// <summary>
        /// A table of size.Width columns and size.Height rows; the first row holds headings when
        /// asked.
        /// </summary>
        public void InsertTable(Size size, string caption, bool headerRow, Color borderColor, bool replaceSelection)
        {
            // The same border goes on the table and on each cell, with collapsed borders so
            // adjacent cell edges merge into one line.
            string border = "border:1px solid " + ColorTranslator.ToHtml(borderColor);
            var html = new StringBuilder("<table style=\"border-collapse:collapse;" + border + "\">");
            if (!string.IsNullOrEmpty(caption))
                html.Append("<caption>" + EscapeHTML(caption) + "</caption>");
            // A Size of 3 by 2 gives two rows of three cells, each holding a non-breaking space;
            // zero in either dimension leaves the table without cells.
            for (int row = 0; row < size.Height; row++)
            {
                string cell = row == 0 && headerRow ? "th" : "td";
                html.Append("<tr>");
                for (int column = 0; column < size.Width; column++)
                    html.AppendFormat("<{0} style=\"{1}\">&nbsp;</{0}>", cell, border);
                html.Append("</tr>");
            }
            InsertHtml(html.Append("</table>").ToString(), replaceSelection);
        }

        public void InsertHorizontalRule(bool replaceSelection)
        {
            InsertHtml("<hr />", replaceSelection);
        }

        public void InsertAbbreviation(string text, string title, bool replaceSelection)
        {
            InsertHtml(string.Format("<abbr title=\"{0}\">{1}</abbr>", EscapeHTML(title), EscapeHTML(text)), replaceSelection);
        }

        public void InsertQuote(string text, bool replaceSelection)
        {
            InsertHtml("<blockquote>" + EscapeHTML(text) + "</blockquote>", replaceSelection);
        }

        /// <summary>
        /// Makes a link of the selection, asking for its address in the browser's own dialog.
        /// </summary>
        public void InsertHyperlink()
        {
            if (!_browser.IsInitialized)
                return;
            // ContentChanged is raised after the dialog returns; UpdateUI is not raised here.
            Document.ExecCommand("CreateLink", true, null);
            OnContentChanged();
        }

        #endregion

        #region Printing

        public virtual void Print()
        {
            _browser.Print();
        }

        public virtual void ShowPrintDialog()
        {
            _browser.ShowPrintDialog();
        }

        public virtual void ShowPrintPreviewDialog()
        {
            _browser.ShowPrintPreviewDialog();
        }

        public virtual void ShowPageSetupDialog()
        {
            _browser.ShowPageSetupDialog();
        }

        #endregion

        /// <summary>
        /// Raised by setters and edit commands; selection moves raise only UpdateUI.
        /// </summary>
        protected void OnContentChanged()
        {
            if (ContentChanged != null)
                ContentChanged(this, EventArgs.Empty);
        }

        protected void OnUpdateUI(object sender, EventArgs e)
        {
            if (UpdateUI != null)
                UpdateUI(sender, e);
        }

        /// <summary>
        /// Once the page is there, its keys and clicks reach the editor: typing changes the content,
        /// Ctrl+C, Ctrl+V and Shift+Ins go through Copy and Paste, and a right click opens
        /// ContextMenuStrip.
        /// </summary>
        private void BrowserInitialized(object sender, EventArgs e)
        {
            Document.Body.KeyDown += (s, args) =>
            {
                // Ctrl+V and Shift+Insert count as paste, and Ctrl+C and Ctrl+Insert as copy. Both
                // go through the virtual Paste and Copy, so overrides also see keyboard clipboard
                // use.
                bool paste = (args.CtrlKeyPressed && args.KeyPressedCode == (int)Keys.V) || (args.ShiftKeyPressed && args.KeyPressedCode == (int)Keys.Insert);
                bool copy = args.CtrlKeyPressed && (args.KeyPressedCode == (int)Keys.C || args.KeyPressedCode == (int)Keys.Insert);
                if (paste)
                    Paste();
                else if (copy)
                    Copy();
                // Setting ReturnValue to false cancels the browser's own handling of these keys,
                // so each clipboard action runs once; other keys pass through.
                args.ReturnValue = !paste && !copy;
            };
            Document.Body.KeyUp += (s, args) =>
            {
                // Every key release counts as a content change, including keys that only move the
                // caret.
                OnContentChanged();
                OnUpdateUI(this, EventArgs.Empty);
            };
            Document.MouseUp += (s, args) => OnUpdateUI(this, EventArgs.Empty);
            Document.ContextMenuShowing += (s, args) =>
            {
                // When the browser's menu is enabled, or no strip is assigned, the browser's menu
                // shows as usual.
                if (IsDefaultContextMenuEnabled || ContextMenuStrip == null)
                    return;
                args.ReturnValue = false;
                // Cursor.Position is in screen coordinates, so it is converted to this control's
                // client coordinates before the menu is shown.
                ContextMenuStrip.Show(this, PointToClient(Cursor.Position));
            };
        }

        private dynamic Range
        {
            // Created afresh from the live selection on each read; callers that act on one range
            // twice keep it in a local, as the setter of SelectedText does.
            get { return _browser.IsInitialized ? ((dynamic)Document.DomDocument).selection.createRange() : null; }
        }

        private dynamic BodyRange
        {
            // Spans the whole body. It has no initialization check, so callers must check
            // IsInitialized first, as SelectionStart, Select and FindString do.
            get { return ((dynamic)Document.DomDocument).body.createTextRange(); }
        }

        /// <summary>
        /// False before the page has loaded, and while an element such as an image is selected
        /// whole.
        /// </summary>
        private bool HasTextSelection
        {
            // The selection type is "Control" for a whole-element selection; any other type,
            // including a bare caret, counts as text.
            get { return _browser.IsInitialized && (string)((dynamic)Document.DomDocument).selection.type != "Control"; }
        }

        private bool State(string command)
        {
            return _browser.IsInitialized && (bool)((dynamic)Document.DomDocument).queryCommandState(command);
        }

        private bool CommandEnabled(string command)
        {
            return _browser.IsInitialized && (bool)((dynamic)Document.DomDocument).queryCommandEnabled(command);
        }

        private object CommandValue(string command)
        {
            return _browser.IsInitialized ? ((dynamic)Document.DomDocument).queryCommandValue(command) : null;
        }

        private void Toggle(string command, bool value)
        {
            // Commands such as Bold flip the state, so running one only on a mismatch turns a
            // toggle into a set.
            if (State(command) != value)
                Execute(command);
        }

        private void Execute(string command, object value = null, bool changesContent = true)
        {
            if (!_browser.IsInitialized)
                return;
            // The false argument runs the command without showing any user interface of its own.
            Document.ExecCommand(command, false, value);
            // UpdateUI is raised even when the command leaves content alone, so
            // selection-dependent state can refresh after Copy or SelectAll.
            if (changesContent)
                OnContentChanged();
            OnUpdateUI(this, EventArgs.Empty);
        }
    }
}
