/*
 * Main window code that wires the ribbon's drop-down menus to the open document, switches layouts,
 * opens, saves, checks and publishes documents, runs background work and docks side panels.
 * Hovering a zoom, spacing or style entry hands the editor the document's current value with a
 * callback that puts it back, then applies the hovered value; a click ends the preview and sets
 * the value for good. Saving runs SaveDocument, then SaveAs when a place is needed, then Save, and
 * each step returns false on cancel or failure so closing stops. The methods share _document,
 * _editor, _documentWorkspace and the docking manager. InitializeEditor has to build the menus
 * before it sets CurrentLayout, because the layout setter ticks an entry in the layout menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Html;
using System.IO;
using System.Windows.Forms;
using Chuletas.Update;
using Chuletas.Web;
using ComponentFactory.Krypton.Docking;
using MultiLang;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using Task = System.Threading.Tasks.Task;

namespace Chuletas.UI
{
    partial class Main : KryptonForm
    {
        /// <summary>
        /// Only a value different from the current one starts a preview, so hovering the same entry
        /// twice changes nothing. Example: spacing 1.5, hover 2; the editor gets 1.5 and a setter
        /// that puts it back, and the document shows 2. A null value counts as different from 1.5
        /// too.
        /// </summary>
        private void SpacingLivePreview(ToolStripMenuItem sender, float? value)
        {
            if (_document.Spacing != value)
            {
                // The stored state comes back untyped, so the restore callback casts it to the
                // property's type.
                _editor.StartLivePreview(_document.Spacing, initialState => _document.Spacing = (float?)initialState);
                _document.Spacing = value;
            }
        }

        /// <summary>
        /// Same pattern as spacing: a preview starts only when the hovered style differs from the
        /// current one.
        /// </summary>
        private void StyleLivePreview(ToolStripMenuItem sender, Style value)
        {
            if (_document.Style != value)
            {
                _editor.StartLivePreview(_document.Style, initialState => _document.Style = (Style)initialState);
                _document.Style = value;
            }
        }

        /// <summary>
        /// Hooked to the Closed event of the zoom, spacing and style drop-downs.
        /// </summary>
        private void EndPreview(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _editor.EndLivePreview(true);
        }

        /// <summary>
        /// Ends the preview from a 5 ms timer, so the call runs after the current event has been
        /// handled. The tick disables the timer first, so the end runs once.
        /// </summary>
        private void EndFontPreview(object sender, EventArgs e)
        {
            var timer = new Timer { Interval = 5 };
            timer.Tick += (a, b) =>
            {
                timer.Enabled = false;
                _editor.EndLivePreview(true);
            };
            timer.Enabled = true;
        }

        /// <summary>
        /// Queue for automatic uploads and for documents still pending at start; its events write
        /// to the status bar. Interactive uploads use a queue of their own.
        /// </summary>
        private readonly UploadQueue _uploadQueue = new UploadQueue();

        private Layout CurrentLayout
        {
            get { return _currentLayout; }
            set
            {
                // The layout decides which ribbon, cheat-sheet tools and panels show; the choice is
                // kept for the next start.
                _currentLayout = value;
                kryptonRibbon.MinimizedMode = !value.ShowRibbon;
                groupPrinting.Visible = groupSize.Visible = value.ShowCheatSheetTools;
                _documentWorkspace.ShowSectionNavigator = value.ShowCheatSheetTools;
                // Both panels come out first because ShowDockControl does nothing when the page
                // already exists, so a panel that was already docked would stay where the old
                // layout put it.
                HideDockControl(DockControls.Preview);
                HideDockControl(DockControls.Keyword);
                // A change of the toggle shows the preview itself; showing it again does nothing.
                bShowPreview.Checked = value.PreviewControl != DockPosition.Hidden;
                if (bShowPreview.Checked)
                    ShowDockControl(DockControls.Preview, value.PreviewControl);
                ShowDockControl(DockControls.Keyword, value.KeywordControl);
                UIHelpers.SelectMenuItem(bLayout.KryptonContextMenu, value);
                // Stored as the layout type's number; InitializeEditor reads it back through
                // GetByType.
                Properties.Settings.Default.LastLayout = (int)value.Type;
            }
        }

        /// <summary>
        /// What the designer leaves out: the docking, the palette, the drop-down menus and the lists
        /// of the ribbon's combo boxes, then the stored layout.
        /// </summary>
        private void InitializeEditor()
        {
            // The client panel and this form are registered with the docking manager before any
            // page is added by ShowDockControl.
            kryptonDockingManager.ManageControl(kryptonClientPanel);
            kryptonDockingManager.ManageFloatingWindow(this);
            kryptonManager.GlobalPaletteMode = Properties.Settings.Default.UserTheme;

            bLanguage.KryptonContextMenu = UIHelpers.CreateKryptonMenu(LanguageManager.Available, ChangeLanguage, LanguageManager.GetByValue(Properties.Settings.Default.ProgramLanguage));
            bWindowColors.KryptonContextMenu = UIHelpers.CreateKryptonMenu((PaletteModeManager[])Enum.GetValues(typeof(PaletteModeManager)), ChangePalette, Properties.Settings.Default.UserTheme);
            // No entry is ticked here; setting CurrentLayout at the end of this method ticks the
            // stored layout.
            bLayout.KryptonContextMenu = UIHelpers.CreateKryptonMenu(Chuletas.UI.Layout.Available, (item, layout) => CurrentLayout = layout);

            // Hovering an entry previews it; closing the menu without a click restores the document.
            bZoom.ContextMenuStrip = UIHelpers.CreateMenu(Constants.ZoomValues, (item, value) => item.MouseEnter += (a, b) => ZoomLivePreview(item, value),
                (item, value) => { _editor.EndLivePreview(false); _document.Zoom = value; });
            bSpacing.ContextMenuStrip = UIHelpers.CreateMenu(Constants.SpacingValues, (item, value) => item.MouseEnter += (a, b) => SpacingLivePreview(item, value),
                (item, value) => { _editor.EndLivePreview(false); _document.Spacing = value; }, null, ml.ml_string(601, "Desactivado"));
            bDocStyle.ContextMenuStrip = UIHelpers.CreateMenu(Style.Available, (item, value) => item.MouseEnter += (a, b) => StyleLivePreview(item, value),
                (item, value) => { _editor.EndLivePreview(false); _document.Style = value; });
            // All three drop-downs end their preview through EndPreview when they close.
            foreach (var menu in new[] { bZoom.ContextMenuStrip, bSpacing.ContextMenuStrip, bDocStyle.ContextMenuStrip })
                menu.Closed += EndPreview;

            // The template entries are followed by a separator and the open and editor commands,
            // added by WithActions.
            bDocTemplate.KryptonContextMenu = WithActions(UIHelpers.CreateKryptonMenu(Template.Available, (item, value) => _document.Template = value, null, null, ml.ml_string(599, "Ninguna")),
                new KryptonContextMenuItem(ml.ml_string(1600, "Abrir plantilla..."), null, OpenTemplate),
                new KryptonContextMenuItem(ml.ml_string(1601, "Editor de plantillas..."), null, ShowTemplateEditor));

            LoadDocumentSizeMenu();
            docSizeUnit.Items.AddRange(SizeUnit.AvailableAbsoluteUnits);
            // One entry for each count from 1 to 10 sections per page.
            menuDocumentSectionsPrintSettings.Items.Add(UIHelpers.CreateKryptonMenuItems(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, (item, value) => _document.SectionsByPage = value));
            foreach (int size in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 })
                fontSize.Items.Add(size);
            docSubject.Items.AddRange(WebSubject.Available);
            docCourse.Items.AddRange(WebCourse.Available);
            docLanguage.Items.AddRange(WebLanguage.Available);

            // The status bar shows the upload only while the window has its handle: a save made while
            // closing ends its upload after the window is gone.
            _uploadQueue.UploadProgressChanged += (sender, e) => { if (mainStatusStrip.IsHandleCreated) mainStatusStrip.SafeControlInvoke(s => s.UpdateStatusText(string.Format(ml.ml_string(1602, "Publicando {0}..."), e.UserState.Title), e.ProgressPercentage)); };
            _uploadQueue.UploadCompleted += (sender, e) => { if (mainStatusStrip.IsHandleCreated) mainStatusStrip.SafeControlInvoke(s => s.UpdateStatusText(e.Error == null ? ml.ml_string(1603, "Documento publicado") : ml.ml_string(1604, "No se ha podido publicar el documento"), e.DocumentUrl)); };

            // A stored number that matches no layout makes GetByType return null, and Chuletas6 is
            // used instead. This runs last because the setter needs the layout menu and the
            // docking manager set up above.
            CurrentLayout = Chuletas.UI.Layout.GetByType(Properties.Settings.Default.LastLayout) ?? Chuletas.UI.Layout.GetByType(LayoutType.Chuletas6);
        }

        private void LoadDocumentSizeMenu()
        {
            // Reads DocumentSize.Available when called, so calling it again rebuilds the menu with
            // the current sizes before the save and delete commands.
            bSize.KryptonContextMenu = WithActions(UIHelpers.CreateKryptonMenu(DocumentSize.Available, (item, value) => _document.ApplySize(value)),
                new KryptonContextMenuItem(ml.ml_string(1605, "Guardar el tamaño actual..."), null, SaveCurrentDocumentSize),
                new KryptonContextMenuItem(ml.ml_string(999, "Borrar tamaño personalizado"), null, DeleteCustomDocumentSize));
        }

        /// <summary>
        /// The menu's values, then a separator and the given commands in the values' own group:
        /// SelectMenuItem stops at the separator, so the commands are never ticked.
        /// </summary>
        private static KryptonContextMenu WithActions(KryptonContextMenu menu, params KryptonContextMenuItem[] actions)
        {
            // Takes the menu's last entry as its item group; a menu whose last entry is of another
            // type would throw InvalidCastException here.
            var items = (KryptonContextMenuItems)menu.Items[menu.Items.Count - 1];
            items.Items.Add(new KryptonContextMenuSeparator());
            items.Items.AddRange(actions);
            return menu;
        }

        /// <summary>
        /// The symbols are drawn the first time the Insert tab is shown.
        /// </summary>
        private void LoadTabComponents(KryptonRibbonTab tab)
        {
            // A null ImageList marks the gallery as not yet loaded, so later visits to the tab
            // skip the load.
            if (tab == tabInsert && symbolGallery.ImageList == null)
                symbolGallery.Load();
        }

        private void FormShown(object sender, EventArgs e)
        {
            // False keeps the check quiet; verbose goes to HandleUpdateCheck.
            CheckUpdate(false);
            // Sends documents that an earlier run left in the upload queue.
            if (UploadQueue.PendingDocuments)
                _uploadQueue.SendPending();
        }

        private void AppButtonMenuOpening(object sender, CancelEventArgs e)
        {
            // The recent list is rebuilt each time the menu opens, so it shows paths added by
            // LoadFile and Save.
            RecentDocuments.Load(kryptonRibbon.RibbonAppButton, LoadRecentFile);
        }

        #region Documents

        private void LoadDocument(Document doc)
        {
            _documentWorkspace.AddDocument(doc);
        }

        private void LoadEmptyDocument()
        {
            // The new document takes the default course and language from the settings.
            var doc = new Document();
            doc.Course = WebCourse.GetByValue(Properties.Settings.Default.DefaultCourse);
            doc.Language = WebLanguage.GetByValue(Properties.Settings.Default.DefaultLanguage);
            // Marked as saved so an untouched new document closes without the prompt in
            // CheckDocumentSaved.
            doc.IsSaved = true;
            LoadDocument(doc);
        }

        internal void LoadFile(string path)
        {
            try
            {
                // The path enters the recent list only after Load succeeds; on any exception no
                // tab opens and the error shows only the file name and the message.
                Document doc = Document.Load(path);
                RecentDocuments.Add(path);
                LoadDocument(doc);
            }
            catch (Exception ex)
            {
                ShowError(string.Format(ml.ml_string(1606, "No se ha podido abrir el archivo {0}.\r\nMotivo: {1}"), Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Saves as .cht where the document was opened or last saved; asks for the place when it has
        /// none or askPath is set.
        /// </summary>
        private bool SaveDocument(Document doc, bool askPath)
        {
            // A document with no path, or an explicit Save As, goes through the dialog; both
            // routes save as .cht.
            if (askPath || doc.Path == null)
                return SaveAs(doc, DocumentFormat.Cht, askPath);
            return Save(doc, doc.Path, DocumentFormat.Cht);
        }

        /// <summary>
        /// Asks where to save the document in the given format (a folder for separated images) and
        /// saves it there; false when cancelled or failed.
        /// </summary>
        private bool SaveAs(Document doc, DocumentFormat format, bool askPath)
        {
            // Separated images go to a folder. The && skips the save when the dialog is cancelled
            // and returns false.
            if (format == DocumentFormat.SeparatedImages)
            {
                using (var folder = new FolderBrowserDialog())
                    return folder.ShowDialog(this) == DialogResult.OK && Save(doc, folder.SelectedPath, format);
            }

            // Filter label and pattern for each file format; both HTML formats share the same
            // pair. SeparatedImages is handled above, and any format missing from this table
            // throws KeyNotFoundException at the lookup.
            var types = new Dictionary<DocumentFormat, KeyValuePair<string, string>>
            {
                { DocumentFormat.Cht, new KeyValuePair<string, string>(ml.ml_string(858, "Chuleta"), "*.cht") },
                { DocumentFormat.Word, new KeyValuePair<string, string>(ml.ml_string(588, "Archivos de Word"), "*.doc") },
                { DocumentFormat.Pdf, new KeyValuePair<string, string>("PDF", "*.pdf") },
                { DocumentFormat.Html, new KeyValuePair<string, string>(ml.ml_string(587, "Documentos HTML"), "*.html") },
                { DocumentFormat.StyledHtml, new KeyValuePair<string, string>(ml.ml_string(587, "Documentos HTML"), "*.html") }
            };
            var type = types[format];
            saveDocumentFileDialog.Filter = FileDialogHelper.GetSaveFilter(new Dictionary<string, string> { { type.Key, type.Value } });
            // Substring(2) drops the "*." prefix, so "*.pdf" gives "pdf".
            saveDocumentFileDialog.DefaultExt = type.Value.Substring(2);
            // An empty or null title falls back to the localized "Sin título" before going through
            // SafeFilename.
            saveDocumentFileDialog.FileName = ShellUtils.SafeFilename(string.IsNullOrEmpty(doc.Title) ? ml.ml_string(534, "Sin título") : doc.Title);
            return saveDocumentFileDialog.ShowDialog(this) == DialogResult.OK && Save(doc, saveDocumentFileDialog.FileName, format);
        }

        private bool Save(Document doc, string path, DocumentFormat format)
        {
            try
            {
                doc.Save(path, format);
                // Only .cht saves enter the recent list; exports to other formats don't.
                if (format == DocumentFormat.Cht)
                    RecentDocuments.Add(path);
                return true;
            }
            catch (Exception ex)
            {
                // Failure shows the reason and returns false, so CheckDocumentSaved keeps the
                // document open.
                ShowError(string.Format(ml.ml_string(1607, "No se ha podido guardar el documento.\r\nMotivo: {0}"), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Before a document closes: an unsaved one asks whether to save it. False keeps it open.
        /// </summary>
        private bool CheckDocumentSaved(Document doc)
        {
            if (doc.IsSaved)
                return true;

            string title = string.IsNullOrEmpty(doc.Title) ? ml.ml_string(534, "Sin título") : doc.Title;
            // Yes returns the save result, so a cancelled or failed save keeps the document open;
            // No closes it without saving; Cancel or closing the box returns false.
            switch (KryptonMessageBox.Show(this, string.Format(ml.ml_string(1608, "¿Quieres guardar los cambios de \"{0}\"?"), title), UIHelpers.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return SaveDocument(doc, false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Analyses the document; when something fails, the document information window in dialog
        /// mode shows it and answers whether to go on (true) or fix it.
        /// </summary>
        private bool ValidateDocument(Document doc, bool strict)
        {
            // strict goes both to the analyzer and to the dialog's StrictMode, so the dialog
            // judges the report under the same rule.
            DocumentQualityReport report = new QualityAnalyzer().AnalyzeDocument(doc, strict);
            if (report.Success)
                return true;

            using (DocumentInfo info = new DocumentInfo(doc) { StrictMode = strict, Owner = this })
            {
                info.Report = report;
                info.DialogMode = true;
                // Only OK in the dialog lets the caller go on; any other result sends the user
                // back to fix the document.
                return info.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Publishes the document with the login from the settings. An automatic upload (after
        /// saving or printing) happens only with the setting on; an interactive one tells the result.
        /// </summary>
        private void UploadDocument(Document doc, bool interactive)
        {
            // Automatic uploads use the shared queue and report only in the status bar.
            if (!interactive)
            {
                if (Properties.Settings.Default.UploadDocuments)
                    _uploadQueue.UploadDocument(doc);
                return;
            }

            // Each interactive upload gets its own queue so its result appears in a message box.
            // SafeControlInvoke runs the handler on the window's thread.
            var queue = new UploadQueue();
            queue.UploadCompleted += (sender, e) => this.SafeControlInvoke(main =>
            {
                // The `as` cast gives null for other error types, which splits the result three
                // ways: success, refused by the server, or some other failure.
                var refused = e.Error as UploadDocumentException;
                if (e.Error == null)
                    KryptonMessageBox.Show(this, string.Format(ml.ml_string(1609, "El documento se ha publicado en {0}"), e.DocumentUrl), UIHelpers.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (refused != null)
                    // The server's reason, or the title of the document it already holds, and its address.
                    ShowError(string.Format(ml.ml_string(1613, "El servidor ha rechazado el documento: {0} {1}"), refused.Metadata, refused.Url));
                else
                    ShowError(string.Format(ml.ml_string(1610, "No se ha podido publicar el documento.\r\nMotivo: {0}"), e.Error.Message));
            });
            queue.UploadDocument(doc);
        }

        #endregion

        #region Checks and helpers

        private bool CheckDocumentHasText()
        {
            // FullText.HasText decides whether there is anything to work on; otherwise the user
            // gets a notice and the caller stops.
            if (_document.FullText.HasText())
                return true;
            KryptonMessageBox.Show(this, ml.ml_string(1611, "El documento no contiene texto."), ml.ml_string(567, "Aviso"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        private bool CheckLanguageSpecified()
        {
            // A null language stops the caller and points the user to the Information tab.
            if (_document.Language != null)
                return true;
            KryptonMessageBox.Show(this, ml.ml_string(1612, "Indica primero el idioma del documento en la pestaña Información."), ml.ml_string(567, "Aviso"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// The text tools work on the plain document: not in the HTML code view or with spell marks.
        /// </summary>
        private bool IsModifiersEnabled()
        {
            return !_editor.HtmlCodeEditor && !_editor.SpellChecker;
        }

        /// <summary>
        /// Turns off both modes in the editor and clears the two ribbon toggles, so the buttons
        /// match the editor's state.
        /// </summary>
        private void DisableModifiers()
        {
            _editor.DisableModifiers();
            bEditHtml.Checked = false;
            bSpellChecker.Checked = false;
        }

        private void ShowError(string message)
        {
            KryptonMessageBox.Show(this, message, ml.ml_string(483, "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the title in the status bar while the work runs and "Listo" when it ends. On error
        /// the message box replaces the completed handler, which then isn't called. The operation
        /// disposes itself in its own completion handler.
        /// </summary>
        private void DoOperation<TArgument, TResult>(string title, DoOperationEventHandler<TArgument, TResult> doWork, EventHandler<OperationCompletedEventArgs<TResult>> completed, TArgument argument)
        {
            mainStatusStrip.UpdateStatusText(title);
            var operation = new BackgroundOperation<TArgument, TResult>();
            operation.DoWork += doWork;
            operation.OperationCompleted += (sender, e) =>
            {
                mainStatusStrip.UpdateStatusText(ml.ml_string(580, "Listo"));
                if (e.Error != null)
                    ShowError(e.Error.Message);
                else
                    completed(sender, e);
                operation.Dispose();
            };
            operation.Run(argument, false);
        }

        private void CheckUpdate(bool verbose)
        {
            // The manager is created for each check; its completion handler passes the window and
            // verbose to HandleUpdateCheck.
            var manager = new UpdateManager();
            manager.UpdateCheckCompleted += (sender, e) => manager.HandleUpdateCheck(this, e, verbose);
            manager.CheckUpdateAsync(WebSync.UpdateManifest);
        }

        #endregion

        #region Dock panels

        private void ShowDockControl(DockControls control, DockPosition position)
        {
            // Hidden places nothing, and a page already named after the control is left where it
            // is, so each control has at most one page.
            if (position == DockPosition.Hidden || kryptonDockingManager.ContainsPage(control.ToString()))
                return;

            DockControl dockControl;
            switch (control)
            {
                case DockControls.Navigation:
                    dockControl = new Navigation(_documentWorkspace);
                    break;
                case DockControls.SearchReplace:
                    dockControl = new SearchReplace(_documentWorkspace);
                    break;
                case DockControls.WebSearch:
                    var webSearch = new WebSearch();
                    webSearch.OpenDocument += (sender, e) => LoadDocument(e.Data);
                    webSearch.ProgressChanged += UpdateStatusBar;
                    dockControl = webSearch;
                    break;
                case DockControls.Keyword:
                    dockControl = new Keyword(_documentWorkspace);
                    break;
                // Preview and any other value not listed above fall back to the preview panel.
                default:
                    dockControl = new Preview(_documentWorkspace);
                    break;
            }

            // The page's unique name is the enum name, which ContainsPage and RemovePage later use
            // to find it.
            var page = new KryptonPage { UniqueName = control.ToString() };
            dockControl.Dock = DockStyle.Fill;
            page.Controls.Add(dockControl);
            // Floating opens its own window; Left and Right dock on that edge, and every other
            // position docks at the bottom.
            if (position == DockPosition.Floating)
                kryptonDockingManager.AddFloatingWindow("Floating", new[] { page });
            else
                kryptonDockingManager.AddDockspace("Control", position == DockPosition.Left ? DockingEdge.Left : position == DockPosition.Right ? DockingEdge.Right : DockingEdge.Bottom, new[] { page });
        }

        private void HideDockControl(DockControls control)
        {
            // Removes the page found by the control's enum name.
            kryptonDockingManager.RemovePage(control.ToString(), true);
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container when called from Dispose, then passes on to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
