/*
 * Holds the main window's command and event handlers: ribbon buttons, menus, dialogs, drag and
 * drop, docking, printing, saving and live style previews. Most handlers copy a control's value
 * into the current document (_document) or act through the current editor (_editor).
 * DocumentPropertyChanged copies document property changes back into the controls, and sets
 * _disableUpdates while it runs. _documentWorkspace_DocumentChanged moves every event subscription
 * from the outgoing editor and document to the incoming pair, then replays all document properties
 * so the ribbon matches the new document. The print, save and upload commands first check the
 * document with ValidateDocument.
 */
using System;
using System.Collections.Generic;
using System.Html;
using MultiLang;
using System.Windows.Forms;
using Microsoft.Win32;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using HtmlAgilityPack;
using System.IO;
using System.ComponentModel;
using Chuletas.Properties;
using System.Drawing;
using Chuletas.Web;
using System.Drawing.Drawing2D;
using Chuletas.Translator;

namespace Chuletas.UI
{
    partial class Main
    {
        #region Document size

        /// <summary>
        /// Opens a modal size dialog filled with the document's current size and unit, with
        /// relative sizes turned off. The document changes only when the dialog returns OK, so
        /// Cancel leaves both size and unit as they were.
        /// </summary>
        void groupSize_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            using (SizeEditor editor = new SizeEditor()
            {
                SelectedSize = _document.Size,
                Unit = _document.SizeUnit,
                AllowRelativeSizes = false,
                Owner = this
            })
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    // Size is set before SizeUnit. Each change that raises PropertyChanged comes
                    // back through DocumentPropertyChanged, which refreshes docWidth, docHeight
                    // and docSizeUnit.
                    _document.Size = editor.SelectedSize;
                    _document.SizeUnit = editor.Unit;
                }
            }
        }

        void DocumentSizeUnitChanged(object sender, EventArgs e)
        {
            // The combo box holds SizeUnit values, so the selected item is unboxed straight back
            // into the enum. The cast needs an item to be selected.
            _document.SizeUnit = (SizeUnit)docSizeUnit.SelectedItem;
        }

        #endregion

        #region UI preferences

        /// <summary>
        /// Stores the chosen language as the default and ticks its menu item. The running UI keeps
        /// its current strings, as the message tells the user. Settings are saved here as well as
        /// in Main_FormClosed.
        /// </summary>
        void ChangeLanguage(KryptonContextMenuItem sender, LanguageManager value)
        {
            LanguageManager.SetDefaultLanguage(value.Value);
            UIHelpers.SelectMenuItem(bLanguage.KryptonContextMenu, value);
            KryptonMessageBox.Show(this, ml.ml_string(568, "El cambio de idioma se aplicará la próxima vez que inicies la aplicación."), ml.ml_string(567, "Aviso"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The palette goes onto the global manager, so the whole application recolours at once.
        /// UserTheme records the choice but is not saved here; Main_FormClosed saves the settings.
        /// </summary>
        void ChangePalette(KryptonContextMenuItem sender, PaletteModeManager value)
        {
            kryptonManager.GlobalPaletteMode = value;
            UIHelpers.SelectMenuItem(bWindowColors.KryptonContextMenu, value);
            Properties.Settings.Default.UserTheme = value;
        }

        /// <summary>
        /// The button's checked state drives the preview pane. DockControlClosed unchecks the
        /// button when the pane is closed from its own close button, so the two stay in step.
        /// </summary>
        void bShowPreview_Click(object sender, EventArgs e)
        {
            if (bShowPreview.Checked)
                ShowDockControl(DockControls.Preview, CurrentLayout.PreviewControl);
            else
                HideDockControl(DockControls.Preview);
        }

        /// <summary>
        /// Shows the document information dialog modally. Its StrictMode follows the
        /// UseDocumentAnalyzer setting, and the using block disposes the dialog once it closes.
        /// </summary>
        void ShowDocumentInfo(object sender, EventArgs e)
        {
            using (DocumentInfo documentWindow = new DocumentInfo(_document))
            {
                documentWindow.StrictMode = Properties.Settings.Default.UseDocumentAnalyzer;
                documentWindow.Owner = this;
                documentWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Detection is asynchronous and its result comes through DetectionCompleted. The handler
        /// is attached before DetectLanguageAsync is called, so the completion cannot arrive before
        /// anyone is listening.
        /// </summary>
        void bDetectLanguage_Click(object sender, EventArgs e)
        {
            if (!CheckDocumentHasText()) return;

            Chuletas.Translator.Translator translator = Chuletas.Translator.Translator.Default;
            // Default gives a new translator on every read, so this handler answers this click's
            // detection alone.
            translator.DetectionCompleted += delegate(Detection detection)
                {
                    // On an error the user sees the reason and the document's language stays
                    // unchanged.
                    if (detection.Error)
                    {
                        ShowError(string.Format(ml.ml_string(566, "Se ha producido un error al detectar el idioma del documento: {0}"), detection.ErrorString));
                        return;
                    }

                    // Maps the detected ISO code onto the application's WebLanguage list. The
                    // result is null when nothing was detected or the code is not in the list.
                    // This gives three outcomes: a supported language is applied, a detected but
                    // unsupported language is named to the user, or the user is told that nothing
                    // was found.
                    WebLanguage language = detection.DetectedLanguage == null ? null : WebLanguage.GetByValue(detection.DetectedLanguage.ISO);
                    if (language != null)
                    {
                        _document.Language = language;
                        // Confidence is a fraction scaled to a whole percent. For example, 0.876
                        // becomes 87.6 and then rounds to 88.
                        KryptonMessageBox.Show(string.Format(ml.ml_string(565, "Idioma detectado: {0}. Precisión: {1}%"), detection.DetectedLanguage.LocalName, (int)Math.Round((detection.Confidence * 100.0), 0)));
                    }
                    else if (detection.DetectedLanguage != null)
                        KryptonMessageBox.Show(string.Format(ml.ml_string(564, "El idioma detectado ({0}/{1}) no es compatible con {2}."), detection.DetectedLanguage.EnglishName, detection.DetectedLanguage.LocalName, UIHelpers.AppName));
                    else
                        KryptonMessageBox.Show(ml.ml_string(893, "No se ha podido detectar el idioma del documento"));
                };

            string text = _editor.Text;
            // Only the first 1500 characters are sent. A 4000-character text sends characters 0 to
            // 1499, and a 900-character text is sent whole.
            translator.DetectLanguageAsync(text.Length > 1500 ? text.Substring(0, 1500) : text);
        }

        #endregion

        #region Document format tab

        /// <summary>
        /// Needs both text and a language. DoOperation takes the status text, a work delegate, a
        /// completion delegate and the argument, which is the editor's body HTML. The completion
        /// delegate writes the keywords into docTags.
        /// </summary>
        void bGenerateKeywords_Click(object sender, EventArgs e)
        {
            if (!CheckDocumentHasText()) return;
            if (!CheckLanguageSpecified()) return;

            DoOperation<string, string[]>(ml.ml_string(563, "Calculando palabras clave del documento..."),
                delegate(object operation, DoOperationEventArgs<string, string[]> doWorkEventArgs)
                {
                    // Passes the document's language code to the generator, or an empty string
                    // when the document has none.
                    HtmlKeywords generator = new HtmlKeywords { Language = _document.Language != null ? _document.Language.Value : string.Empty };
                    doWorkEventArgs.Result = generator.GetKeywords(doWorkEventArgs.Argument);
                },
                delegate(object operation, OperationCompletedEventArgs<string[]> completedEventArgs)
                {
                    // A null result leaves the tags box as it was. Otherwise the keywords are
                    // joined with a comma and a space, so {"a","b"} becomes "a, b". Setting
                    // docTags.Text fires docTags_TextChanged, which copies the text into
                    // _document.Tags.
                    if (completedEventArgs.Result != null)
                        docTags.Text = string.Join(", ", completedEventArgs.Result);
                },
                _editor.BodyHTML);
        }

        /// <summary>
        /// The `as` cast yields null when nothing is selected, so the document's subject is cleared
        /// rather than an exception thrown. The course and language handlers below work the same
        /// way.
        /// </summary>
        void docSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            _document.Subject = docSubject.SelectedItem as WebSubject;
        }

        void docCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            _document.Course = docCourse.SelectedItem as WebCourse;
        }

        void docLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            _document.Language = docLanguage.SelectedItem as WebLanguage;
        }

        void docTitle_TextChanged(object sender, EventArgs e)
        {
            _document.Title = docTitle.Text;
        }

        void docTags_TextChanged(object sender, EventArgs e)
        {
            _document.Tags = docTags.Text;
        }

        #endregion

        #region Page setup tab

        /// <summary>
        /// The page setup check boxes and the colour button write their value straight into the
        /// matching document property.
        /// </summary>
        void cContourBox_CheckedChanged(object sender, EventArgs e)
        {
            _document.ContourBox = cContourBox.Checked;
        }

        void cFixedSize_CheckedChanged(object sender, EventArgs e)
        {
            _document.FixedSize = cFixedSize.Checked;
        }

        void cDoubleSide_CheckedChanged(object sender, EventArgs e)
        {
            _document.DoubleSide = cDoubleSide.Checked;
        }

        void bDocBackground_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            _document.BackColor = bDocBackground.SelectedColor;
        }

        void cShowWatermark_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while the document's own values are shown, or a custom number colour would be
            // reset when switching documents.
            if (!_disableUpdates)
                _document.ShowSectionNumber = cShowWatermark.Checked;
        }

        /// <summary>
        /// The colour is stored only while section numbers are shown. A colour picked while they
        /// are hidden is not kept.
        /// </summary>
        void bSectionNumber_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            if (_document.ShowSectionNumber)
                _document.SectionNumberColor = sectionNumberColor.SelectedColor;
        }

        /// <summary>
        /// Only .xml templates are offered. If loading fails, the user sees the exception message
        /// and the current template stays in place.
        /// </summary>
        void OpenTemplate(object sender, EventArgs e)
        {
            openFileDialog.Filter = FileDialogHelper.GetOpenFilter(new Dictionary<string, string> { { string.Format(ml.ml_string(857, "Plantillas de {0}"), UIHelpers.AppName), "*.xml" } });
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _document.Template = Template.Load(openFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    ShowError(string.Format(ml.ml_string(576, "La plantilla especificada no se ha podido cargar.\r\nMotivo: {0}"), ex.Message));
                }
            }
        }

        /// <summary>
        /// The editor is modeless and is not disposed here. Because it is owned by Main, it stays
        /// above the main window and closes with it.
        /// </summary>
        void ShowTemplateEditor(object sender, EventArgs e)
        {
            TemplateEditor editor = new TemplateEditor();
            editor.Owner = this;
            editor.Show();
        }

        /// <summary>
        /// A null result from the input box means the user cancelled. Otherwise a custom size is
        /// created from the current size and unit, and the menu is rebuilt so the new size appears.
        /// </summary>
        void SaveCurrentDocumentSize(object sender, EventArgs e)
        {
            string name = KryptonInputBox.Show(this, ml.ml_string(1001, "Nombre del tamaño personalizado"), ml.ml_string(1002, "Crear nuevo tamaño personalizado"));
            if (name != null)
            {
                DocumentSize.CreateNewCustomSize(name, _document.Size, _document.SizeUnit);
                LoadDocumentSizeMenu();
            }
        }

        /// <summary>
        /// Deletes the custom size with the typed name. The size menu is rebuilt only when a size
        /// was actually removed; a name with no match only produces a message.
        /// </summary>
        void DeleteCustomDocumentSize(object sender, System.EventArgs e)
        {
            string name = KryptonInputBox.Show(this, ml.ml_string(1001, "Nombre del tamaño personalizado"), ml.ml_string(999, "Borrar tamaño personalizado"));
            if (name != null)
            {
                if(DocumentSize.DeleteCustomSize(name))
                {
                    KryptonMessageBox.Show(ml.ml_string(1003, "Tamaño borrado con éxito"));
                    LoadDocumentSizeMenu();
                }
                else
                    KryptonMessageBox.Show(ml.ml_string(1004, "No se ha encontrado ningún tamaño personalizado con el nombre indicado"));
            }
        }

        #endregion

        #region Help

        /// <summary>
        /// Shows the About box modally, owned by this window, and disposes it when it closes.
        /// </summary>
        void ShowAboutWindow(object sender, System.EventArgs e)
        {
            using (About window = new About())
            {
                window.Owner = this;
                window.ShowDialog(this);
            }
        }

        /// <summary>
        /// Menu entry point for the CheckUpdate(bool) overload, which is called here with true.
        /// </summary>
        void CheckUpdate(object sender, System.EventArgs e)
        {
            CheckUpdate(true);
        }

        /// <summary>
        /// Opens the online guide in the default browser through ShellUtils.
        /// </summary>
        void bUserGuide_Click(object sender, System.EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://help.cheatsite.example/guia-de-uso/");
        }

        void bHelpTricks_Click(object sender, System.EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://www.cheatsite.example/trucos/");
        }

        /// <summary>
        /// Only shows information; no setting is changed.
        /// </summary>
        void bHelpPrint_Click(object sender, System.EventArgs e)
        {
            KryptonMessageBox.Show(this, ml.ml_string(574, "Para imprimir documentos con color de fondo, es necesario configurar la página de manera que te permita imprimir colores de fondo.\r\nPara ello, ve al menú del programa, y en la sección Configurar Página activa la opción \"Imprimir colores e imágenes de fondo\"\r\n\r\nAviso: para activar esta característica necesitas tener instalado Internet Explorer 8 en adelante."),
                ml.ml_string(573, "Información sobre impresión con color de fondo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Quick Acces Toolbar

        /// <summary>
        /// Hides every visible open form and shows a tray icon instead. Double-clicking the icon
        /// shows the same forms again and removes the icon. The handler captures visibleForms,
        /// which is filled after the handler is attached but before any double-click can be
        /// handled.
        /// </summary>
        void bQATHide_Click(object sender, System.EventArgs e)
        {
            List<Form> visibleForms = new List<Form>();

            // Adding the icon to the components container ties its lifetime to the form's own
            // disposal.
            NotifyIcon notifyIcon = new NotifyIcon(components)
            {
                Icon = Resources.TrayIcon,
                Text = UIHelpers.AppName,
                Visible = true
            };

            notifyIcon.MouseDoubleClick += delegate
            {
                // Only forms that were visible at hide time are shown again; forms that were
                // already hidden stay hidden.
                foreach (Form visibleForm in visibleForms) visibleForm.Show();

                // The icon is hidden before it is disposed so it leaves the tray at once.
                notifyIcon.Visible = false;
                notifyIcon.Dispose();
            };

            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible)
                {
                    visibleForms.Add(form);
                    form.Hide();
                }
            }
        }
        #endregion

        #region Ribbon events

        /// <summary>
        /// A ribbon tab's components are loaded when that tab is selected.
        /// </summary>
        void kryptonRibbon_SelectedTabChanged(object sender, EventArgs e)
        {
            LoadTabComponents(kryptonRibbon.SelectedTab);
        }

        #endregion

        #region Main form events

        /// <summary>
        /// The editor is disabled on DragEnter so the form itself receives the drop. It is enabled
        /// again here or in Main_DragLeave, and the dropped data is passed to the editor as a
        /// DataObject.
        /// </summary>
        void Main_DragDrop(object sender, DragEventArgs e)
        {
            _editor.Enabled = true;
            _editor.DoDragDrop((DataObject)e.Data);
        }

        void Main_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag that enters the form is offered as a copy, whatever data it carries.
            _editor.Enabled = false;
            e.Effect = DragDropEffects.Copy;
        }

        void Main_DragLeave(object sender, EventArgs e)
        {
            _editor.Enabled = true;
        }

        /// <summary>
        /// The document stays open when CheckDocumentSaved returns false.
        /// </summary>
        void _documentWorkspace_DocumentClosing(object sender, CancelEventArgs<Document> e)
        {
            if (!CheckDocumentSaved(e.Data)) e.Cancel = true;
        }

        /// <summary>
        /// Cancel is reset first. The user is asked only when the section holds text, and answering
        /// No keeps it open; an empty section closes without a question.
        /// </summary>
        void _documentWorkspace_SectionClosing(object sender, CancelEventArgs<int> e)
        {
            e.Cancel = false;
            if (_document.Sections[e.Data].HasText() && KryptonMessageBox.Show(ml.ml_string(917, "La sección que se va a cerrar contiene texto, si continúas no se podrá recuperar su contenido.\r\n¿Estás seguro de que quieres borrar la sección?"), "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                e.Cancel = true;
        }

        /// <summary>
        /// The pane's unique name is parsed as a DockControls value. For Preview and WebSearch the
        /// matching ribbon button is unchecked; names that don't parse and other values are
        /// ignored.
        /// </summary>
        void DockControlClosed(object sender, CloseRequestEventArgs e)
        {
            DockControls controlType;
            if (Enum.TryParse(e.UniqueName, out controlType))
            {
                switch (controlType)
                {
                    case DockControls.Preview:
                        bShowPreview.Checked = false;
                        break;

                    case DockControls.WebSearch:
                        bWebSearch.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Floating windows get no control box, a sizable tool-window border and the default
        /// Windows position. On Windows major version 6 and later, form chrome is also turned off.
        /// </summary>
        void FloatingWindowAdding(object sender, FloatingWindowEventArgs e)
        {
            e.FloatingWindow.ControlBox = false;
            e.FloatingWindow.StartPosition = FormStartPosition.WindowsDefaultLocation;
            e.FloatingWindow.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            if (Environment.OSVersion.Version.Major >= 6)
            {
                e.FloatingWindow.AllowFormChrome = false;                  // Desactiva el borde superior de Windows Vista+, para que tenga un aspecto normal
            }
        }

        /// <summary>
        /// Closing the window is cancelled when CloseAllDocuments returns false.
        /// </summary>
        void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !_documentWorkspace.CloseAllDocuments();
        }

        /// <summary>
        /// Settings are saved before the form disposes itself.
        /// </summary>
        void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.Save();
            Dispose();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape clicks the hide button only while it is visible. Returning true marks the key
            // as handled, so it goes no further.
            if (keyData == Keys.Escape && bQATHide.Visible) { bQATHide.PerformClick(); return true; }

            if (_editor.Focused)
            {
                switch (keyData)
                {
                    // Ctrl+E selects all only when the editor has focus. Any other key goes to
                    // the base class, which runs the window's menu and tool strip shortcuts.
                    case Keys.Control | Keys.E:
                        _editor.SelectAll();
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        // Handle all document properties changes
        void DocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The flag marks that controls are being set from the document, so handlers that check
            // it don't write the same values back. The finally block resets it even if a case
            // throws.
            _disableUpdates = true;

            try
            {
                // The case labels match document property names; any other name is ignored.
                switch (e.PropertyName)
                {
                    case "Size":
                        docWidth.Value = (decimal)_document.Size.Width;
                        docHeight.Value = (decimal)_document.Size.Height;
                        break;
                    case "SizeUnit":
                        docSizeUnit.SelectedItem = _document.SizeUnit;
                        break;
                    // The zoom, style and spacing menus are not re-ticked during a live preview,
                    // so hovering over an option does not move the tick.
                    case "Zoom":
                        if (!_editor.IsInLivePreview) UIHelpers.SelectMenuItem(bZoom.ContextMenuStrip, _document.Zoom);
                        break;
                    case "Style":
                        Style newStyle = _document.Style;

                        // CSS is pushed to the editor only while it is not in HTML code mode.
                        if (!_editor.HtmlCodeEditor)
                            _editor.Style = Style.GetCSS(newStyle);

                        if (!_editor.IsInLivePreview) UIHelpers.SelectMenuItem(bDocStyle.ContextMenuStrip, newStyle);
                        break;
                    case "Spacing":
                        if (!_editor.IsInLivePreview) UIHelpers.SelectMenuItem(bSpacing.ContextMenuStrip, _document.Spacing);
                        break;
                    case "FixedSize":
                        cFixedSize.Checked = _document.FixedSize;
                        break;
                    case "ContourBox":
                        cContourBox.Checked = _document.ContourBox;
                        break;
                    case "DoubleSide":
                        cDoubleSide.Checked = _document.DoubleSide;
                        break;
                    case "Template":
                        UIHelpers.SelectMenuItem(bDocTemplate.KryptonContextMenu, _document.Template);
                        break;
                    case "BackColor":
                        bDocBackground.SelectedColor = _document.BackColor;
                        break;
                    // Updates both the check box and the colour. Because _disableUpdates is set,
                    // cShowWatermark_CheckedChanged ignores the event this raises.
                    case "SectionNumberColor":
                        cShowWatermark.Checked = _document.ShowSectionNumber;
                        sectionNumberColor.SelectedColor = _document.SectionNumberColor;
                        break;
                    case "SectionsByPage":
                        UIHelpers.SelectMenuItem(menuDocumentSectionsPrintSettings.Items, _document.SectionsByPage);
                        break;
                    case "Tags":
                        docTags.Text = _document.Tags;
                        break;
                    case "Title":
                        docTitle.Text = _document.Title;
                        // The caption reads "Title - AppName", and falls back to the untitled text
                        // when the title is null or empty.
                        Text = string.Format("{0} - {1}", !string.IsNullOrEmpty(_document.Title) ? _document.Title : ml.ml_string(578, "Sín título"), UIHelpers.AppName);
                        break;
                    case "Subject":
                        UIHelpers.SelectComboBoxItem(docSubject, _document.Subject);
                        break;
                    case "Course":
                        UIHelpers.SelectComboBoxItem(docCourse, _document.Course);
                        break;
                    case "Language":
                        UIHelpers.SelectComboBoxItem(docLanguage, _document.Language);
                        break;
                }
            }
            finally
            {
                _disableUpdates = false;
            }
        }

        /// <summary>
        /// After a save the document is uploaded with false, and the status bar shows only the file
        /// name, so "C:\docs\a.cht" appears as "a.cht".
        /// </summary>
        void DocumentSaved(object sender, EventArgs<string> e)
        {
            UploadDocument(_document, false);
            mainStatusStrip.UpdateStatusText(string.Format(ml.ml_string(577, "Documento guardado como {0}"), Path.GetFileName(e.Data)));
        }

        void DocumentPrinted(object sender, EventArgs e)
        {
            UploadDocument(_document, false);
        }

        void EditorLoadExternalFile(object sender, EventArgs<string> eventArgs)
        {
            LoadFile(eventArgs.Data);
        }

        /// <summary>
        /// The old editor and document are unsubscribed before the switch, so their events no
        /// longer reach this form. The null check covers the first call, when there is no editor
        /// yet.
        /// </summary>
        void _documentWorkspace_DocumentChanged(object sender, EventArgs e)
        {
            if (_editor != null)
            {
                _editor.UpdateUI -= UpdateEditorUI;
                _editor.Printed -= DocumentPrinted;
                _editor.DoingOperation -= CurrentEditorDoingOperation;
                _document.Saved -= DocumentSaved;
                _document.PropertyChanged -= DocumentPropertyChanged;
            }

            // The editor and the document are read together from the workspace so that they stay a
            // matching pair.
            _editor = _documentWorkspace.CurrentEditor;
            _document = _documentWorkspace.CurrentDocument;

            _editor.UpdateUI += UpdateEditorUI;
            _editor.Printed += DocumentPrinted;
            _editor.DoingOperation += CurrentEditorDoingOperation;
            _document.Saved += DocumentSaved;
            _document.PropertyChanged += DocumentPropertyChanged;

            // Replays every property through DocumentPropertyChanged so that every control shows
            // the new document's values.
            _document.NotifyAllPropertiesChanged(DocumentPropertyChanged);
            bEditHtml.Checked = _editor.HtmlCodeEditor;
            bSpellChecker.Checked = _editor.SpellChecker;
        }

        void BeforeSectionChange(object sender, EventArgs e)
        {
            DisableModifiers();
        }

        void bNewDocument_Click(object sender, EventArgs e)
        {
            LoadEmptyDocument();
        }

        void bNewWebDocument_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://help.cheatsite.example/chuletator-online/");
        }

        /// <summary>
        /// Offers three groups of files: .cht sheets, Word files and HTML. The chosen file goes to
        /// LoadFile.
        /// </summary>
        void bLoad_Click(object sender, EventArgs e)
        {
            openFileDialog.DefaultExt = "cht";
            openFileDialog.Filter = FileDialogHelper.GetOpenFilter(new Dictionary<string, string>
                                                                        {
                                                                            { ml.ml_string(858, "Chuleta"), "*.cht" },
                                                                            { ml.ml_string(588, "Archivos de Word"), "*.rtf;*.doc;*.docx" },
                                                                            { ml.ml_string(587, "Documentos HTML"), "*.htm;*.html" }
                                                                        });

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                LoadFile(openFileDialog.FileName);
        }

        void bSave_Click(object sender, EventArgs e)
        {
            SaveDocument(_document, false);
        }

        void bSaveCht_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.Cht, false);
        }
        
        void bSaveWord_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.Word, false);
        }

        void bSavePdf_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.Pdf, false);
        }

        void bSaveHtml_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.Html, false);
        }

        void bSaveHtmlZoom_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.StyledHtml, false);
        }

        void bSaveSeparatedImages_Click(object sender, EventArgs e)
        {
            SaveAs(_document, DocumentFormat.SeparatedImages, false);
        }

        /// <summary>
        /// The print commands share one guard. Because &amp;&amp; short-circuits, the print warning
        /// appears only for a valid document. ApplyStylesOnPrinting follows the current layout's
        /// ShowCheatSheetTools.
        /// </summary>
        void Print(object sender, EventArgs e)
        {
            if (ValidateDocument(_document, false) && ShowPrintWarning())
            {
                _editor.ApplyStylesOnPrinting = _currentLayout.ShowCheatSheetTools;
                _editor.ShowPrintDialog();
            }
        }

        void PrintQuick(object sender, EventArgs e)
        {
            if (ValidateDocument(_document, false) && ShowPrintWarning())
            {
                _editor.ApplyStylesOnPrinting = _currentLayout.ShowCheatSheetTools;
                _editor.Print();
            }
        }

        void PrintPreview(object sender, EventArgs e)
        {
            if (ValidateDocument(_document, false) && ShowPrintWarning())
            {
                _editor.ApplyStylesOnPrinting = _currentLayout.ShowCheatSheetTools;
                _editor.ShowPrintPreviewDialog();
            }
        }

        /// <summary>
        /// Returns true with no dialog in international mode, once the warning has been accepted,
        /// or in the text editor layout. Otherwise a modal warning is shown: OK records
        /// PrintWarningShowed so it never appears again, and any other result returns false, which
        /// stops the print.
        /// </summary>
        bool ShowPrintWarning()
        {
            if (LanguageManager.InternationalMode || Properties.Settings.Default.PrintWarningShowed || CurrentLayout.Type == LayoutType.TextEditor)
                return true;

            using (PrintWarning window = new PrintWarning())
            {
                window.Owner = this;
                if (window.ShowDialog(this) == DialogResult.OK)
                {
                    Properties.Settings.Default.PrintWarningShowed = true;
                    return true;
                }
            }
            return false;
        }

        void ConfigurePage(object sender, EventArgs e)
        {
            _editor.ShowPageSetupDialog();
        }

        /// <summary>
        /// Upload runs only when ValidateDocument, called with true, accepts the document.
        /// </summary>
        void bUploadDocument_Click(object sender, EventArgs e)
        {
            if (ValidateDocument(_document, true))
                UploadDocument(_document, true);
        }

        /// <summary>
        /// Loads an HTML file, cleans it, formats it and writes the result to a second path. The
        /// title of the shared open dialog is cleared at the end; the other handlers set their own
        /// filters but not a title.
        /// </summary>
        void CleanHtmlClick(object sender, EventArgs e)
        {
            openFileDialog.Title = ml.ml_string(586, "Escoge el archivo HTML que quieres limpiar");
            openFileDialog.Filter = FileDialogHelper.GetOpenFilter(new Dictionary<string, string> { { ml.ml_string(585, "Archivos HTML"), "*.html; *.htm" } });

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The save dialog reuses the HTML filter and starts in the source file's folder.
                SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = openFileDialog.Filter, InitialDirectory = Path.GetDirectoryName(openFileDialog.FileName), Title = ml.ml_string(584, "Escoge la ruta donde guardar el archivo limpiado") };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                    document.DetectEncodingAndLoad(openFileDialog.FileName);

                    HtmlCleaner htmlCleaner = new HtmlCleaner { ImagePath = null };    //NOTE: We do not want to save images, so we do not send any path
                    htmlCleaner.Clean(document);

                    HtmlFormatter formatter = new HtmlFormatter { Format = true, SyntaxHighlight = false };
                    string html = formatter.ProcessDocument(document);

                    // The output is written in the encoding found when the source was loaded.
                    File.WriteAllText(saveFileDialog.FileName, html, document.Encoding);

                    mainStatusStrip.UpdateStatusText(string.Format(ml.ml_string(583, "Archivo {0} limpiado y guardado como {1}"), Path.GetFileName(openFileDialog.FileName), Path.GetFileName(saveFileDialog.FileName)));
                }
            }

            openFileDialog.Title = string.Empty;
        }

        void LoadRecentFile(string path)
        {
            LoadFile(path);
        }

        #region Operations

        /// <summary>
        /// Maps the editor's operation to status text. Any operation other than pasting or drag
        /// processing shows the ready text.
        /// </summary>
        void CurrentEditorDoingOperation(object sender, EventArgs<Operation> e)
        {
            string statusText;
            switch (e.Data)
            {
                case Operation.Pasting:
                    statusText = ml.ml_string(582, "Pegando texto");
                    break;
                case Operation.ProcessingDragDrop:
                    statusText = ml.ml_string(581, "Procesando elementos arrastrados");
                    break;
                default:
                    statusText = ml.ml_string(580, "Listo");
                    break;
            }

            mainStatusStrip.UpdateStatusText(statusText);
        }

        void UpdateStatusBar(object sender, ProgressChangedEventArgs<string> e)
        {
            // A null or empty message shows the ready text. The progress percentage is passed
            // through unchanged.
            mainStatusStrip.UpdateStatusText(string.IsNullOrEmpty(e.UserState) ? ml.ml_string(580, "Listo") : e.UserState, e.ProgressPercentage);
        }

        #endregion

        #region Insert tools

        #region Preview Styles

        /// <summary>
        /// Live preview: StartLivePreview receives the current value and a callback that restores
        /// it, and only then is the hovered value applied. Nothing happens when the hovered value
        /// is already in effect.
        /// </summary>
        void PreviewFontFamily(object sender, FontComboBoxHoverEventArgs e)
        {
            if (_editor.SelectionFontName != e.Family.Name)
            {
                _editor.StartLivePreview(_editor.SelectionFontName, initialState => _editor.SelectionFontName = initialState.ToString());
                _editor.SelectionFontName = e.Family.Name;
            }
        }

        void PreviewFontSize(object sender, ComboBoxHoverEventArgs e)
        {
            // The hovered item is unboxed as an int font size.
            if (_editor.SelectionFontSize != (int)e.Item)
            {
                _editor.StartLivePreview(_editor.SelectionFontSize, initialState => _editor.SelectionFontSize = (int)initialState);
                _editor.SelectionFontSize = (int)e.Item;
            }
        }

        void PreviewHeading1(object sender, EventArgs e)
        {
            PreviewHeading(ParagraphStyle.Level1Title);
        }

        void PreviewHeading2(object sender, EventArgs e)
        {
            PreviewHeading(ParagraphStyle.Level2Title);
        }

        void PreviewHeading3(object sender, EventArgs e)
        {
            PreviewHeading(ParagraphStyle.Level3Title);
        }

        void PreviewHeading4(object sender, EventArgs e)
        {
            PreviewHeading(ParagraphStyle.Level4Title);
        }

        void PreviewParagraph(object sender, EventArgs e)
        {
            PreviewHeading(ParagraphStyle.Normal);
        }

        /// <summary>
        /// Shared by the heading and paragraph previews, and uses the same restore pattern as the
        /// font previews.
        /// </summary>
        void PreviewHeading(ParagraphStyle style)
        {
            if (_editor.SelectionParagraphStyle != style)
            {
                _editor.StartLivePreview(_editor.SelectionParagraphStyle, initialState => _editor.SelectionParagraphStyle = (ParagraphStyle)initialState);
                _editor.SelectionParagraphStyle = style;
            }
        }

        /// <summary>
        /// The restore callback sets _document.Zoom back. DocumentPropertyChanged leaves the zoom
        /// menu tick alone while a preview is running.
        /// </summary>
        void ZoomLivePreview(ToolStripMenuItem sender, float value)
        {
            if (_document.Zoom != value)
            {
                _editor.StartLivePreview(_document.Zoom, initialState => _document.Zoom = (float)initialState);
                _document.Zoom = value;
            }
        }

        #endregion

        #endregion
    }
}
