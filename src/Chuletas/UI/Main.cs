/*
 * Hosts the main ribbon window of a document editor, which forwards ribbon commands to the current
 * DocumentEditor and mirrors the editor's selection state back onto the ribbon. The constructor
 * migrates or resets saved settings, may show a welcome dialog, builds the controls and editor,
 * and then loads a welcome, empty or given document. UpdateEditorUI syncs the ribbon from the
 * editor; while it runs, the shared _disableUpdates flag stops the change handlers for font name,
 * font size and document size from writing those values back. UpdateContext adds contextual ribbon
 * tabs, one per kind of selected object, the first time each kind is seen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Html;
using System.Windows.Forms;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Docking;

using MultiLang;

using Chuletas.Properties;

namespace Chuletas.UI
{
	internal partial class Main : KryptonForm
	{
		private Document _document = null;
		private int _documentsCreated = 0;
		private DocumentEditor _editor = null;
		/// <summary>
		/// Set only while UpdateEditorUI is copying editor state onto ribbon controls, so handlers
		/// fired by those assignments can tell programmatic changes from user edits.
		/// </summary>
		private bool _disableUpdates = false;
		
		private Layout _currentLayout;
		
		/// <summary>
		/// One designer per context kind, created on first use and kept for the window's lifetime,
		/// so each contextual ribbon tab is added to the ribbon only once.
		/// </summary>
		private readonly Dictionary<Context, ContextualDesigner> _contextualDesigners =
			new Dictionary<Context, ContextualDesigner>();
		
		private IContainer components;
		private KryptonManager kryptonManager;
		private KryptonRibbon kryptonRibbon;
		private KryptonRibbonTab tabGeneral;
		private KryptonRibbonTab tabInsert;
		private KryptonRibbonTab tabOptions;
		private KryptonRibbonTab tabInformation;
		private KryptonRibbonTab tabHelp;
		private KryptonRibbonGroupTextBox docTitle;
		private KryptonRibbonGroupComboBox docSubject;
		private KryptonRibbonGroup groupInfo;
		private KryptonRibbonGroupComboBox docCourse;
		private KryptonRibbonGroupComboBox docLanguage;
		private KryptonRibbonGroupButton bSize;
		private KryptonRibbonGroupLabel lblDocWidth;
		private KryptonRibbonGroupNumericUpDown docWidth;
		private KryptonRibbonGroupLabel lblDocHeight;
		private KryptonRibbonGroupNumericUpDown docHeight;
		private KryptonRibbonGroupButtonEx bDocTemplate;
		private KryptonRibbonGroupButtonEx bDocStyle;
		private SymbolGallery symbolGallery;
		private KryptonRibbonGroupFontComboBox fontName;
		private KryptonRibbonGroupComboBoxEx fontSize;
		private KryptonRibbonGroupClusterButton bItalic;
		private KryptonRibbonGroupClusterButton bUnderline;
		private KryptonRibbonGroupClusterButton bSubscript;
		private KryptonRibbonGroupClusterButton bSuperscript;
		private KryptonRibbonGroupClusterButton bEraseFormat;
		private KryptonRibbonGroupClusterButton bAlignCenter;
		private KryptonRibbonGroupClusterButton bAlignLeft;
		private KryptonRibbonGroupClusterButton bList;
		private KryptonRibbonGroupClusterButton bOrderedList;
		private KryptonRibbonGroupButtonEx bTitle;
		private KryptonRibbonGroupClusterButton bAlignRight;
		private KryptonRibbonGroupClusterButton bAlignJustify;
		private KryptonRibbonGroupButton bWebSearch;
		private KryptonRibbonGroupButton bTranslator;
		private KryptonRibbonGroupButton bCompressText;
		private KryptonRibbonGroupButton bSpellChecker;
		private KryptonRibbonGroupButtonEx bSearch;
		private KryptonClientPanel kryptonClientPanel;
		private KryptonRibbonGroupClusterButton bBold;
		private KryptonRibbonGroupClusterColorButton bBackcolor;
		private KryptonRibbonGroupClusterColorButton bForecolor;
		private KryptonRibbonGroup groupFont;
		private KryptonRibbonGroup groupParagraph;
		private KryptonRibbonGroupClusterButton bEditHtml;
		private KryptonRibbonGroupCheckBox cContourBox;
		private KryptonRibbonGroupCheckBox cDoubleSide;
		private KryptonRibbonGroupCheckBox cFixedSize;
		private KryptonRibbonGroupButtonEx bZoom;
		private KryptonRibbonGroupButtonEx bSpacing;
		private KryptonRibbonGroupColorButton bDocBackground;
		private KryptonCommand undoCommand;
		private KryptonCommand redoCommand;
		private OpenFileDialog openFileDialog;
		private KryptonRibbonGroupTextBox docTags;
		private KryptonRibbonGroupButtonEx bWindowColors;
		private KryptonCommand copyCommand;
		private KryptonCommand cutCommand;
		private KryptonCommand pasteCommand;
		private SaveFileDialog saveDocumentFileDialog;
		private KryptonRibbonGroup groupPrinting;
		private KryptonRibbonGroup groupSize;
		private ButtonSpecAny bQATHide;
		private KryptonRibbonGroupButtonEx bLayout;
		private KryptonRibbonGroupButton bShowPreview;
		private KryptonRibbonGroupButton bHelpTricks;
		private KryptonRibbonGroup groupTools;
		private KryptonRibbonGroup groupInsertElements;
		private KryptonRibbonGroup groupSymbols;
		private KryptonRibbonGroupButtonEx bLanguage;
		private ButtonSpecAny bDetectLanguage;
		private ButtonSpecAny bGenerateKeywords;
		private DocumentWorkspace _documentWorkspace;
		private KryptonDockingManager kryptonDockingManager;
		private KryptonRibbonGroupButton bDesktopLayout;
		private KryptonRibbonGroupComboBox docSizeUnit;
		private MainStatusStrip mainStatusStrip;
		private KryptonContextMenuItems kryptonContextMenuItems2;
		private KryptonContextMenuItems kryptonContextMenuItems3;
		private KryptonContextMenuItems kryptonContextMenuItems4;
		private KryptonContextMenuItem kryptonContextMenuItem4;
		private KryptonContextMenuCheckBox kryptonContextMenuCheckBox2;
		private KryptonContextMenuColorColumns sectionNumberColor;
		private KryptonContextMenuColorColumns kryptonContextMenuColorColumns2;
		private KryptonContextMenuItems kryptonContextMenuItems7;
		private KryptonContextMenuItem kryptonContextMenuItem1;
		private KryptonContextMenuColorColumns kryptonContextMenuColorColumns3;
		private KryptonContextMenuCheckBox cShowWatermark;
		private KryptonContextMenuHeading kryptonContextMenuHeading3;
		private KryptonContextMenuItem menuDocumentSectionsPrintSettings;
		private KryptonContextMenuItem bSaveHtmlZoom;
		private KryptonContextMenuItem bSaveSeparatedImages;
		
		/// <summary>
		/// Read from the workspace on each access rather than cached here.
		/// </summary>
		public Document[] Documents
		{
			get { return _documentWorkspace.Documents; }
		}
		
		public Document CurrentDocument
		{
			get { return _document; }
		}

		public DocumentEditor CurrentEditor
		{
			get { return _editor; }
		}
		
		/// <summary>
		/// The order matters: settings are settled and the welcome dialog is shown before any
		/// control exists, and InitializeComponent and InitializeEditor run before anything is
		/// loaded into the editor.
		/// </summary>
		public Main(string path = null)
		{
			LanguageManager.LoadDefault();
			ShellUtils.LoadWindowIcon(this);
			
			DateTime lastConfig = Chuletas.Properties.Settings.Default.LastExecution;
			// A first run is recognised by a LastExecution that is unset (DateTime.MinValue) or
			// has year 2000.
			bool isFirstExecution = lastConfig == DateTime.MinValue || lastConfig.Year == 2000;
			// On a first run the stored settings are upgraded once, unless ConfigReset is set; if
			// the upgrade throws, the user is told and defaults are restored, and either way the
			// result is saved.
			if (isFirstExecution && !Chuletas.Properties.Settings.Default.ConfigReset) {
				try {
					Chuletas.Properties.Settings.Default.Upgrade();
				} catch (Exception) {
					MessageBox.Show(ml.ml_string(1000, "Se ha producido un error al cargar la configuración, se restaurarán los valores por defecto"));
					Chuletas.Properties.Settings.Default.Reset();
				}
				Chuletas.Properties.Settings.Default.Save();
				
				// Re-read after Upgrade, which may have brought in an earlier LastExecution and so
				// turned this into a non-first run.
				lastConfig = Chuletas.Properties.Settings.Default.LastExecution;
				isFirstExecution = lastConfig == DateTime.MinValue || lastConfig.Year == 2000;
			}
			// True only from September on, when more days have passed since the last run than the
			// current day of the month. On 10 September a last run of 20 August gives 21 > 10 and
			// shows the welcome; a last run of 5 September gives 5, which is not > 10.
			bool executedAfterYear = !isFirstExecution && (DateTime.Now.Month > 8 && (DateTime.Now - lastConfig).Days > DateTime.Now.Day);
			if (isFirstExecution || executedAfterYear) {
				using (Welcome welcome = new Welcome()) {
					welcome.ShowDialog();
				}
			}
			// Stamped after the checks above, so the next start compares against this run.
			Chuletas.Properties.Settings.Default.LastExecution = DateTime.Now;

			this.InitializeComponent();
			this.InitializeEditor();
			
			// The built-in welcome document replaces an empty one only on a first run outside
			// international mode; otherwise an empty document is opened when no path is given.
			if (isFirstExecution && !LanguageManager.InternationalMode) {
				LoadDocument(FormatCht.LoadContent(Chuletas.Properties.Resources.WelcomeDocument));
			} else {
				if (string.IsNullOrEmpty(path))
					LoadEmptyDocument();
				else
					LoadFile(path);
			}
		}
		
		void ShowAppOptions(object sender, EventArgs e)
		{
			using (Settings settings = new Settings()) {
				settings.Owner = this;
				settings.ShowDialog(this);
			}
		}

		void ExitApplication(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Returns at once until a document is loaded, because the editor state it reads belongs to
		/// that document.
		/// </summary>
		void UpdateEditorUI(object sender, System.EventArgs e)
		{
			if (_document == null)
				return;

			_disableUpdates = true;
			try {
				// Formatting state is copied only while the editor can format text, so the
				// controls keep their last values while the HTML code editor is active.
				if (_editor.CanFormatText)
				{
					fontName.Text = _editor.SelectionFontName;
					fontSize.SelectedItem = _editor.SelectionFontSize; 

					bBold.Checked = _editor.SelectionBold;
					bItalic.Checked = _editor.SelectionItalic;
					bUnderline.Checked = _editor.SelectionUnderline;
					bSubscript.Checked = _editor.SelectionSubscript;
					bSuperscript.Checked = _editor.SelectionSuperscript;

					bList.Checked = _editor.SelectionBullets;
					bOrderedList.Checked = _editor.SelectionNumbering;
					
					// Exactly one alignment button ends up checked for the four handled
					// alignments; any other value leaves all four unchecked.
					Alignment align = _editor.SelectionAlignment;
					bAlignCenter.Checked = (align == Alignment.Center);
					bAlignLeft.Checked = (align == Alignment.Left);
					bAlignRight.Checked = (align == Alignment.Right);
					bAlignJustify.Checked = (align == Alignment.Justify);
				}

				// Allow/Deny own text modification when inside a HTML code editor.
				if (groupFont.Tag == null || _editor.CanFormatText != (bool)groupFont.Tag) {
					groupFont.Tag = _editor.CanFormatText;
					bDocStyle.Enabled = _editor.CanFormatText;
					UIHelpers.SetRibbonGroupEnabled(groupFont, _editor.CanFormatText);
					UIHelpers.SetRibbonGroupEnabled(groupParagraph, _editor.CanFormatText);
					UIHelpers.SetRibbonGroupEnabled(groupTools, _editor.CanFormatText);
					UIHelpers.SetRibbonGroupEnabled(groupInsertElements, _editor.CanFormatText);
					UIHelpers.SetRibbonGroupEnabled(groupSymbols, _editor.CanFormatText);
				}

				// Both language helper buttons follow IsModifiersEnabled.
				bDetectLanguage.Enabled = bGenerateKeywords.Enabled = (IsModifiersEnabled()) ? ButtonEnabled.Container : ButtonEnabled.False;

				undoCommand.Enabled = _editor.CanUndo;
				redoCommand.Enabled = _editor.CanRedo;
				copyCommand.Enabled = _editor.CanCopy;
				cutCommand.Enabled = _editor.CanCut;
				pasteCommand.Enabled = _editor.CanPaste;
				
				// Called inside the try, so the ribbon tab switching it may cause also happens
				// with _disableUpdates set.
				UpdateContext();
			}
			finally {
				_disableUpdates = false;
			}
		}
		
		/// <summary>
		/// Scans the selected objects and builds a comma-separated context name from them. Objects
		/// of other types are skipped; with several objects of the same type the name repeats that
		/// type, and that context's designer ends up bound to the last one.
		/// </summary>
		private void UpdateContext()
		{
			Context? newContext = null;
			LoadContextDesigner newDesigner = null;
			
			HtmlObject[] elements = _editor.GetSelectedObjects();
			List<string> contexts = new List<string>();
			foreach (HtmlObject elem in elements) {
				if (elem is HtmlImage) {
					newContext = Context.Image;
					// Only a factory is stored here; it runs only when no designer for this
					// context exists yet.
					newDesigner = () => new ImageDesigner(_documentWorkspace);
				}
				else if (elem is HtmlTable) {
					newContext = Context.Table;
					newDesigner = () => new TableDesigner();
				}
				else if (elem is HtmlHyperlink) {
					newContext = Context.Hyperlink;
					newDesigner = () => new HyperlinkDesigner();
				}
				else if (elem is HtmlAbbreviation) {
					newContext = Context.Abbreviation;
					newDesigner = () => new AbbreviationDesigner();
				} else
					continue;
				contexts.Add(newContext.ToString());
				if (!_contextualDesigners.ContainsKey(newContext.Value)) {
					ContextualDesigner cd = newDesigner();
					// The tab's ContextName is the enum name, matching the strings added to
					// contexts, so the ribbon shows the tab whenever that name is in
					// SelectedContext.
					cd.Tab.ContextName = newContext.Value.ToString();
					kryptonRibbon.RibbonTabs.Add(cd.Tab);
					_contextualDesigners.Add(newContext.Value, cd);
				}
				ContextualDesigner designer = _contextualDesigners[newContext.Value];
				designer.Object = elem;
			}
			
			// An empty selection gives an empty string, which clears the contextual tabs.
			string ribbonContext = string.Join(",", contexts.ToArray());
			// Tabs are switched only when the context string changes, so a user who picked another
			// tab is not pulled back on every selection change. The first match in the fixed order
			// Abbreviation, Hyperlink, Image, Table becomes the selected tab.
			if (ribbonContext != kryptonRibbon.SelectedContext) {
				kryptonRibbon.SelectedContext = ribbonContext;
				foreach (Context context in new Context[] { Context.Abbreviation, Context.Hyperlink, Context.Image, Context.Table }) {
					if (contexts.Contains(context.ToString())) {
						kryptonRibbon.SelectedTab = _contextualDesigners[context].Tab;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// The text is read before EndLivePreview(true) runs, and the new font is then applied to
		/// the selection; skipped while the ribbon is being synced.
		/// </summary>
		void fontNameUpdated(object sender, EventArgs e)
		{
			if (!_disableUpdates) {
				string fname = fontName.Text;
				_editor.EndLivePreview(true);
				_editor.SelectionFontName = fname;
			}
		}

		void fontSizeUpdated(object sender, EventArgs e)
		{
			int size;
			// Sizes typed as non-integers, such as "10.5" or empty text, are ignored and leave the
			// editor unchanged.
			if (!_disableUpdates && int.TryParse(fontSize.Text, out size)) {
				_editor.EndLivePreview(true);
				_editor.SelectionFontSize = size;
			}
		}

		void bBold_Click(object sender, EventArgs e)
		{
			// Toggles read the editor's current state rather than the button's, so they invert
			// what the selection really has.
			_editor.SelectionBold = !_editor.SelectionBold;
		}

		void bItalic_Click(object sender, EventArgs e)
		{
			_editor.SelectionItalic = !_editor.SelectionItalic;
		}

		void bUnderline_Click(object sender, EventArgs e)
		{
			_editor.SelectionUnderline = !_editor.SelectionUnderline;
		}

		void bSubscript_Click(object sender, EventArgs e)
		{
			_editor.SelectionSubscript = !_editor.SelectionSubscript;
		}

		void bSuperscript_Click(object sender, EventArgs e)
		{
			_editor.SelectionSuperscript = !_editor.SelectionSuperscript;
		}
		
		void bList_Click(object sender, EventArgs e)
		{
			_editor.SelectionBullets = !_editor.SelectionBullets;
		}

		void bOrderedList_Click(object sender, EventArgs e)
		{
			_editor.SelectionNumbering = !_editor.SelectionNumbering;
		}
		
		void bAutoList_Click(object sender, EventArgs e)
		{
			// Rewrites the whole body through HtmlList.Process, whatever is selected.
			_editor.BodyHTML = HtmlList.Process(_editor.BodyHTML);
		}

		void bAlignLeft_Click(object sender, EventArgs e)
		{
			_editor.SelectionAlignment = Alignment.Left;
		}

		void bAlignRight_Click(object sender, EventArgs e)
		{
			_editor.SelectionAlignment = Alignment.Right;
		}

		void bAlignCenter_Click(object sender, EventArgs e)
		{
			_editor.SelectionAlignment = Alignment.Center;
		}

		void bAlignJustify_Click(object sender, EventArgs e)
		{
			_editor.SelectionAlignment = Alignment.Justify;
		}
		
		void bEnlargeFont_Click(object sender, EventArgs e)
		{
			// Steps the HTML font size by one level; increment and decrement handle any range
			// limits.
			_editor.SelectionHtmlFontSize++;
		}
		
		void bShrinkFont_Click(object sender, EventArgs e)
		{
			_editor.SelectionHtmlFontSize--;
		}
		
		void bDecreaseIndent_Click(object sender, EventArgs e)
		{
			_editor.Outdent();
		}

		void bIncreaseIndent_Click(object sender, EventArgs e)
		{
			_editor.Indent();
		}
		
		void bMenuHeading1_Click(object sender, EventArgs e)
		{
			SetParagraphStyle(ParagraphStyle.Level1Title);
		}
		
		void bMenuHeading2_Click(object sender, EventArgs e)
		{
			SetParagraphStyle(ParagraphStyle.Level2Title);
		}
		
		void bMenuHeading3_Click(object sender, EventArgs e)
		{
			SetParagraphStyle(ParagraphStyle.Level3Title);
		}
		
		void bMenuHeading4_Click(object sender, EventArgs e)
		{
			SetParagraphStyle(ParagraphStyle.Level4Title);
		}
		
		void bMenuHeadingParagraph_Click(object sender, EventArgs e)
		{
			SetParagraphStyle(ParagraphStyle.Normal);
		}
		
		/// <summary>
		/// EndLivePreview(true) comes first, and the heading or paragraph style is then applied to
		/// the selection.
		/// </summary>
		void SetParagraphStyle(ParagraphStyle style)
		{
			_editor.EndLivePreview(true);
			_editor.SelectionParagraphStyle = style;
		}
		
		void bEraseFormat_Click(object sender, EventArgs e)
		{
			_editor.ClearSelectionFormatting();
		}
		
		void bBackcolor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			_editor.SelectionBackColor = bBackcolor.SelectedColor;
		}
		
		void bForecolor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			_editor.SelectionForeColor = bForecolor.SelectedColor;
		}
		
		/// <summary>
		/// Clicking the colour button itself reapplies the colour already chosen; the handler only
		/// reads SelectedColor, so the null event args are never used.
		/// </summary>
		void bBackcolor_Click(object sender, EventArgs e)
		{
			bBackcolor_SelectedColorChanged(sender, null);
		}
		
		void bForecolor_Click(object sender, EventArgs e)
		{
			bForecolor_SelectedColorChanged(sender, null);
		}
		
		void menuTextCaseAllUpper_Click(object sender, EventArgs e)
		{
			DoCaseTransformation(CaseTransformation.AllUpper);
		}

		void menuTextCaseAllLower_Click(object sender, EventArgs e)
		{
			DoCaseTransformation(CaseTransformation.AllLower);
		}

		void menuTextCaseAlternate_Click(object sender, EventArgs e)
		{
			DoCaseTransformation(CaseTransformation.AlternateUpperLower);
		}
		
		void DoCaseTransformation(CaseTransformation transformation)
		{
			// With nothing selected the transformation applies to the whole body; otherwise only
			// the selected HTML is replaced.
			if (string.IsNullOrEmpty(_editor.SelectedHTML)) {
				_editor.BodyHTML = TextCase.DoHtmlTransformation(_editor.BodyHTML, transformation);
			} else {
				_editor.SelectedHTML = TextCase.DoHtmlTransformation(_editor.SelectedHTML, transformation);
			}
		}
		
		/// <summary>
		/// Modal dialogs like this one are disposed by the using block when closed, while the
		/// modeless windows opened with Show below are left to run on with this form as owner.
		/// </summary>
		void ShowFontDialog(object sender, EventArgs e)
		{
			using (FontSelector fs = new FontSelector(_documentWorkspace)) {
				fs.Owner = this;
				fs.ShowDialog(this);
			}
		}
		
		void undoCommand_Execute(object sender, System.EventArgs e)
		{
			_editor.Undo();
		}

		void redoCommand_Execute(object sender, System.EventArgs e)
		{
			_editor.Redo();
		}

		void copyCommand_Execute(object sender, System.EventArgs e)
		{
			_editor.Copy();
		}

		void cutCommand_Execute(object sender, System.EventArgs e)
		{
			_editor.Cut();
		}

		void pasteCommand_Execute(object sender, System.EventArgs e)
		{
			_editor.Paste();
		}

		void bPasteAsText_Click(object sender, EventArgs e)
		{
			_editor.Paste(PasteMode.AsText);
		}

		void bMenuPasteIgnoreSizes_Click(object sender, EventArgs e)
		{
			_editor.Paste(PasteMode.IgnoreFontSizes);
		}
		
		void ShowSearchControl(object sender, EventArgs e)
		{
			ShowDockControl(DockControls.Navigation, DockPosition.Left);
		}

		void ShowReplaceControl(object sender, EventArgs e)
		{
			ShowDockControl(DockControls.SearchReplace, DockPosition.Floating);
		}

		void ShowTranslator(object sender, EventArgs e)
		{
			Translator translator = new Translator();
			translator.Owner = this;
			translator.Show();
		}
		
		void bEditHtml_Click(object sender, EventArgs e)
		{
			// Checked is read before DisableModifiers and written back afterwards, so whatever
			// that call does to the button, the toggled state is what reaches the editor and stays
			// shown.
			bool oldValue = bEditHtml.Checked;
			DisableModifiers();
			_editor.HtmlCodeEditor = bEditHtml.Checked = oldValue;
		}

		void bSpellChecker_Click(object sender, EventArgs e)
		{
			// The spell checker is switched only if the document has text and a language; in every
			// case the button is then set from the editor, so a failed check undoes the click's
			// toggle.
			if (CheckDocumentHasText() && CheckLanguageSpecified()) {
				bool oldValue = bSpellChecker.Checked;
				DisableModifiers();
				_editor.SpellChecker = oldValue;
			}
			bSpellChecker.Checked = _editor.SpellChecker;
		}
		
		void bWebSearch_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The handler listens to all property changes of the button, so everything except
			// Checked is ignored.
			if (e.PropertyName != "Checked")
				return;

			if (bWebSearch.Checked)
				ShowDockControl(DockControls.WebSearch, DockPosition.Right);
			else
				HideDockControl(DockControls.WebSearch);
		}

		void bCompressText_Click(object sender, EventArgs e)
		{
			if (!CheckDocumentHasText())
				return;
			if (!CheckLanguageSpecified())
				return;

			// Array.IndexOf returns -1 when the document language is not in the supported list;
			// the check runs only after CheckLanguageSpecified has passed, and the user is told
			// and nothing opens.
			if (Array.IndexOf(TextCompressor.AvailableLanguages, _document.Language.Value) < 0) {
				KryptonMessageBox.Show(this, ml.ml_string(572, "Lo sentimos, el servicio de compresión de textos no está disponible para el idioma actual del documento."),
				                       ml.ml_string(567, "Aviso"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// DisableModifiers runs before the dialog opens, as in the synonym and summarizer
			// handlers.
			DisableModifiers();
			using (TextCompression textForm = new TextCompression(_documentWorkspace)) {
				textForm.Owner = this;
				textForm.ShowDialog(this);
			}
		}

		void bReplaceSynonyms_Click(object sender, EventArgs e)
		{
			if (!CheckDocumentHasText())
				return;
			if (!CheckLanguageSpecified())
				return;

			if (Array.IndexOf(Synonyms.AvailableLanguages, _document.Language.Value) < 0) {
				KryptonMessageBox.Show(this, ml.ml_string(571, "Lo sentimos, el servicio de reemplazado por sinónimos no está disponible para el idioma actual del documento."),
				                       ml.ml_string(567, "Aviso"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			DisableModifiers();
			using (SynonymReplace synonymForm = new SynonymReplace(_documentWorkspace)) {
				synonymForm.Owner = this;
				synonymForm.ShowDialog(this);
			}
		}

		void bSummarizer_Click(object sender, EventArgs e)
		{
			// Needs text only; unlike compression and synonyms it does not check the document
			// language.
			if (!CheckDocumentHasText())
				return;

			DisableModifiers();
			using (Summarizer summary = new Summarizer(_documentWorkspace)) {
				summary.Owner = this;
				summary.ShowDialog(this);
			}
		}

		void bWolfram_Click(object sender, EventArgs e)
		{
			WolframAlpha alpha = new WolframAlpha(_documentWorkspace);
			alpha.Owner = this;
			alpha.Show();
		}

		void ShowEquationEditor(object sender, EventArgs e)
		{
			EquationEditor equation = new EquationEditor(_documentWorkspace);
			equation.Owner = this;
			equation.Show();
		}

		void InsertImage(object sender, EventArgs e)
		{
			openFileDialog.Filter = FileDialogHelper.GetImageFilter();
			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				_editor.InsertImage(openFileDialog.FileName, false);
			}
		}
		
		void InsertHorizontalRule(object sender, EventArgs e)
		{
			_editor.InsertHorizontalRule(false);
		}
		
		void InsertAbbreviation(object sender, EventArgs e)
		{
			// Inserts a sample abbreviation and its expansion, localized through ml_string, for
			// the user to edit.
			_editor.InsertAbbreviation(ml.ml_string(570, "Ab."), ml.ml_string(2, "Abreviatura"), false);
		}
		
		void InsertQuote(object sender, EventArgs e)
		{
			// A localized filler paragraph is inserted as the quote's text.
			_editor.InsertQuote(ml.ml_string(569, "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Vestibulum a ante ut purus aliquam pellentesque. Suspendisse potenti. In sit amet risus quam, et egestas mauris. Nunc feugiat risus ut est facilisis condimentum. Sed et turpis velit, sit amet pharetra lacus."), false);
		}
		
		void InsertSymbol(string symbol)
		{
			_editor.InsertText(symbol, false);
		}

		void InsertHyperlink(object sender, EventArgs e)
		{
			_editor.InsertHyperlink();
		}
		
		void InsertKeyword(object sender, EventArgs e)
		{
			// Opens the keyword panel where the current layout keeps it, or floating when the
			// layout has it hidden.
			ShowDockControl(DockControls.Keyword, CurrentLayout.KeywordControl == DockPosition.Hidden ? DockPosition.Floating : CurrentLayout.KeywordControl);
		}

		void InsertTable(object sender, EventArgs e)
		{
			Table table = new Table(_documentWorkspace);
			table.Owner = this;
			table.Show();
		}

		void InsertChart(object sender, EventArgs e)
		{
			Chart chart = new Chart(_documentWorkspace);
			chart.Owner = this;
			chart.Show();
		}
		
		void DocSizeChanged(object sender, System.EventArgs e)
		{
			// Skipped while UpdateEditorUI is syncing controls; otherwise both spinner values are
			// converted from decimal to float and set on the document as one new size.
			if (!_disableUpdates) {
				_document.Size = new SizeF(
					(float)docWidth.Value,
					(float)docHeight.Value
				);
			}
		}
	}
}
