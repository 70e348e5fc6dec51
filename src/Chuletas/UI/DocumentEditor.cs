/*
 * Keeps an HTML editor in sync with a multi-section Document. ContentChanged writes the editor's
 * body, or its raw source in code view, back into the current section, and EditingSection or
 * UpdateText loads a section into the body. Paste and drag-drop both go through ProcessDataObject,
 * which turns file lists, bitmaps, HTML, RTF or plain text into inserted images or cleaned HTML,
 * and DoingOperation reports around that work. Live preview and spell-check toggling rewrite the
 * body and then discard the matching undo steps. Printing goes through a lazily created
 * PrintManager when ApplyStylesOnPrinting is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;
using System.Html;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.UI {
    class DocumentEditor: HtmlEditor {
        /// <summary>
        /// Index into _doc.Sections of the section shown in the editor; ContentChangedHandler and
        /// UpdateText both index with it, so it must stay inside the section list.
        /// </summary>
        private int _currentSection;
        private Document _doc;
        private EventHandler<EventArgs<string>> _loadExternalFile;
        private EventHandler _sectionChanged, _printed;
        private OperationEventHandler _doingOperation;
        private PrintManager _printManager;

        /// <summary>
        /// State captured by the first StartLivePreview call; a non-null value is what marks a live
        /// preview as active.
        /// </summary>
        private object _beforePreview;
        /// <summary>
        /// Number of StartLivePreview calls since the preview began, used by EndLivePreview to size
        /// the undo discard.
        /// </summary>
        private int _previewOperations;
        private Action<object> _restoreState;

        private bool _spellChecker;

        /// <summary>
        /// The events are backed by private delegate fields, so the code that raises them checks
        /// each field for null before invoking it.
        /// </summary>
        public event EventHandler<EventArgs<string>> LoadExternalFile {
            add { _loadExternalFile += value; }
            remove { _loadExternalFile -= value; }
        }

        public event EventHandler SectionChanged {
            add { _sectionChanged += value; }
            remove { _sectionChanged -= value; }
        }

        public event EventHandler Printed {
            add { _printed += value; }
            remove { _printed -= value; }
        }

        public event OperationEventHandler DoingOperation {
            add { _doingOperation += value; }
            remove { _doingOperation -= value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Document Document {
            get { return _doc; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int EditingSection {
            get { return _currentSection; }
            // Only values past the end are clamped: with 3 sections, setting 5 stores 2.
            // SectionChanged is raised before the body is reloaded from the stored section.
            set {
                _currentSection = value;
                // Evitar posiciones no existentes
                if(_doc != null && _currentSection >= _doc.Sections.Count) {
                    _currentSection = _doc.Sections.Count - 1;
                }
                if(_sectionChanged != null) {
                    _sectionChanged(this, EventArgs.Empty);
                }
                if(_doc != null) {
                    UpdateText();
                }
            }
        }

        [DefaultValue(false)]
        public bool SpellChecker {
            get {
                return _spellChecker;
            }
            // Acts only on a real change. When enabling fails because no dictionary loads, the
            // flag falls back to false and the body is left untouched, so _spellChecker no longer
            // equals value and no undo step is discarded below.
            set {
                if(_spellChecker != value) {
                    _spellChecker = value;
                    HtmlSpellChecker textChecker = new HtmlSpellChecker();
                    if(_spellChecker) {
                        Chuletas.SpellChecker spelling = Chuletas.SpellChecker.LoadDefault(_doc);
                        if(spelling == null) {
                            _spellChecker = false;
                            this.ShowErrorMessage(ml.ml_string(484, "No se ha podido cargar ningún corrector ortográfico"));
                        } else {
                            BodyHTML = textChecker.CheckSpell(BodyHTML, spelling);
                        }
                    } else {
                        BodyHTML = textChecker.RemoveSpellMarks(BodyHTML);
                    }
                    // Adding or removing marks rewrites BodyHTML; discarding that one undo step
                    // keeps the user from undoing into marked or unmarked markup. There is no
                    // history before the page has loaded, and no step when no dictionary loaded.
                    if(WebBrowser.IsInitialized && _spellChecker == value) {
                        UndoManager history = new UndoManager(this);
                        history.DiscardUndo(1);
                    }
                    OnUpdateUI(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Printing with styles is the default, and the document is loaded last, once the change
        /// handler and context menu are in place.
        /// </summary>
        public DocumentEditor(Document doc) {
            this.ContentChanged += this.ContentChangedHandler;
            this.ApplyStylesOnPrinting = true;
            this.ContextMenuStrip = new DocumentEditorContextMenu(this);

            LoadDocument(doc);
        }

        protected void ShowErrorMessage(string message) {
            ShowErrorMessage(ml.ml_string(483, "Error"), message);
        }

        protected void ShowErrorMessage(string caption, string message) {
            KryptonMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Rewrites every section in place, replacing embedded base64 images with files in the
        /// temporary folder. Requires at least one section, because section 0 is shown first. The
        /// document is then marked as saved, so these load-time rewrites don't count as user edits.
        /// In the constructor _printManager is still null; a later load updates an existing print
        /// manager.
        /// </summary>
        private void LoadDocument(Document doc) {
            _doc = doc;
            for(int x = 0; x < doc.Sections.Count; x++) {
                doc.Sections[x] = HtmlImages.DecodeBase64Images(doc.Sections[x], TempFolder.TempPath);
            }
            _currentSection = 0;
            BodyHTML = doc.Sections[0];
            doc.IsSaved = true;

            if(_printManager != null) {
                _printManager.Document = doc;
            }
        }

        /// <summary>
        /// Replaces whatever the editor shows with the stored text of the current section.
        /// </summary>
        public void UpdateText() {
            BodyHTML = _doc.Sections[_currentSection];
        }

        /// <summary>
        /// Saves the image to a fresh temporary path whose extension matches the format, then
        /// inserts it by path. The caller keeps ownership of the Image; ProcessDataObject disposes
        /// its own copy.
        /// </summary>
        public void InsertImage(Image image, ImageFormat format, string altText, bool replaceSelection = false) {
            string path = TempFolder.GetEmptyPath("Img", format.GetExtension());
            image.Save(path, format);
            InsertImage(path, altText, null, replaceSelection);
        }

        private void ContentChangedHandler(object sender, EventArgs e) {
            // In HTML code view Text holds the edited source; otherwise the rendered body is
            // stored.
            _doc.Sections[_currentSection] = HtmlCodeEditor ? Text : BodyHTML;
        }

        /// <summary>
        /// Null or empty input is returned unchanged; otherwise the formatted markup is wrapped in
        /// pre so its line breaks and indentation show as typed.
        /// </summary>
        public override string FormatHtml(string html) {
            if(String.IsNullOrEmpty(html)) { return html; }

            HtmlFormatter formatter = new HtmlFormatter();
            return "<pre>" + formatter.ProcessHtml(html) + "</pre>";
        }

        private void OnDoingOperation(Operation operation) {
            if(_doingOperation != null) {
                _doingOperation(this, new EventArgs<Operation>(operation));
            }
        }

        /// <summary>
        /// Turning SpellChecker off also strips the spell marks from the body.
        /// </summary>
        public void DisableModifiers() {
            this.HtmlCodeEditor = false;
            this.SpellChecker = false;
        }

        public bool IsInLivePreview {
            get { return _beforePreview != null; }
        }

        /// <summary>
        /// Nested previews keep only the first state and restorer, but each call is counted: three
        /// calls store the state from the first call and a count of 3.
        /// </summary>
        public void StartLivePreview(object state, Action<object> restorer) {
            if(_beforePreview == null) {
                _beforePreview = state;
                _restoreState = restorer;
            }
            ++_previewOperations;
        }

        /// <summary>
        /// Always restores the captured state. With undo set, it discards one undo step per preview
        /// call plus one more: 3 preview calls discard 4. With undo false the history is left
        /// alone. The fields are reset afterwards, so the next StartLivePreview captures fresh
        /// state.
        /// </summary>
        public void EndLivePreview(bool undo = true) {
            if(IsInLivePreview) {
                _restoreState(_beforePreview);
                if(undo) {
                    // Evitar que se pueda deshacer la vista previa del cambio
                    if(WebBrowser.IsInitialized) {
                        UndoManager history = new UndoManager(this);
                        history.DiscardUndo(1 + _previewOperations);
                    }
                    OnUpdateUI(this, EventArgs.Empty);
                }
                _beforePreview = null;
                _restoreState = null;
                _previewOperations = 0;
            }
        }

        public bool ApplyStylesOnPrinting {
            get;
            set;
        }

        /// <summary>
        /// Each print entry point uses the base editor when styles are off and the shared
        /// PrintManager otherwise; Printed is raised once the call returns, whichever route was
        /// taken.
        /// </summary>
        public override void ShowPrintDialog() {
            if(!ApplyStylesOnPrinting) {
                base.ShowPrintDialog();
            } else {
                InitializePrint();
                _printManager.ShowPrintDialog();
            }
            OnPrint();
        }

        public override void Print() {
            if(!ApplyStylesOnPrinting) {
                base.Print();
            } else {
                InitializePrint();
                _printManager.Print();
            }
            OnPrint();
        }

        public override void ShowPrintPreviewDialog() {
            if(!ApplyStylesOnPrinting) {
                base.ShowPrintPreviewDialog();
            } else {
                InitializePrint();
                _printManager.ShowPrintPreviewDialog();
            }
            OnPrint();
        }

        /// <summary>
        /// Unlike the other print entry points, page setup does not raise Printed.
        /// </summary>
        public override void ShowPageSetupDialog() {
            if(!ApplyStylesOnPrinting) {
                base.ShowPageSetupDialog();
            } else {
                InitializePrint();
                _printManager.ShowPageSetupDialog();
            }
        }

        private void InitializePrint() {
            // Created once and reused; LoadDocument keeps its Document current after that.
            if(_printManager == null) {
                _printManager = new PrintManager {
                    Document = _doc
                };
                // Se necesita, si no no aparece el doc en la primera impresión
                Application.DoEvents();
            }
        }

        private void OnPrint() {
            if(_printed != null) {
                _printed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// In code view the selected source is copied with its images re-encoded as base64 text, so
        /// the clipboard text carries the pictures. If that throws for any reason, it falls back to
        /// the base copy.
        /// </summary>
        public override void Copy() {
            if(HtmlCodeEditor) {
                try {
                    Clipboard.SetText(HtmlImages.EncodeBase64Images(SelectedText, false));
                } catch {
                    // Copiar texto puro
                    base.Copy();
                }
            } else {
                base.Copy();
            }
        }

        public override void Paste() {
            Paste(PasteMode.Normal);
        }

        /// <summary>
        /// Brackets the work with Pasting and None. If reading the clipboard throws, an error is
        /// shown and nothing is pasted, since null is not a DataObject. Other IDataObject
        /// implementations are ignored as well. Pasting replaces the selection; DoDragDrop does
        /// not.
        /// </summary>
        public void Paste(PasteMode mode) {
            OnDoingOperation(Operation.Pasting);
            IDataObject clipboard = null;
            try {
                clipboard = Clipboard.GetDataObject();
            } catch(Exception ex) {
                ShowErrorMessage(String.Format(ml.ml_string(485, "Se ha producido un error al trabajar con el portapapeles:\r\n{0}"), ex.Message));
            }
            if(clipboard is DataObject) {
                ProcessDataObject(clipboard as DataObject, mode, true);
            }
            OnDoingOperation(Operation.None);
        }

        public void DoDragDrop(DataObject dataObject) {
            OnDoingOperation(Operation.ProcessingDragDrop);
            ProcessDataObject(dataObject, PasteMode.Normal, false);
            OnDoingOperation(Operation.None);
        }

        /// <summary>
        /// Checks the formats in a fixed priority: file list, then bitmap, then text. In a file
        /// list, image extensions are matched case-insensitively and inserted, and any other file
        /// raises LoadExternalFile. Dropping "a.PNG" and "notes.txt" inserts the first and raises
        /// the event for the second.
        /// </summary>
        private void ProcessDataObject(DataObject dataObject, PasteMode mode, bool replaceSelection = false) {
            if(dataObject.ContainsFileDropList()) {
                foreach(string path in dataObject.GetFileDropList()) {
                    switch(Path.GetExtension(path).ToLower()) {
                        case ".gif":
                        case ".jpg":
                        case ".jpeg":
                        case ".bmp":
                        case ".png":
                            InsertImage(path, replaceSelection);
                            break;
                        default:
                            if(_loadExternalFile != null) {
                                _loadExternalFile(this, new EventArgs<string>(path));
                            }
                            break;
                    }
                }
            } else if(dataObject.ContainsImage()) {
                try {
                    // The bitmap is saved as PNG to a temporary file and disposed once it has been
                    // inserted.
                    using(Image image = dataObject.GetImage()) {
                        InsertImage(image, ImageFormat.Png, ml.ml_string(129, "Imagen"), replaceSelection);
                    }
                } catch(Exception er) {
                    ShowErrorMessage(String.Format(ml.ml_string(487, "Se ha producido un error al insertar la imagen:\r\n{0}"), er.Message));
                }
            } else {
                try {
                    ProcessDragText(dataObject, replaceSelection, mode);
                } catch(Exception er) {
                    ShowErrorMessage(String.Format(ml.ml_string(486, "Se ha producido un error al pegar el texto:\r\n{0}"), er.Message));
                }
            }
        }

        private void ProcessDragText(DataObject dataObject, bool replaceSelection, PasteMode mode) {
            string html = null;
            // AsText skips both HTML and RTF and goes straight to plain text.
            if(mode != PasteMode.AsText) {
                if(dataObject.GetDataPresent("HTML Format")) {
                    html = dataObject.GetData("HTML Format") as string;
                    // An empty HTML payload ends the paste here, without falling back to RTF or
                    // plain text.
                    if(String.IsNullOrEmpty(html)) { return; }
                    // Quedarse con el contenido de las etiquetas html y body
                    Regex regHtmlBody = new Regex(@"<(html|body).*?>(.*?)</\1>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                    Match match;
                    // Repeatedly keeps the inner content of the outermost html or body element
                    // until neither matches: "<html><body><b>x</b></body></html>" becomes
                    // "<body><b>x</b></body>", then "<b>x</b>".
                    while((match = regHtmlBody.Match(html)).Success) {
                        html = match.Groups[2].Value;
                    }
                    // Turns the string into bytes with the system default code page and reads
                    // those bytes back as UTF-8.
                    html = Encoding.UTF8.GetString(Encoding.Default.GetBytes(html.Trim()));
                }
                // RTF is used only when no HTML was found, and is converted with any pictures
                // written to the temporary folder.
                if(html == null && dataObject.GetDataPresent("Rich Text Format")) {
                    string text = dataObject.GetData("Rich Text Format") as string;
                    if(!String.IsNullOrEmpty(text)) {
                        html = HtmlUtilities.Rtf2Html(text, TempFolder.TempPath);
                    }
                }
            }
            // The markup is parsed, cleaned (dropping font sizes for IgnoreFontSizes), and its
            // base64 images are turned into temporary files. It is then serialized and passed
            // through CleanXSS before insertion.
            if(!String.IsNullOrEmpty(html)) {
                HtmlAgilityPack.HtmlDocument hDoc = new HtmlAgilityPack.HtmlDocument();
                hDoc.LoadHtml(html);
                HtmlCleaner cleaner = new HtmlCleaner {
                    DisableFontSizes = (mode == PasteMode.IgnoreFontSizes),
                    ImagePath = TempFolder.TempPath
                };
                cleaner.Clean(hDoc);
                HtmlImages.DecodeBase64Images(hDoc, TempFolder.TempPath);
                using(StringWriter sw = new StringWriter()) {
                    hDoc.Save(sw);
                    html = sw.ToString();
                }
                // A document without a title takes the text of the first h1 in the pasted content,
                // with entities decoded.
                if(String.IsNullOrEmpty(_doc.Title)) {
                    HtmlNode firstTitle = hDoc.DocumentNode.SelectSingleNode("//h1");
                    if(firstTitle != null) {
                        _doc.Title = HtmlEntity.DeEntitize(firstTitle.InnerText);
                    }
                }
                InsertHtml(HtmlUtilities.CleanXSS(html), replaceSelection);
            } else if(dataObject.ContainsText()) {
                string text = dataObject.GetText();
                // The text is escaped and line breaks become br tags.
                InsertHtml(EscapeHTML(text).Replace("\n", "<br />"), replaceSelection);
            }
        }
    }
}
