/*
 * Shows and edits a document's title, subject, course and language, and displays a quality check
 * for each of these sections. On load, unless a caller already assigned Report, a background
 * operation analyzes the whole document and passes the result to Report. The Report setter then
 * refreshes each section's error or success icon. Each later edit starts a BackgroundOperation
 * that re-analyzes only that section, writes the result into the shared _report and refreshes that
 * section's icon. A counter of running operations keeps the buttons disabled until every pending
 * check has completed. Accept writes the editor values back into the document; in dialog mode the
 * cancel button saves them as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Chuletas.Properties;
using Chuletas.Web;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.UI
{
    /// <summary>
    /// Uses inherited members such as DoBackgroundOperation, ShowErrorMessage, TitleImage and
    /// UseGlass.
    /// </summary>
    internal class DocumentInfo : BaseForm
    {
        /// <summary>
        /// Edited in place: SaveSections writes into it, and both analyzers read from it.
        /// </summary>
        private readonly Document _document;
        private readonly QualityAnalyzer _analyzer;
        /// <summary>
        /// Null until Report is assigned or the load-time analysis completes. After that, single
        /// entries are replaced as sections are re-analyzed.
        /// </summary>
        private DocumentQualityReport _report;
        /// <summary>
        /// Filled once by LoadSections through AddSection. Dictionary.Add throws on a repeated
        /// section, so each section has exactly one editor.
        /// </summary>
        private readonly Dictionary<DocumentSection, Control> _editors;
        private bool _dialogMode;
        /// <summary>
        /// The latest title worker is kept so that a newer title edit can cancel the pending one.
        /// </summary>
        private BackgroundOperation<DocumentSection, DocumentSectionQualityReport> _titleAnalyzerWorker;
        /// <summary>
        /// Counts section workers started but not yet completed. For example, editing the title and
        /// then the course raises it to 2; after the first finishes it is 1, so the status stays
        /// Analyzing until it reaches 0.
        /// </summary>
        private int _runningThreads;

        public DocumentInfo(Document doc)
        {
            // Must run before LoadSections, because AddSection uses sectionsPanel and both error
            // providers.
            InitializeComponent();
            _document = doc;
            _editors = new Dictionary<DocumentSection, Control>();
            _analyzer = new QualityAnalyzer();
            // Building the editors here means they already exist if a caller assigns Report before
            // the form is shown.
            LoadSections();
        }

        private void LoadSections()
        {
            AddSection(DocumentSection.Title, ml.ml_string(9, "Título"), EditorType.TextBox, _document.Title);
            // The Text section is only a link: GetValueForSection returns null for it, and
            // SaveSections never writes it back.
            AddSection(DocumentSection.Text, ml.ml_string(7, "Texto"), EditorType.Link, ml.ml_string(888, "Ir al editor"));
            // Each combo box gets its Available list and preselects the document's current value.
            AddSection(DocumentSection.Subject, ml.ml_string(269, "Materia"), EditorType.ComboBox, _document.Subject, NameValueCollection<int, WebSubject>.Available);
            AddSection(DocumentSection.Course, ml.ml_string(270, "Curso"), EditorType.ComboBox, _document.Course, NameValueCollection<int, WebCourse>.Available);
            AddSection(DocumentSection.Language, ml.ml_string(271, "Idioma"), EditorType.ComboBox, _document.Language, NameValueCollection<string, WebLanguage>.Available);
        }

        /// <summary>
        /// The "as" casts yield null when nothing is selected or the item has another type, and
        /// that null is stored in the document.
        /// </summary>
        private void SaveSections()
        {
            _document.Title = GetValueForSection(DocumentSection.Title) as string;
            _document.Subject = GetValueForSection(DocumentSection.Subject) as WebSubject;
            _document.Course = GetValueForSection(DocumentSection.Course) as WebCourse;
            _document.Language = GetValueForSection(DocumentSection.Language) as WebLanguage;
        }
        /// <summary>
        /// StrictMode affects only the whole-document analysis on load. Per-section re-checks use
        /// Properties.Settings.Default.UseDocumentAnalyzer instead.
        /// </summary>
        public bool StrictMode { get; set; }

        /// <summary>
        /// The setter relabels both buttons and recomputes their enabled state. When true, the Idle
        /// state reads Report.CanIgnoreErrors, so Report must already be assigned.
        /// </summary>
        public bool DialogMode
        {
            get { return _dialogMode; }
            set
            {
                _dialogMode = value;

                if (value)
                {
                    bAccept.Text = ml.ml_string(108, "Continuar");
                    bCancel.Text = ml.ml_string(506, "Corregir");
                }
                else
                {
                    bAccept.Text = ml.ml_string(58, "Aceptar");
                    bCancel.Text = ml.ml_string(57, "Cancelar");
                }
                CurrentStatus = Status.Idle;
            }
        }

        /// <summary>
        /// Refreshes only the sections listed in the report, focuses the title editor and returns
        /// to Idle.
        /// </summary>
        public DocumentQualityReport Report
        {
            get { return _report; }
            set
            {
                _report = value;
                foreach (var sectionReport in _report.Sections)
                {
                    UpdateSection(sectionReport.Section);
                }
                _editors[DocumentSection.Title].Focus();
                CurrentStatus = Status.Idle;
            }
        }

        /// <summary>
        /// Adds one window class style bit to the parameters the base form requests and leaves the
        /// rest unchanged.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x200;
                return cp;
            }
        }

        private enum EditorType
        {
            TextBox,
            Link,
            ComboBox
        }
        private enum Status
        {
            Idle,
            BeforeAnalyzing,
            Analyzing
        }

        /// <summary>
        /// Write-only; drives the analyzing panel and the two buttons. In dialog mode, Idle enables
        /// accept only when the report allows ignoring errors, and enables the correcting button
        /// only when the report did not succeed.
        /// </summary>
        private Status CurrentStatus
        {
            set
            {
                switch (value)
                {
                    case Status.Idle:
                        analyzingPanel.Visible = false;
                        if (DialogMode)
                        {
                            bAccept.Enabled = Report.CanIgnoreErrors;
                            bCancel.Enabled = !Report.Success;
                        }
                        else
                        {
                            bAccept.Enabled = bCancel.Enabled = true;
                        }
                        break;
                    case Status.BeforeAnalyzing:
                        // Unlike Analyzing, this state also keeps the progress panel hidden.
                        analyzingPanel.Visible = bAccept.Enabled = bCancel.Enabled = false;
                        break;
                    case Status.Analyzing:
                        analyzingPanel.Visible = true;
                        bAccept.Enabled = bCancel.Enabled = false;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        /// <summary>
        /// Skips analysis when a report was supplied beforehand. StrictMode is passed only to this
        /// whole-document check.
        /// </summary>
        private void DocumentInfo_Load(object sender, EventArgs e)
        {
            if (Report == null)
            {
                string progressText = ml.ml_string(501, "Analizando documento...");
                var image = Resources.document;

                DoBackgroundOperation<DocumentQualityReport>(progressText, image, (worker, args) =>
                {
                    args.Result = _analyzer.AnalyzeDocument(_document, StrictMode);
                },
                (worker, args) =>
                {
                    // A cancelled result is discarded. On an error, a message is shown and Report
                    // stays null.
                    if (!args.Cancelled)
                    {
                        if (args.Error != null)
                            ShowErrorMessage(String.Format(ml.ml_string(518,"Se ha producido un error:\r\n{0}"), args.Error.Message));
                        else
                            Report = args.Result;
                    }
                });
            }
        }

        private void DocumentInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Guarantees a closed form never reports DialogResult.None to its caller.
            if (DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void DocumentInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close with no result yet is vetoed. The accept and cancel buttons carry
            // DialogResult OK and Cancel, so closes started by them go through.
            if (DialogResult == DialogResult.None && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            SaveSections();
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // In dialog mode this button is the "correct" action, and the edits are kept.
            // Otherwise they are discarded.
            if (DialogMode)
            {
                SaveSections();
            }
            Close();
        }

        /// <summary>
        /// Shows exactly one icon per editor by clearing the other provider. An unknown ErrorType
        /// throws. The description label is refreshed only when this editor has focus, so a
        /// background result does not replace text the user is reading for another section.
        /// </summary>
        private void UpdateSection(DocumentSection section)
        {
            var editor = _editors[section];
            var report = _report[section];

            if (report.ErrorType == ErrorType.None)
            {
                errorProvider.SetError(editor, string.Empty);
                successProvider.SetError(editor, ml.ml_string(505, "Los datos son correctos"));
            }
            else
            {
                string errorMsg;
                switch (report.ErrorType)
                {
                    case ErrorType.Empty:
                        errorMsg = ml.ml_string(517, "El elemento está vacío");
                        break;
                    case ErrorType.Typo:
                        errorMsg = ml.ml_string(516, "Error de ortografía");
                        break;
                    case ErrorType.BadDescription:
                        errorMsg = ml.ml_string(515, "Mala descripción del contenido");
                        break;
                    case ErrorType.BadSet:
                        errorMsg = ml.ml_string(514, "Conjunto poco recomendado");
                        break;
                    case ErrorType.TooShort:
                        errorMsg = ml.ml_string(513, "Demasiado corto");
                        break;
                    case ErrorType.Insult:
                        errorMsg = ml.ml_string(512, "Contiene insultos");
                        break;
                    case ErrorType.Letterless:
                        errorMsg = ml.ml_string(511, "No contiene letras");
                        break;
                    case ErrorType.RepeatedLetters:
                        errorMsg = ml.ml_string(510, "Letra repetida");
                        break;
                    case ErrorType.TooManyConsonants:
                        errorMsg = ml.ml_string(509, "Demasiadas consonantes consecutivas");
                        break;
                    case ErrorType.Number:
                        errorMsg = ml.ml_string(508, "El texto es un número");
                        break;
                    case ErrorType.BlackList:
                        errorMsg = ml.ml_string(507, "El texto pertenece a la lista negra");
                        break;                           
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                successProvider.SetError(editor, string.Empty);
                errorProvider.SetError(editor, errorMsg);
            }

            if (editor.Focused)
            {
                ShowDescription(section);
            }
        }

        /// <summary>
        /// Builds the long explanation for the section's error. A nonempty ErrorMessage is appended
        /// on a new line. The title guide link is visible only for the Title section.
        /// </summary>
        private void ShowDescription(DocumentSection section)
        {
            DocumentSectionQualityReport report = null;
            try
            {
                report = _report[section];
                var text = string.Empty;

                switch (report.ErrorType)
                {
                    case ErrorType.None:
                        text = ml.ml_string(505, "Los datos son correctos");
                        break;
                    case ErrorType.Empty:
                        text = ml.ml_string(504, "La sección está vacía o no contiene texto. Por favor, complete todos los datos solicitados para continuar.");
                        break;
                    case ErrorType.Typo:
                        text = ml.ml_string(503, "El sistema ha detectado que el texto presenta más de un 50% de faltas de ortografía, tildes que faltan o exceso de nombres propios. Una de las causas de este fallo puede ser un idioma que no se corresponde con el del título del documento.");
                        break;
                    case ErrorType.BadDescription:
                        text = ml.ml_string(519, "El texto es poco descriptivo, no define bien el contenido del documento, o está muy repetido en Renvivo.\r\n\r\nPor favor, intenta establecer un valor que describa mejor el documento y su contenido.");
                        break;
                    case ErrorType.BadSet:
                        text = ml.ml_string(527, "El título no aporta información suficiente. Evita usar el nombre de la asignatura como título, o títulos como \"Lengua\", \"Examen de ingles\" o \"Filosofía tema 7\", ya que no identifican claramente el contenido del documento.");
                        break;
                    case ErrorType.TooShort:
                        text = ml.ml_string(526, "El texto es demasiado corto, o en el caso de las etiquetas, no hay suficientes etiquetas separadas por comas.");
                        break;
                    case ErrorType.Insult:
                        text = ml.ml_string(889, "El texto contiene un insulto o palabras malsonantes.");
                        break;
                    case ErrorType.Letterless:
                        text = ml.ml_string(524, "El texto no contiene ni una sola letra.");
                        break;
                    case ErrorType.RepeatedLetters:
                        text = ml.ml_string(523, "Una letra se repite más veces de lo esperado.");                    
                        break;
                    case ErrorType.TooManyConsonants:
                        text = ml.ml_string(522, "El texto contiene demasiadas consonantes consecutivas.");
                        break;
                    case ErrorType.Number:
                        text = ml.ml_string(521, "El texto es un número que no aporta información.");
                        break;
                    case ErrorType.BlackList:
                        text = ml.ml_string(520, "El texto pertenece a la lista negra de palabras sin significado.");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                if (!string.IsNullOrEmpty(report.ErrorMessage))
                {
                    text += "\r\n" + String.Format(ml.ml_string(528, "Texto conflictivo:\r\n{0}"), report.ErrorMessage);
                }

                lblDescription.Text = text;
                titleGuide.Visible = section == DocumentSection.Title;
            }
            catch (Exception exception)
            {
                exception.Data.Add("Section", section);
                exception.Data.Add("Section Report", report);
                exception.Data.Add("Report", _report);
            }
        }

        /// <summary>
        /// Puts a label and an editor in a panel docked to the top of sectionsPanel. Focus or hover
        /// on any of the three shows that section's description.
        /// </summary>
        private void AddSection(DocumentSection section, string title, EditorType editor, object defaultValue, object[] possibleValues = null)
        {
            KryptonLabel label = new KryptonLabel { Text = title, LabelStyle = LabelStyle.SuperTip };

            Control control;

            switch (editor)
            {
                case EditorType.TextBox:
                    // A non-string default value leaves the box empty.
                    control = new KryptonTextBox { Text = defaultValue as string, Width = 200, Left = 5 };
                    ((KryptonTextBox)control).TextChanged += (sender, e) => ValueChanged(section);
                    break;
                case EditorType.Link:
                    control = new KryptonLinkLabel { Text = defaultValue as string, Left = 5 };
                    ((KryptonLinkLabel) control).LinkClicked += (sender, e) => LinkClicked(section);
                    break;
                case EditorType.ComboBox:
                    // The selection is set before SelectedIndexChanged is subscribed, so the
                    // initial value does not start an analysis.
                    control = new KryptonComboBox
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Width = 200,
                        Left = 5
                    };
                    ((KryptonComboBox)control).Items.AddRange(possibleValues);
                    ((KryptonComboBox)control).SelectedItem = defaultValue;
                    ((KryptonComboBox)control).SelectedIndexChanged += (sender, e) => ValueChanged(section);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("editor");
            }

            // Places the editor just below the label inside the panel.
            control.Top = label.Height + 2;
            control.GotFocus += (sender, e) => ShowDescription(section);

            // The same padding for both providers keeps the success and error icons in one spot.
            errorProvider.SetIconPadding(control, 5);
            successProvider.SetIconPadding(control, 5);

            _editors.Add(section, control);

            Panel panel = new Panel { Dock = DockStyle.Top, AutoSizeMode = AutoSizeMode.GrowAndShrink, AutoSize = true };
            panel.Controls.Add(label);
            panel.Controls.Add(control);

            label.MouseEnter += (sender, e) => ShowDescription(section);
            control.MouseEnter += (sender, e) => ShowDescription(section);
            panel.MouseEnter += (sender, e) => ShowDescription(section);

            sectionsPanel.Controls.Add(panel);
            // Top-docked controls stack in reverse z-order, so bringing each new panel to the
            // front lists sections in LoadSections order.
            panel.BringToFront();
        }

        /// <summary>
        /// Called from worker DoWork, so values are read through SafeControlInvoke. Returns the
        /// text for a text box and the selected item for a combo box. Link editors give null.
        /// </summary>
        private object GetValueForSection(DocumentSection section)
        {
            var editor = _editors[section];

            if (editor is KryptonTextBox)
            {
                return editor.SafeControlInvoke(c => c.Text);
            }
            if (editor is KryptonComboBox)
            {
                return editor.SafeControlInvoke(c => ((KryptonComboBox) c).SelectedItem);
            }
            return null;
        }

        /// <summary>
        /// Each edit creates a new worker that analyzes one section using the UseDocumentAnalyzer
        /// setting rather than StrictMode. The title gets a Delay of 500 and other sections 0.
        /// Passing useDelay as false runs the title check without waiting.
        /// </summary>
        private void ValueChanged(DocumentSection section, bool useDelay = true)
        {
            ShowDescription(section);

            var worker = new BackgroundOperation<DocumentSection, DocumentSectionQualityReport>
            {
                Delay = section == DocumentSection.Title ? 500 : 0
            };

            // Counting at start and decrementing on completion lets overlapping workers share a
            // single Analyzing state.
            worker.BeforeDoWork += (sender, e) =>
            {
                CurrentStatus = Status.Analyzing;
                _runningThreads++;
            };
            worker.DoWork += (sender, e) =>
            {
                e.Result = _analyzer.AnalyzeSection(
                    _document,
                    e.Argument,
                    GetValueForSection(e.Argument),
                    Properties.Settings.Default.UseDocumentAnalyzer
                    );
            };
            worker.OperationCompleted += (sender, e) =>
            {
                if (e.Success)
                {
                    var result = e.Result;
                    // The fresh section result replaces the old one in the shared report before
                    // the icon is refreshed.
                    _report[result.Section] = result;
                    UpdateSection(result.Section);
                    // A language result also sets the analyzer's Language (null when none is
                    // selected) and re-checks the title straight away under the new setting.
                    if (result.Section == DocumentSection.Language)
                    {
                        var language = GetValueForSection(DocumentSection.Language) as WebLanguage;

                        _analyzer.Language = language == null ? null : language.Value;
                        ValueChanged(DocumentSection.Title, false);
                    }
                }
                _runningThreads--;
                if (_runningThreads == 0)
                {
                    CurrentStatus = Status.Idle;
                }
            };

            // Only title workers are tracked and cancelled; checks for other sections may overlap.
            if (section == DocumentSection.Title)
            {
                if (_titleAnalyzerWorker != null)
                {
                    _titleAnalyzerWorker.Cancel();
                }
                _titleAnalyzerWorker = worker;
            }
            worker.Run(section, useDelay);
        }


        /// <summary>
        /// The Text link closes the form through the button that saves: the correcting button in
        /// dialog mode, the accept button otherwise. PerformClick applies that button's
        /// DialogResult.
        /// </summary>
        private void LinkClicked(DocumentSection section)
        {
            if (section == DocumentSection.Text)
            {
                if (DialogMode)
                {
                    bCancel.PerformClick();
                }
                else
                {
                    bAccept.PerformClick();
                }
            }
        }

        /// <summary>
        /// Handler for the titleGuide link, which ShowDescription shows only for the Title section.
        /// </summary>
        private void ShowTitleGuide(object sender, EventArgs e)
        {
            var msg = ml.ml_string(530, "El título de un documento es uno de sus parámetros más importantes, puesto que permite obtener, de un vistazo rápido, una idea general sobre su contenido. Es por eso por lo que a la hora de escoger un título, este debe de ser el más adecuado y descriptivo posible, de manera que si decides subirlo a Renvivo, el resto de usuarios puedan acceder a él y utilizarlo sin demasiada dificultad.\r\n\r\nUn buen método para titular puede ser utilizar el mismo nombre que el tema (o temas) del libro que se está estudiando, por ejemplo, si el documento está relacionado con el tema 2 del libro de Historia, y ese tema se llama La Romanización, ese título podría ser adecuado para el documento.");
            KryptonMessageBox.Show(this, msg, ml.ml_string(529, "Guía para titular documentos"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private KryptonWrapLabel lblDescription;
        private KryptonLinkLabel titleGuide;
        private KryptonButton bAccept;
        private KryptonButton bCancel;
        private Panel analyzingPanel;
        /// <summary>
        /// Two ErrorProviders: one shows problems, and the other shows the confirmation message for
        /// a correct section.
        /// </summary>
        private ErrorProvider errorProvider;
        private ErrorProvider successProvider;
        private Panel sectionsPanel;

        /// <summary>
        /// The components container owns both error providers, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most layout comes from the form's resources. AcceptButton and CancelButton bind Enter
        /// and Escape to the two buttons. The Load, FormClosing and FormClosed handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            PictureBox waitingImage;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentInfo));
            this.sectionsPanel = new Panel();
            this.bAccept = new KryptonButton();
            this.bCancel = new KryptonButton();
            this.lblDescription = new KryptonWrapLabel();
            this.titleGuide = new KryptonLinkLabel();
            this.analyzingPanel = new Panel();
            this.errorProvider = new ErrorProvider(this.components);
            this.successProvider = new ErrorProvider(this.components);
            waitingImage = new PictureBox();
            KryptonLabel analyzingPanelLabel = new KryptonLabel();
            ((ISupportInitialize)(waitingImage)).BeginInit();
            this.analyzingPanel.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.successProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // waitingImage
            // 
            waitingImage.BackColor = System.Drawing.Color.Transparent;
            waitingImage.Image = Resources.progress_circle;
            resources.ApplyResources(waitingImage, "waitingImage");
            waitingImage.Name = "waitingImage";
            waitingImage.TabStop = false;
            // 
            // analyzingPanelLabel
            // 
            analyzingPanelLabel.LabelStyle = LabelStyle.ToolTip;
            resources.ApplyResources(analyzingPanelLabel, "analyzingPanelLabel");
            analyzingPanelLabel.Name = "analyzingPanelLabel";
            analyzingPanelLabel.Values.Text = resources.GetString("analyzingPanelLabel.Values.Text");
            // 
            // sectionsPanel
            // 
            this.sectionsPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.sectionsPanel, "sectionsPanel");
            this.sectionsPanel.Name = "sectionsPanel";
            // 
            // bAccept
            // 
            resources.ApplyResources(this.bAccept, "bAccept");
            this.bAccept.DialogResult = DialogResult.OK;
            this.bAccept.Name = "bAccept";
            this.bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            this.bAccept.Click += new EventHandler(this.bAccept_Click);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.lblDescription.Name = "lblDescription";
            // 
            // titleGuide
            // 
            resources.ApplyResources(this.titleGuide, "titleGuide");
            this.titleGuide.Name = "titleGuide";
            this.titleGuide.Values.Image = Resources.help_small;
            this.titleGuide.Values.Text = resources.GetString("titleGuide.Values.Text");
            this.titleGuide.LinkClicked += new EventHandler(this.ShowTitleGuide);
            // 
            // analyzingPanel
            // 
            this.analyzingPanel.BackColor = System.Drawing.Color.Transparent;
            this.analyzingPanel.Controls.Add(analyzingPanelLabel);
            this.analyzingPanel.Controls.Add(waitingImage);
            resources.ApplyResources(this.analyzingPanel, "analyzingPanel");
            this.analyzingPanel.Name = "analyzingPanel";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // successProvider
            // 
            this.successProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.successProvider.ContainerControl = this;
            resources.ApplyResources(this.successProvider, "successProvider");
            // 
            // DocumentInfo
            // 
            this.AcceptButton = this.bAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.sectionsPanel);
            this.Controls.Add(this.analyzingPanel);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.titleGuide);
            this.Controls.Add(this.bAccept);
            this.Controls.Add(this.lblDescription);
            this.Name = "DocumentInfo";
            this.ShowIcon = false;
            this.TitleImage = Resources.doc_properties;
            this.UseGlass = true;
            this.FormClosing += new FormClosingEventHandler(this.DocumentInfo_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.DocumentInfo_FormClosed);
            this.Load += new EventHandler(this.DocumentInfo_Load);
            ((ISupportInitialize)(waitingImage)).EndInit();
            this.analyzingPanel.ResumeLayout(false);
            this.analyzingPanel.PerformLayout();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.successProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
