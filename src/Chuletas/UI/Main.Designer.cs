using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;

namespace Chuletas.UI
{
    partial class Main
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.bBold = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bItalic = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bUnderline = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bSubscript = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bSuperscript = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bBackcolor = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterColorButton();
            this.bForecolor = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterColorButton();
            this.bEraseFormat = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bAlignLeft = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bAlignCenter = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bAlignRight = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bAlignJustify = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bList = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.bOrderedList = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.undoCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
            this.redoCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
            this.bEditHtml = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.copyCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
            this.cutCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
            this.pasteCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
            this.bSearch = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bWebSearch = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bCompressText = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bSpellChecker = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bTranslator = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.fontName = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupFontComboBox();
            this.fontSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBoxEx();
            this.bTitle = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this._documentWorkspace = new DocumentWorkspace();
            this.docTitle = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox();
            this.docSubject = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.docCourse = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.docLanguage = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.bDetectLanguage = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.docTags = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox();
            this.bGenerateKeywords = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.bShowPreview = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bZoom = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bSpacing = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.cContourBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.cDoubleSide = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.cFixedSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.bSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.lblDocWidth = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            this.docWidth = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            this.lblDocHeight = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            this.docHeight = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            this.docSizeUnit = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.bDocStyle = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bDocBackground = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupColorButton();
            this.bDocTemplate = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bHelpTricks = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bSaveHtmlZoom = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bSaveSeparatedImages = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bLanguage = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bWindowColors = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bLayout = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            this.bDesktopLayout = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.cShowWatermark = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.sectionNumberColor = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.menuDocumentSectionsPrintSettings = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.groupInsertElements = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.groupSymbols = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.symbolGallery = new SymbolGallery();
            this.groupTools = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.bQATHide = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.groupPrinting = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.groupSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonRibbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.tabGeneral = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.groupFont = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.groupParagraph = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.tabInsert = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.tabOptions = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.tabInformation = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.groupInfo = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.tabHelp = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonClientPanel = new ComponentFactory.Krypton.Toolkit.KryptonClientPanel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDocumentFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.kryptonDockingManager = new ComponentFactory.Krypton.Docking.KryptonDockingManager();
            this.mainStatusStrip = new MainStatusStrip();
            this.kryptonContextMenuItems2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItems4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuCheckBox2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.kryptonContextMenuColorColumns2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuItems7 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuColorColumns3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuHeading3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            KryptonRibbonGroupCluster cluster1 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupCluster cluster2 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupCluster cluster3 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupCluster cluster4 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupCluster kryptonRibbonGroupCluster1 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton1 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupCluster kryptonRibbonGroupCluster2 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton2 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton3 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupCluster kryptonRibbonGroupCluster3 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton4 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton5 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroup group1 = new KryptonRibbonGroup();
            KryptonRibbonGroupTriple triple1 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton1 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton2 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButtonEx kryptonRibbonGroupButtonEx1 = new KryptonRibbonGroupButtonEx();
            KryptonContextMenu kryptonContextMenu1 = new KryptonContextMenu();
            KryptonContextMenuHeading kryptonContextMenuHeading1 = new KryptonContextMenuHeading();
            KryptonContextMenuItems kryptonContextMenuItems5 = new KryptonContextMenuItems();
            KryptonContextMenuItem kryptonContextMenuItem2 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem3 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem5 = new KryptonContextMenuItem();
            KryptonRibbonGroupLines lines1 = new KryptonRibbonGroupLines();
            KryptonContextMenu kryptonContextMenu2 = new KryptonContextMenu();
            KryptonContextMenuItems kryptonContextMenuItems6 = new KryptonContextMenuItems();
            KryptonContextMenuItem kryptonContextMenuItem6 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem7 = new KryptonContextMenuItem();
            KryptonRibbonGroupTriple triple2 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupTriple triple3 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton3 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton4 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupLines lines2 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupCluster kryptonRibbonGroupCluster5 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton7 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton8 = new KryptonRibbonGroupClusterButton();
            KryptonRibbonGroupCluster kryptonRibbonGroupCluster6 = new KryptonRibbonGroupCluster();
            KryptonRibbonGroupClusterButton kryptonRibbonGroupClusterButton9 = new KryptonRibbonGroupClusterButton();
            KryptonContextMenu kryptonContextMenu3 = new KryptonContextMenu();
            KryptonContextMenuHeading kryptonContextMenuHeading2 = new KryptonContextMenuHeading();
            KryptonContextMenuItems kryptonContextMenuItems8 = new KryptonContextMenuItems();
            KryptonContextMenuItem kryptonContextMenuItem8 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem9 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem10 = new KryptonContextMenuItem();
            KryptonRibbonGroupLines lines3 = new KryptonRibbonGroupLines();
            ContextMenuStrip menuHeading = new ContextMenuStrip(this.components);
            ToolStripMenuItem bMenuHeading1 = new ToolStripMenuItem();
            ToolStripMenuItem bMenuHeading2 = new ToolStripMenuItem();
            ToolStripMenuItem bMenuHeading3 = new ToolStripMenuItem();
            ToolStripMenuItem bMenuHeading4 = new ToolStripMenuItem();
            ToolStripMenuItem bMenuHeadingParagraph = new ToolStripMenuItem();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple1 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton5 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton6 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton7 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple2 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton8 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton9 = new KryptonRibbonGroupButton();
            DateTimeMenu insertDateTime = new DateTimeMenu();
            KryptonRibbonGroupButton kryptonRibbonGroupButton10 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton11 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton12 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupLines lines4 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupLabel lblDocTitle = new KryptonRibbonGroupLabel();
            KryptonRibbonGroupLabel kryptonRibbonGroupLabel1 = new KryptonRibbonGroupLabel();
            KryptonRibbonGroupLines lines5 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupLabel kryptonRibbonGroupLabel2 = new KryptonRibbonGroupLabel();
            KryptonRibbonGroupLabel lblDocLanguage = new KryptonRibbonGroupLabel();
            KryptonRibbonGroupLines lines6 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupLabel lblDocumentTags = new KryptonRibbonGroupLabel();
            KryptonRibbonGroupTriple triple4 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupLines lines7 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple3 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupLines lines8 = new KryptonRibbonGroupLines();
            KryptonRibbonGroupLabel lblDocSizeUnit = new KryptonRibbonGroupLabel();
            KryptonRibbonGroup groupPresentation = new KryptonRibbonGroup();
            KryptonRibbonGroupTriple triple5 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroup groupAbout = new KryptonRibbonGroup();
            KryptonRibbonGroupTriple triple6 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton13 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupButton kryptonRibbonGroupButton14 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupTriple triple7 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton15 = new KryptonRibbonGroupButton();
            KryptonRibbonGroup kryptonRibbonGroup2 = new KryptonRibbonGroup();
            KryptonRibbonGroupTriple triple8 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton16 = new KryptonRibbonGroupButton();
            KryptonRibbonContext kryptonRibbonContext1 = new KryptonRibbonContext();
            KryptonRibbonContext kryptonRibbonContext2 = new KryptonRibbonContext();
            KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1 = new KryptonRibbonGroupSeparator();
            KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2 = new KryptonRibbonGroupSeparator();
            ButtonSpecAppMenu appMenuOptions = new ButtonSpecAppMenu();
            ButtonSpecAppMenu appMenuExit = new ButtonSpecAppMenu();
            KryptonContextMenuItem kryptonContextMenuItem12 = new KryptonContextMenuItem();
            KryptonContextMenuItems kryptonContextMenuItems9 = new KryptonContextMenuItems();
            KryptonContextMenuHeading kryptonContextMenuHeading4 = new KryptonContextMenuHeading();
            KryptonContextMenuItem bMenuNewDocument = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem13 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem14 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem16 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem17 = new KryptonContextMenuItem();
            KryptonContextMenuItems kryptonContextMenuItems10 = new KryptonContextMenuItems();
            KryptonContextMenuHeading kryptonContextMenuHeading5 = new KryptonContextMenuHeading();
            KryptonContextMenuItem bMenuSaveCht = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuSaveWord = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuSavePdf = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuSaveHtml = new KryptonContextMenuItem();
            KryptonContextMenuSeparator kryptonContextMenuSeparator1 = new KryptonContextMenuSeparator();
            KryptonContextMenuItem kryptonContextMenuItem18 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem19 = new KryptonContextMenuItem();
            KryptonContextMenuItem kryptonContextMenuItem20 = new KryptonContextMenuItem();
            KryptonContextMenuItems kryptonContextMenuItems12 = new KryptonContextMenuItems();
            KryptonContextMenuHeading kryptonContextMenuHeading9 = new KryptonContextMenuHeading();
            KryptonContextMenuItem bMenuPrint = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuQuickPrint = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuPreview = new KryptonContextMenuItem();
            KryptonContextMenuItem bMenuConfigurePage = new KryptonContextMenuItem();
            KryptonContextMenuSeparator kryptonContextMenuSeparator2 = new KryptonContextMenuSeparator();
            KryptonRibbonQATButton kryptonRibbonQATButton1 = new KryptonRibbonQATButton();
            KryptonRibbonQATButton kryptonRibbonQATButton2 = new KryptonRibbonQATButton();
            KryptonRibbonGroup kryptonRibbonGroup3 = new KryptonRibbonGroup();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple4 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple5 = new KryptonRibbonGroupTriple();
            KryptonRibbonQATButton kryptonRibbonQATButton3 = new KryptonRibbonQATButton();
            KryptonRibbonQATButton kryptonRibbonQATButton4 = new KryptonRibbonQATButton();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple6 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton bInsertChart = new KryptonRibbonGroupButton();
            KryptonRibbonContext kryptonRibbonContext3 = new KryptonRibbonContext();
            KryptonRibbonContext kryptonRibbonContext4 = new KryptonRibbonContext();
            KryptonContextMenuItem bMenuCleanHtml = new KryptonContextMenuItem();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple7 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton17 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple8 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton18 = new KryptonRibbonGroupButton();
            KryptonRibbonGroupTriple kryptonRibbonGroupTriple9 = new KryptonRibbonGroupTriple();
            KryptonRibbonGroupButton kryptonRibbonGroupButton20 = new KryptonRibbonGroupButton();
            KryptonContextMenu kryptonContextMenu4 = new KryptonContextMenu();
            KryptonContextMenuItems kryptonContextMenuItems11 = new KryptonContextMenuItems();
            KryptonContextMenuItem menuDocumentWatermarkItems = new KryptonContextMenuItem();
            KryptonContextMenuHeading kryptonContextMenuHeading6 = new KryptonContextMenuHeading();
            KryptonContextMenuHeading kryptonContextMenuHeading7 = new KryptonContextMenuHeading();
            KryptonContextMenuSeparator kryptonContextMenuSeparator3 = new KryptonContextMenuSeparator();
            KryptonContextMenuHeading kryptonContextMenuHeading8 = new KryptonContextMenuHeading();
            menuHeading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonRibbon)).BeginInit();
            this.kryptonClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cluster1
            // 
            cluster1.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bBold,
		this.bItalic,
		this.bUnderline,
		this.bSubscript,
		this.bSuperscript});
            // 
            // bBold
            // 
            this.bBold.ButtonType = GroupButtonType.Check;
            this.bBold.ImageSmall = global::Chuletas.Properties.Resources.text_bold;
            resources.ApplyResources(this.bBold, "bBold");
            this.bBold.Click += new System.EventHandler(this.bBold_Click);
            // 
            // bItalic
            // 
            this.bItalic.ButtonType = GroupButtonType.Check;
            this.bItalic.ImageSmall = global::Chuletas.Properties.Resources.text_italic;
            resources.ApplyResources(this.bItalic, "bItalic");
            this.bItalic.Click += new System.EventHandler(this.bItalic_Click);
            // 
            // bUnderline
            // 
            this.bUnderline.ButtonType = GroupButtonType.Check;
            this.bUnderline.ImageSmall = global::Chuletas.Properties.Resources.text_underline;
            resources.ApplyResources(this.bUnderline, "bUnderline");
            this.bUnderline.Click += new System.EventHandler(this.bUnderline_Click);
            // 
            // bSubscript
            // 
            this.bSubscript.ButtonType = GroupButtonType.Check;
            this.bSubscript.ImageSmall = global::Chuletas.Properties.Resources.text_subscript;
            resources.ApplyResources(this.bSubscript, "bSubscript");
            this.bSubscript.Click += new System.EventHandler(this.bSubscript_Click);
            // 
            // bSuperscript
            // 
            this.bSuperscript.ButtonType = GroupButtonType.Check;
            this.bSuperscript.ImageSmall = global::Chuletas.Properties.Resources.text_superscript;
            resources.ApplyResources(this.bSuperscript, "bSuperscript");
            this.bSuperscript.Click += new System.EventHandler(this.bSuperscript_Click);
            // 
            // cluster2
            // 
            cluster2.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bBackcolor,
		this.bForecolor});
            // 
            // bBackcolor
            // 
            this.bBackcolor.ImageSmall = global::Chuletas.Properties.Resources.text_backcolor;
            this.bBackcolor.RecentColors = new Color[0];
            resources.ApplyResources(this.bBackcolor, "bBackcolor");
            this.bBackcolor.Click += new System.EventHandler(this.bBackcolor_Click);
            this.bBackcolor.SelectedColorChanged += new System.EventHandler<ColorEventArgs>(this.bBackcolor_SelectedColorChanged);
            // 
            // bForecolor
            // 
            this.bForecolor.ImageSmall = global::Chuletas.Properties.Resources.text_color;
            this.bForecolor.RecentColors = new Color[0];
            resources.ApplyResources(this.bForecolor, "bForecolor");
            this.bForecolor.Click += new System.EventHandler(this.bForecolor_Click);
            this.bForecolor.SelectedColorChanged += new System.EventHandler<ColorEventArgs>(this.bForecolor_SelectedColorChanged);
            // 
            // cluster3
            // 
            cluster3.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bEraseFormat});
            // 
            // bEraseFormat
            // 
            this.bEraseFormat.ImageSmall = global::Chuletas.Properties.Resources.text_erase_format;
            resources.ApplyResources(this.bEraseFormat, "bEraseFormat");
            this.bEraseFormat.Click += new System.EventHandler(this.bEraseFormat_Click);
            // 
            // cluster4
            // 
            cluster4.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bAlignLeft,
		this.bAlignCenter,
		this.bAlignRight,
		this.bAlignJustify});
            // 
            // bAlignLeft
            // 
            this.bAlignLeft.ButtonType = GroupButtonType.Check;
            this.bAlignLeft.ImageSmall = global::Chuletas.Properties.Resources.text_align_left;
            resources.ApplyResources(this.bAlignLeft, "bAlignLeft");
            this.bAlignLeft.Click += new System.EventHandler(this.bAlignLeft_Click);
            // 
            // bAlignCenter
            // 
            this.bAlignCenter.ButtonType = GroupButtonType.Check;
            this.bAlignCenter.ImageSmall = global::Chuletas.Properties.Resources.text_align_center;
            resources.ApplyResources(this.bAlignCenter, "bAlignCenter");
            this.bAlignCenter.Click += new System.EventHandler(this.bAlignCenter_Click);
            // 
            // bAlignRight
            // 
            this.bAlignRight.ButtonType = GroupButtonType.Check;
            this.bAlignRight.ImageSmall = global::Chuletas.Properties.Resources.text_align_right;
            resources.ApplyResources(this.bAlignRight, "bAlignRight");
            this.bAlignRight.Click += new System.EventHandler(this.bAlignRight_Click);
            // 
            // bAlignJustify
            // 
            this.bAlignJustify.ButtonType = GroupButtonType.Check;
            this.bAlignJustify.ImageSmall = global::Chuletas.Properties.Resources.text_align_justify;
            resources.ApplyResources(this.bAlignJustify, "bAlignJustify");
            this.bAlignJustify.Click += new System.EventHandler(this.bAlignJustify_Click);
            // 
            // kryptonRibbonGroupCluster1
            // 
            kryptonRibbonGroupCluster1.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bList,
		this.bOrderedList,
		kryptonRibbonGroupClusterButton1});
            // 
            // bList
            // 
            this.bList.ButtonType = GroupButtonType.Check;
            this.bList.ImageSmall = global::Chuletas.Properties.Resources.text_list_bullets;
            resources.ApplyResources(this.bList, "bList");
            this.bList.Click += new System.EventHandler(this.bList_Click);
            // 
            // bOrderedList
            // 
            this.bOrderedList.ButtonType = GroupButtonType.Check;
            this.bOrderedList.ImageSmall = global::Chuletas.Properties.Resources.text_list_numbers;
            resources.ApplyResources(this.bOrderedList, "bOrderedList");
            this.bOrderedList.Click += new System.EventHandler(this.bOrderedList_Click);
            // 
            // kryptonRibbonGroupClusterButton1
            // 
            kryptonRibbonGroupClusterButton1.ImageSmall = global::Chuletas.Properties.Resources.text_list_auto;
            resources.ApplyResources(kryptonRibbonGroupClusterButton1, "bAutoList");
            kryptonRibbonGroupClusterButton1.Click += new System.EventHandler(this.bAutoList_Click);
            // 
            // kryptonRibbonGroupCluster2
            // 
            kryptonRibbonGroupCluster2.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupClusterButton2,
		kryptonRibbonGroupClusterButton3});
            // 
            // kryptonRibbonGroupClusterButton2
            // 
            kryptonRibbonGroupClusterButton2.ImageSmall = global::Chuletas.Properties.Resources.text_indent_remove;
            resources.ApplyResources(kryptonRibbonGroupClusterButton2, "bDecreaseIndent");
            kryptonRibbonGroupClusterButton2.Click += new System.EventHandler(this.bDecreaseIndent_Click);
            // 
            // kryptonRibbonGroupClusterButton3
            // 
            kryptonRibbonGroupClusterButton3.ImageSmall = global::Chuletas.Properties.Resources.text_indent;
            resources.ApplyResources(kryptonRibbonGroupClusterButton3, "bIncreaseIndent");
            kryptonRibbonGroupClusterButton3.Click += new System.EventHandler(this.bIncreaseIndent_Click);
            // 
            // kryptonRibbonGroupCluster3
            // 
            kryptonRibbonGroupCluster3.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupClusterButton4,
		kryptonRibbonGroupClusterButton5,
		this.bEditHtml});
            // 
            // kryptonRibbonGroupClusterButton4
            // 
            resources.ApplyResources(kryptonRibbonGroupClusterButton4, "bUndo");
            kryptonRibbonGroupClusterButton4.KryptonCommand = this.undoCommand;
            // 
            // undoCommand
            // 
            this.undoCommand.ImageSmall = global::Chuletas.Properties.Resources.edit_undo;
            resources.ApplyResources(this.undoCommand, "undoCommand");
            this.undoCommand.Execute += new System.EventHandler(this.undoCommand_Execute);
            // 
            // kryptonRibbonGroupClusterButton5
            // 
            resources.ApplyResources(kryptonRibbonGroupClusterButton5, "bRedo");
            kryptonRibbonGroupClusterButton5.KryptonCommand = this.redoCommand;
            // 
            // redoCommand
            // 
            this.redoCommand.ImageSmall = global::Chuletas.Properties.Resources.edit_redo;
            resources.ApplyResources(this.redoCommand, "redoCommand");
            this.redoCommand.Execute += new System.EventHandler(this.redoCommand_Execute);
            // 
            // bEditHtml
            // 
            this.bEditHtml.ButtonType = GroupButtonType.Check;
            this.bEditHtml.ImageSmall = global::Chuletas.Properties.Resources.edit_html;
            resources.ApplyResources(this.bEditHtml, "bEditHtml");
            this.bEditHtml.Click += new System.EventHandler(this.bEditHtml_Click);
            // 
            // groupEdit
            // 
            group1.DialogBoxLauncher = false;
            group1.Image = global::Chuletas.Properties.Resources.edit_find;
            group1.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple1,
		lines1});
            resources.ApplyResources(group1, "groupEdit");
            // 
            // triple1
            // 
            triple1.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton1,
		kryptonRibbonGroupButton2,
		kryptonRibbonGroupButtonEx1});
            triple1.MaximumSize = GroupItemSize.Medium;
            // 
            // kryptonRibbonGroupButton1
            // 
            resources.ApplyResources(kryptonRibbonGroupButton1, "bCopy");
            kryptonRibbonGroupButton1.KryptonCommand = this.copyCommand;
            // 
            // copyCommand
            // 
            this.copyCommand.ImageSmall = global::Chuletas.Properties.Resources.edit_copy;
            resources.ApplyResources(this.copyCommand, "copyCommand");
            this.copyCommand.Execute += new System.EventHandler(this.copyCommand_Execute);
            // 
            // kryptonRibbonGroupButton2
            // 
            resources.ApplyResources(kryptonRibbonGroupButton2, "bCut");
            kryptonRibbonGroupButton2.KryptonCommand = this.cutCommand;
            // 
            // cutCommand
            // 
            this.cutCommand.ImageSmall = global::Chuletas.Properties.Resources.edit_cut;
            resources.ApplyResources(this.cutCommand, "cutCommand");
            this.cutCommand.Execute += new System.EventHandler(this.cutCommand_Execute);
            // 
            // kryptonRibbonGroupButtonEx1
            // 
            kryptonRibbonGroupButtonEx1.ButtonType = GroupButtonType.Split;
            resources.ApplyResources(kryptonRibbonGroupButtonEx1, "bPaste");
            kryptonRibbonGroupButtonEx1.KryptonCommand = this.pasteCommand;
            kryptonRibbonGroupButtonEx1.KryptonContextMenu = kryptonContextMenu1;
            // 
            // pasteCommand
            // 
            this.pasteCommand.ImageSmall = global::Chuletas.Properties.Resources.edit_paste;
            resources.ApplyResources(this.pasteCommand, "pasteCommand");
            this.pasteCommand.Execute += new System.EventHandler(this.pasteCommand_Execute);
            // 
            // kryptonContextMenu1
            // 
            kryptonContextMenu1.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading1,
		kryptonContextMenuItems5});
            // 
            // kryptonContextMenuHeading1
            // 
            resources.ApplyResources(kryptonContextMenuHeading1, "menuPasteHeading");
            // 
            // kryptonContextMenuItems5
            // 
            kryptonContextMenuItems5.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItem2,
		kryptonContextMenuItem3,
		kryptonContextMenuItem5});
            // 
            // kryptonContextMenuItem2
            // 
            kryptonContextMenuItem2.Image = global::Chuletas.Properties.Resources.edit_paste_normal;
            resources.ApplyResources(kryptonContextMenuItem2, "bMenuPaste");
            kryptonContextMenuItem2.Click += new System.EventHandler(this.pasteCommand_Execute);
            // 
            // kryptonContextMenuItem3
            // 
            kryptonContextMenuItem3.Image = global::Chuletas.Properties.Resources.edit_paste_plain;
            resources.ApplyResources(kryptonContextMenuItem3, "bMenuPasteText");
            kryptonContextMenuItem3.Click += new System.EventHandler(this.bPasteAsText_Click);
            // 
            // kryptonContextMenuItem5
            // 
            resources.ApplyResources(kryptonContextMenuItem5, "bMenuPasteIgnoreSizes");
            kryptonContextMenuItem5.Click += new System.EventHandler(this.bMenuPasteIgnoreSizes_Click);
            // 
            // lines1
            // 
            lines1.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bSearch,
		kryptonRibbonGroupCluster3});
            lines1.MaximumSize = GroupItemSize.Medium;
            // 
            // bSearch
            // 
            this.bSearch.ButtonType = GroupButtonType.Split;
            this.bSearch.ImageLarge = global::Chuletas.Properties.Resources.edit_find;
            this.bSearch.ImageSmall = global::Chuletas.Properties.Resources.edit_find;
            this.bSearch.KryptonContextMenu = kryptonContextMenu2;
            resources.ApplyResources(this.bSearch, "bSearch");
            this.bSearch.Click += new System.EventHandler(this.ShowSearchControl);
            // 
            // kryptonContextMenu2
            // 
            kryptonContextMenu2.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItems6});
            // 
            // kryptonContextMenuItems6
            // 
            kryptonContextMenuItems6.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItem6,
		kryptonContextMenuItem7});
            // 
            // kryptonContextMenuItem6
            // 
            kryptonContextMenuItem6.Image = global::Chuletas.Properties.Resources.edit_find_small;
            resources.ApplyResources(kryptonContextMenuItem6, "bMenuSearch");
            kryptonContextMenuItem6.Click += new System.EventHandler(this.ShowSearchControl);
            // 
            // kryptonContextMenuItem7
            // 
            kryptonContextMenuItem7.Image = global::Chuletas.Properties.Resources.edit_replace;
            resources.ApplyResources(kryptonContextMenuItem7, "bMenuReplace");
            kryptonContextMenuItem7.Click += new System.EventHandler(this.ShowReplaceControl);
            // 
            // triple2
            // 
            triple2.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bWebSearch,
		this.bCompressText,
		this.bSpellChecker});
            // 
            // bWebSearch
            // 
            this.bWebSearch.ButtonType = GroupButtonType.Check;
            this.bWebSearch.ImageLarge = global::Chuletas.Properties.Resources.tools_web_search;
            this.bWebSearch.ImageSmall = global::Chuletas.Properties.Resources.tools_web_search;
            resources.ApplyResources(this.bWebSearch, "bWebSearch");
            this.bWebSearch.ToolTipImage = global::Chuletas.Properties.Resources.tools_web_search;
            this.bWebSearch.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.bWebSearch_PropertyChanged);
            // 
            // bCompressText
            // 
            this.bCompressText.ImageLarge = global::Chuletas.Properties.Resources.tools_compress;
            this.bCompressText.ImageSmall = global::Chuletas.Properties.Resources.tools_compress;
            resources.ApplyResources(this.bCompressText, "bCompressText");
            this.bCompressText.ToolTipImage = global::Chuletas.Properties.Resources.tools_compress;
            this.bCompressText.Click += new System.EventHandler(this.bCompressText_Click);
            // 
            // bSpellChecker
            // 
            this.bSpellChecker.ButtonType = GroupButtonType.Check;
            this.bSpellChecker.ImageLarge = global::Chuletas.Properties.Resources.tools_spellcheck;
            this.bSpellChecker.ImageSmall = global::Chuletas.Properties.Resources.tools_spellcheck;
            resources.ApplyResources(this.bSpellChecker, "bSpellChecker");
            this.bSpellChecker.ToolTipImage = global::Chuletas.Properties.Resources.tools_spellcheck;
            this.bSpellChecker.Click += new System.EventHandler(this.bSpellChecker_Click);
            // 
            // triple3
            // 
            triple3.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bTranslator,
		kryptonRibbonGroupButton3,
		kryptonRibbonGroupButton4});
            // 
            // bTranslator
            // 
            this.bTranslator.ImageLarge = global::Chuletas.Properties.Resources.tools_translator;
            this.bTranslator.ImageSmall = global::Chuletas.Properties.Resources.tools_translator;
            resources.ApplyResources(this.bTranslator, "bTranslator");
            this.bTranslator.ToolTipImage = global::Chuletas.Properties.Resources.tools_translator;
            this.bTranslator.Click += new System.EventHandler(this.ShowTranslator);
            // 
            // kryptonRibbonGroupButton3
            // 
            kryptonRibbonGroupButton3.ImageLarge = global::Chuletas.Properties.Resources.tools_synonym;
            kryptonRibbonGroupButton3.ImageSmall = global::Chuletas.Properties.Resources.tools_synonym;
            resources.ApplyResources(kryptonRibbonGroupButton3, "bReplaceSynonyms");
            kryptonRibbonGroupButton3.ToolTipImage = global::Chuletas.Properties.Resources.tools_translator;
            kryptonRibbonGroupButton3.Click += new System.EventHandler(this.bReplaceSynonyms_Click);
            // 
            // kryptonRibbonGroupButton4
            // 
            kryptonRibbonGroupButton4.ImageLarge = global::Chuletas.Properties.Resources.tools_summarizer;
            kryptonRibbonGroupButton4.ImageSmall = global::Chuletas.Properties.Resources.tools_summarizer;
            resources.ApplyResources(kryptonRibbonGroupButton4, "bSummarizer");
            kryptonRibbonGroupButton4.ToolTipImage = global::Chuletas.Properties.Resources.tools_summarizer;
            kryptonRibbonGroupButton4.Click += new System.EventHandler(this.bSummarizer_Click);
            // 
            // lines2
            // 
            lines2.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.fontName,
		this.fontSize,
		kryptonRibbonGroupCluster5,
		cluster1,
		cluster2,
		cluster3,
		kryptonRibbonGroupCluster6});
            // 
            // fontName
            // 
            this.fontName.DisplayMember = "Name";
            this.fontName.DropDownWidth = 285;
            this.fontName.FormattingEnabled = false;
            resources.ApplyResources(this.fontName, "fontName");
            this.fontName.MaximumSize = new System.Drawing.Size(160, 0);
            this.fontName.Text = "";
            this.fontName.HoverItem += new System.EventHandler<FontComboBoxHoverEventArgs>(this.PreviewFontFamily);
            this.fontName.DropDownClosed += new System.EventHandler(this.EndFontPreview);
            this.fontName.SelectedIndexChanged += new System.EventHandler(this.fontNameUpdated);
            this.fontName.TextUpdate += new System.EventHandler(this.fontNameUpdated);
            // 
            // fontSize
            // 
            this.fontSize.DropDownWidth = 121;
            this.fontSize.FormattingEnabled = false;
            resources.ApplyResources(this.fontSize, "fontSize");
            this.fontSize.MaximumSize = new System.Drawing.Size(60, 0);
            this.fontSize.MinimumSize = new System.Drawing.Size(50, 0);
            this.fontSize.Text = "";
            this.fontSize.HoverItem += new System.EventHandler<ComboBoxHoverEventArgs>(this.PreviewFontSize);
            this.fontSize.DropDownClosed += new System.EventHandler(this.EndFontPreview);
            this.fontSize.SelectedIndexChanged += new System.EventHandler(this.fontSizeUpdated);
            this.fontSize.TextUpdate += new System.EventHandler(this.fontSizeUpdated);
            // 
            // kryptonRibbonGroupCluster5
            // 
            kryptonRibbonGroupCluster5.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupClusterButton7,
		kryptonRibbonGroupClusterButton8});
            // 
            // kryptonRibbonGroupClusterButton7
            // 
            kryptonRibbonGroupClusterButton7.ImageSmall = global::Chuletas.Properties.Resources.text_enlarge;
            resources.ApplyResources(kryptonRibbonGroupClusterButton7, "bEnlargeFont");
            kryptonRibbonGroupClusterButton7.Click += new System.EventHandler(this.bEnlargeFont_Click);
            // 
            // kryptonRibbonGroupClusterButton8
            // 
            kryptonRibbonGroupClusterButton8.ImageSmall = global::Chuletas.Properties.Resources.text_shrink;
            resources.ApplyResources(kryptonRibbonGroupClusterButton8, "bShrinkFont");
            kryptonRibbonGroupClusterButton8.Click += new System.EventHandler(this.bShrinkFont_Click);
            // 
            // kryptonRibbonGroupCluster6
            // 
            kryptonRibbonGroupCluster6.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupClusterButton9});
            // 
            // kryptonRibbonGroupClusterButton9
            // 
            kryptonRibbonGroupClusterButton9.ButtonType = GroupButtonType.DropDown;
            kryptonRibbonGroupClusterButton9.ImageSmall = global::Chuletas.Properties.Resources.text_case;
            resources.ApplyResources(kryptonRibbonGroupClusterButton9, "bTextCase");
            kryptonRibbonGroupClusterButton9.KryptonContextMenu = kryptonContextMenu3;
            // 
            // kryptonContextMenu3
            // 
            kryptonContextMenu3.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading2,
		kryptonContextMenuItems8});
            // 
            // kryptonContextMenuHeading2
            // 
            resources.ApplyResources(kryptonContextMenuHeading2, "menuTextCaseHeading");
            // 
            // kryptonContextMenuItems8
            // 
            kryptonContextMenuItems8.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItem8,
		kryptonContextMenuItem9,
		kryptonContextMenuItem10});
            // 
            // kryptonContextMenuItem8
            // 
            resources.ApplyResources(kryptonContextMenuItem8, "menuTextCaseAllUpper");
            kryptonContextMenuItem8.Click += new System.EventHandler(this.menuTextCaseAllUpper_Click);
            // 
            // kryptonContextMenuItem9
            // 
            resources.ApplyResources(kryptonContextMenuItem9, "menuTextCaseAllLower");
            kryptonContextMenuItem9.Click += new System.EventHandler(this.menuTextCaseAllLower_Click);
            // 
            // kryptonContextMenuItem10
            // 
            resources.ApplyResources(kryptonContextMenuItem10, "menuTextCaseAlternate");
            kryptonContextMenuItem10.Click += new System.EventHandler(this.menuTextCaseAlternate_Click);
            // 
            // lines3
            // 
            lines3.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bTitle,
		kryptonRibbonGroupCluster1,
		cluster4,
		kryptonRibbonGroupCluster2});
            // 
            // bTitle
            // 
            this.bTitle.ButtonType = GroupButtonType.Split;
            this.bTitle.ContextMenuStrip = menuHeading;
            resources.ApplyResources(this.bTitle, "bTitle");
            this.bTitle.ImageSmall = global::Chuletas.Properties.Resources.text_title;
            this.bTitle.Click += new System.EventHandler(this.bMenuHeading1_Click);
            // 
            // menuHeading
            // 
            resources.ApplyResources(menuHeading, "menuHeading");
            menuHeading.Items.AddRange(new ToolStripItem[] {
		bMenuHeading1,
		bMenuHeading2,
		bMenuHeading3,
		bMenuHeading4,
		bMenuHeadingParagraph});
            menuHeading.Name = "menuHeading";
            menuHeading.Closed += new ToolStripDropDownClosedEventHandler(this.EndPreview);
            // 
            // bMenuHeading1
            // 
            bMenuHeading1.Image = global::Chuletas.Properties.Resources.text_heading_1;
            bMenuHeading1.Name = "bMenuHeading1";
            resources.ApplyResources(bMenuHeading1, "bMenuHeading1");
            bMenuHeading1.Click += new System.EventHandler(this.bMenuHeading1_Click);
            bMenuHeading1.MouseEnter += new System.EventHandler(this.PreviewHeading1);
            // 
            // bMenuHeading2
            // 
            bMenuHeading2.Image = global::Chuletas.Properties.Resources.text_heading_2;
            bMenuHeading2.Name = "bMenuHeading2";
            resources.ApplyResources(bMenuHeading2, "bMenuHeading2");
            bMenuHeading2.Click += new System.EventHandler(this.bMenuHeading2_Click);
            bMenuHeading2.MouseEnter += new System.EventHandler(this.PreviewHeading2);
            // 
            // bMenuHeading3
            // 
            bMenuHeading3.Image = global::Chuletas.Properties.Resources.text_heading_3;
            bMenuHeading3.Name = "bMenuHeading3";
            resources.ApplyResources(bMenuHeading3, "bMenuHeading3");
            bMenuHeading3.Click += new System.EventHandler(this.bMenuHeading3_Click);
            bMenuHeading3.MouseEnter += new System.EventHandler(this.PreviewHeading3);
            // 
            // bMenuHeading4
            // 
            bMenuHeading4.Image = global::Chuletas.Properties.Resources.text_heading_4;
            bMenuHeading4.Name = "bMenuHeading4";
            resources.ApplyResources(bMenuHeading4, "bMenuHeading4");
            bMenuHeading4.Click += new System.EventHandler(this.bMenuHeading4_Click);
            bMenuHeading4.MouseEnter += new System.EventHandler(this.PreviewHeading4);
            // 
            // bMenuHeadingParagraph
            // 
            bMenuHeadingParagraph.Image = global::Chuletas.Properties.Resources.text_erase_format;
            bMenuHeadingParagraph.Name = "bMenuHeadingParagraph";
            resources.ApplyResources(bMenuHeadingParagraph, "bMenuHeadingParagraph");
            bMenuHeadingParagraph.Click += new System.EventHandler(this.bMenuHeadingParagraph_Click);
            bMenuHeadingParagraph.MouseEnter += new System.EventHandler(this.PreviewParagraph);
            // 
            // kryptonRibbonGroupTriple1
            // 
            kryptonRibbonGroupTriple1.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton5,
		kryptonRibbonGroupButton6,
		kryptonRibbonGroupButton7});
            // 
            // kryptonRibbonGroupButton5
            // 
            kryptonRibbonGroupButton5.ImageLarge = global::Chuletas.Properties.Resources.insert_formula;
            kryptonRibbonGroupButton5.ImageSmall = global::Chuletas.Properties.Resources.insert_formula;
            resources.ApplyResources(kryptonRibbonGroupButton5, "bInsertEquation");
            kryptonRibbonGroupButton5.Click += new System.EventHandler(this.ShowEquationEditor);
            // 
            // kryptonRibbonGroupButton6
            // 
            kryptonRibbonGroupButton6.ImageLarge = global::Chuletas.Properties.Resources.insert_image;
            kryptonRibbonGroupButton6.ImageSmall = global::Chuletas.Properties.Resources.insert_image;
            resources.ApplyResources(kryptonRibbonGroupButton6, "bInsertImage");
            kryptonRibbonGroupButton6.Click += new System.EventHandler(this.InsertImage);
            // 
            // kryptonRibbonGroupButton7
            // 
            kryptonRibbonGroupButton7.ImageLarge = global::Chuletas.Properties.Resources.insert_keyword;
            kryptonRibbonGroupButton7.ImageSmall = global::Chuletas.Properties.Resources.insert_keyword;
            resources.ApplyResources(kryptonRibbonGroupButton7, "bInsertKeyword");
            kryptonRibbonGroupButton7.Click += new System.EventHandler(this.InsertKeyword);
            // 
            // kryptonRibbonGroupTriple2
            // 
            kryptonRibbonGroupTriple2.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton8,
		kryptonRibbonGroupButton9,
		kryptonRibbonGroupButton10});
            // 
            // kryptonRibbonGroupButton8
            // 
            kryptonRibbonGroupButton8.ImageLarge = global::Chuletas.Properties.Resources.insert_horizontal_line;
            kryptonRibbonGroupButton8.ImageSmall = global::Chuletas.Properties.Resources.insert_horizontal_line;
            resources.ApplyResources(kryptonRibbonGroupButton8, "bHorizontalLine");
            kryptonRibbonGroupButton8.Click += new System.EventHandler(this.InsertHorizontalRule);
            // 
            // kryptonRibbonGroupButton9
            // 
            kryptonRibbonGroupButton9.ButtonType = GroupButtonType.DropDown;
            kryptonRibbonGroupButton9.ImageLarge = global::Chuletas.Properties.Resources.insert_datetime;
            kryptonRibbonGroupButton9.ImageSmall = global::Chuletas.Properties.Resources.insert_datetime;
            resources.ApplyResources(kryptonRibbonGroupButton9, "bDateAndTime");
            kryptonRibbonGroupButton9.KryptonContextMenu = insertDateTime;
            // 
            // insertDateTime
            // 
            insertDateTime.Workspace = this._documentWorkspace;
            // 
            // _documentWorkspace
            // 
            this._documentWorkspace.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._documentWorkspace, "_documentWorkspace");
            this._documentWorkspace.Name = "_documentWorkspace";
            this._documentWorkspace.ShowSectionNavigator = true;
            this._documentWorkspace.DocumentChanged += new System.EventHandler(this._documentWorkspace_DocumentChanged);
            this._documentWorkspace.DocumentClosing += new DocumentClosingHandler(this._documentWorkspace_DocumentClosing);
            this._documentWorkspace.SectionClosing += new System.EventHandler<System.CancelEventArgs<int>>(this._documentWorkspace_SectionClosing);
            this._documentWorkspace.BeforeSectionChange += new System.EventHandler(this.BeforeSectionChange);
            this._documentWorkspace.LoadExternalFile += new LoadExternalFileEventHandler(this.EditorLoadExternalFile);
            // 
            // kryptonRibbonGroupButton10
            // 
            kryptonRibbonGroupButton10.ImageLarge = global::Chuletas.Properties.Resources.insert_hyperlink;
            kryptonRibbonGroupButton10.ImageSmall = global::Chuletas.Properties.Resources.insert_hyperlink;
            resources.ApplyResources(kryptonRibbonGroupButton10, "bInsertHyperlink");
            kryptonRibbonGroupButton10.Click += new System.EventHandler(this.InsertHyperlink);
            // 
            // kryptonRibbonGroupButton11
            // 
            kryptonRibbonGroupButton11.ImageLarge = global::Chuletas.Properties.Resources.insert_abbreviation;
            kryptonRibbonGroupButton11.ImageSmall = global::Chuletas.Properties.Resources.insert_abbreviation;
            resources.ApplyResources(kryptonRibbonGroupButton11, "bAbbreviation");
            kryptonRibbonGroupButton11.Click += new System.EventHandler(this.InsertAbbreviation);
            // 
            // kryptonRibbonGroupButton12
            // 
            kryptonRibbonGroupButton12.ImageLarge = global::Chuletas.Properties.Resources.insert_table;
            kryptonRibbonGroupButton12.ImageSmall = global::Chuletas.Properties.Resources.insert_table;
            resources.ApplyResources(kryptonRibbonGroupButton12, "bInsertTable");
            kryptonRibbonGroupButton12.Click += new System.EventHandler(this.InsertTable);
            // 
            // lines4
            // 
            lines4.Items.AddRange(new KryptonRibbonGroupItem[] {
		lblDocTitle,
		this.docTitle,
		kryptonRibbonGroupLabel1,
		this.docSubject});
            // 
            // lblDocTitle
            // 
            resources.ApplyResources(lblDocTitle, "lblTitle");
            // 
            // docTitle
            // 
            resources.ApplyResources(this.docTitle, "docTitle");
            this.docTitle.MaximumSize = new System.Drawing.Size(225, 0);
            this.docTitle.MinimumSize = new System.Drawing.Size(132, 0);
            this.docTitle.Text = "";
            this.docTitle.TextChanged += new System.EventHandler(this.docTitle_TextChanged);
            // 
            // kryptonRibbonGroupLabel1
            // 
            resources.ApplyResources(kryptonRibbonGroupLabel1, "lblSubject");
            // 
            // docSubject
            // 
            this.docSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docSubject.DropDownWidth = 121;
            this.docSubject.FormattingEnabled = false;
            resources.ApplyResources(this.docSubject, "docSubject");
            this.docSubject.MaximumSize = new System.Drawing.Size(150, 0);
            this.docSubject.Text = "";
            this.docSubject.SelectedIndexChanged += new System.EventHandler(this.docSubject_SelectedIndexChanged);
            // 
            // lines5
            // 
            lines5.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupLabel2,
		this.docCourse,
		lblDocLanguage,
		this.docLanguage});
            // 
            // kryptonRibbonGroupLabel2
            // 
            resources.ApplyResources(kryptonRibbonGroupLabel2, "lblCourse");
            // 
            // docCourse
            // 
            this.docCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docCourse.DropDownWidth = 121;
            this.docCourse.FormattingEnabled = false;
            resources.ApplyResources(this.docCourse, "docCourse");
            this.docCourse.MaximumSize = new System.Drawing.Size(127, 0);
            this.docCourse.MinimumSize = new System.Drawing.Size(127, 0);
            this.docCourse.Text = "";
            this.docCourse.SelectedIndexChanged += new System.EventHandler(this.docCourse_SelectedIndexChanged);
            // 
            // lblDocLanguage
            // 
            resources.ApplyResources(lblDocLanguage, "lblLanguage");
            // 
            // docLanguage
            // 
            this.docLanguage.AllowButtonSpecToolTips = true;
            this.docLanguage.ButtonSpecs.AddRange(new ButtonSpecAny[] {
		this.bDetectLanguage});
            this.docLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docLanguage.DropDownWidth = 121;
            this.docLanguage.FormattingEnabled = false;
            resources.ApplyResources(this.docLanguage, "docLanguage");
            this.docLanguage.Text = "";
            this.docLanguage.SelectedIndexChanged += new System.EventHandler(this.docLanguage_SelectedIndexChanged);
            // 
            // bDetectLanguage
            // 
            this.bDetectLanguage.Image = global::Chuletas.Properties.Resources.tool_detect_language;
            resources.ApplyResources(this.bDetectLanguage, "bDetectLanguage");
            this.bDetectLanguage.UniqueName = "D84630AFD2784631DE815A706028A636";
            this.bDetectLanguage.Click += new System.EventHandler(this.bDetectLanguage_Click);
            // 
            // lines6
            // 
            lines6.Items.AddRange(new KryptonRibbonGroupItem[] {
		lblDocumentTags,
		this.docTags});
            // 
            // lblDocumentTags
            // 
            resources.ApplyResources(lblDocumentTags, "lblDocType");
            // 
            // docTags
            // 
            this.docTags.AllowButtonSpecToolTips = true;
            this.docTags.ButtonSpecs.AddRange(new ButtonSpecAny[] {
		this.bGenerateKeywords});
            resources.ApplyResources(this.docTags, "docTags");
            this.docTags.MaximumSize = new System.Drawing.Size(300, 0);
            this.docTags.MinimumSize = new System.Drawing.Size(175, 0);
            this.docTags.Text = "";
            this.docTags.TextChanged += new System.EventHandler(this.docTags_TextChanged);
            // 
            // bGenerateKeywords
            // 
            this.bGenerateKeywords.Image = global::Chuletas.Properties.Resources.tools_summarizer_generate;
            resources.ApplyResources(this.bGenerateKeywords, "bGenerateKeywords");
            this.bGenerateKeywords.UniqueName = "7C57828504D0473BB4A90C9F6B809AC4";
            this.bGenerateKeywords.Click += new System.EventHandler(this.bGenerateKeywords_Click);
            // 
            // triple4
            // 
            triple4.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bShowPreview,
		this.bZoom,
		this.bSpacing});
            // 
            // bShowPreview
            // 
            this.bShowPreview.ButtonType = GroupButtonType.Check;
            this.bShowPreview.ImageLarge = global::Chuletas.Properties.Resources.doc_preview;
            this.bShowPreview.ImageSmall = global::Chuletas.Properties.Resources.doc_preview;
            resources.ApplyResources(this.bShowPreview, "bShowPreview");
            this.bShowPreview.Click += new System.EventHandler(this.bShowPreview_Click);
            // 
            // bZoom
            // 
            this.bZoom.ButtonType = GroupButtonType.DropDown;
            this.bZoom.ImageLarge = global::Chuletas.Properties.Resources.options_zoom;
            this.bZoom.ImageSmall = global::Chuletas.Properties.Resources.options_zoom;
            resources.ApplyResources(this.bZoom, "bZoom");
            // 
            // bSpacing
            // 
            this.bSpacing.ButtonType = GroupButtonType.DropDown;
            this.bSpacing.ImageLarge = global::Chuletas.Properties.Resources.options_spacing;
            this.bSpacing.ImageSmall = global::Chuletas.Properties.Resources.options_spacing;
            resources.ApplyResources(this.bSpacing, "bSpacing");
            // 
            // lines7
            // 
            lines7.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.cContourBox,
		this.cDoubleSide,
		this.cFixedSize});
            lines7.MaximumSize = GroupItemSize.Small;
            // 
            // cContourBox
            // 
            resources.ApplyResources(this.cContourBox, "cContourBox");
            this.cContourBox.CheckedChanged += new System.EventHandler(this.cContourBox_CheckedChanged);
            // 
            // cDoubleSide
            // 
            resources.ApplyResources(this.cDoubleSide, "cDoubleSide");
            this.cDoubleSide.CheckedChanged += new System.EventHandler(this.cDoubleSide_CheckedChanged);
            // 
            // cFixedSize
            // 
            resources.ApplyResources(this.cFixedSize, "cFixedSize");
            this.cFixedSize.CheckedChanged += new System.EventHandler(this.cFixedSize_CheckedChanged);
            // 
            // kryptonRibbonGroupTriple3
            // 
            kryptonRibbonGroupTriple3.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bSize});
            // 
            // bSize
            // 
            this.bSize.ButtonType = GroupButtonType.DropDown;
            this.bSize.ImageLarge = global::Chuletas.Properties.Resources.doc_size;
            this.bSize.ImageSmall = global::Chuletas.Properties.Resources.doc_size;
            resources.ApplyResources(this.bSize, "bSize");
            // 
            // lines8
            // 
            lines8.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.lblDocWidth,
		this.docWidth,
		this.lblDocHeight,
		this.docHeight,
		lblDocSizeUnit,
		this.docSizeUnit});
            // 
            // lblDocWidth
            // 
            resources.ApplyResources(this.lblDocWidth, "lblDocWidth");
            // 
            // docWidth
            // 
            this.docWidth.DecimalPlaces = 1;
            resources.ApplyResources(this.docWidth, "docWidth");
            this.docWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.docWidth.MaximumSize = new System.Drawing.Size(50, 0);
            this.docWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.docWidth.MinimumSize = new System.Drawing.Size(20, 0);
            this.docWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.docWidth.ValueChanged += new System.EventHandler(this.DocSizeChanged);
            // 
            // lblDocHeight
            // 
            resources.ApplyResources(this.lblDocHeight, "lblDocHeight");
            // 
            // docHeight
            // 
            this.docHeight.DecimalPlaces = 1;
            resources.ApplyResources(this.docHeight, "docHeight");
            this.docHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.docHeight.MaximumSize = new System.Drawing.Size(50, 0);
            this.docHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.docHeight.MinimumSize = new System.Drawing.Size(20, 0);
            this.docHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.docHeight.ValueChanged += new System.EventHandler(this.DocSizeChanged);
            // 
            // lblDocSizeUnit
            // 
            resources.ApplyResources(lblDocSizeUnit, "lblDocSizeUnit");
            // 
            // docSizeUnit
            // 
            this.docSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docSizeUnit.DropDownWidth = 130;
            this.docSizeUnit.FormattingEnabled = false;
            resources.ApplyResources(this.docSizeUnit, "docSizeUnit");
            this.docSizeUnit.MinimumSize = new System.Drawing.Size(130, 0);
            this.docSizeUnit.Text = "";
            this.docSizeUnit.SelectedIndexChanged += new System.EventHandler(this.DocumentSizeUnitChanged);
            // 
            // groupPresentation
            // 
            groupPresentation.DialogBoxLauncher = false;
            groupPresentation.Image = global::Chuletas.Properties.Resources.doc_style;
            groupPresentation.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple5});
            resources.ApplyResources(groupPresentation, "groupPresentation");
            // 
            // triple5
            // 
            triple5.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bDocStyle,
		this.bDocBackground,
		this.bDocTemplate});
            // 
            // bDocStyle
            // 
            this.bDocStyle.ButtonType = GroupButtonType.DropDown;
            this.bDocStyle.ImageLarge = global::Chuletas.Properties.Resources.doc_style;
            this.bDocStyle.ImageSmall = global::Chuletas.Properties.Resources.doc_style;
            resources.ApplyResources(this.bDocStyle, "bDocStyle");
            // 
            // bDocBackground
            // 
            this.bDocBackground.ButtonType = GroupButtonType.DropDown;
            this.bDocBackground.ImageLarge = global::Chuletas.Properties.Resources.doc_background;
            this.bDocBackground.ImageSmall = global::Chuletas.Properties.Resources.doc_background;
            resources.ApplyResources(this.bDocBackground, "bDocBackground");
            this.bDocBackground.RecentColors = new Color[] {
		System.Drawing.Color.Transparent};
            this.bDocBackground.SelectedRectLarge = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDocBackground.SelectedRectSmall = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDocBackground.SelectedColorChanged += new System.EventHandler<ColorEventArgs>(this.bDocBackground_SelectedColorChanged);
            // 
            // bDocTemplate
            // 
            this.bDocTemplate.ButtonType = GroupButtonType.DropDown;
            this.bDocTemplate.ImageLarge = global::Chuletas.Properties.Resources.doc_template;
            this.bDocTemplate.ImageSmall = global::Chuletas.Properties.Resources.doc_template;
            resources.ApplyResources(this.bDocTemplate, "bDocTemplate");
            // 
            // groupGeneralHelp
            // 
            groupAbout.DialogBoxLauncher = false;
            groupAbout.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple6,
		triple7});
            resources.ApplyResources(groupAbout, "groupGeneralHelp");
            // 
            // triple6
            // 
            triple6.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton13,
		kryptonRibbonGroupButton14,
		this.bHelpTricks});
            // 
            // kryptonRibbonGroupButton13
            // 
            kryptonRibbonGroupButton13.ImageLarge = global::Chuletas.Properties.Resources.help_about;
            kryptonRibbonGroupButton13.ImageSmall = global::Chuletas.Properties.Resources.help_about;
            resources.ApplyResources(kryptonRibbonGroupButton13, "bAbout");
            kryptonRibbonGroupButton13.Click += new System.EventHandler(this.ShowAboutWindow);
            // 
            // kryptonRibbonGroupButton14
            // 
            kryptonRibbonGroupButton14.ImageLarge = global::Chuletas.Properties.Resources.help_help;
            kryptonRibbonGroupButton14.ImageSmall = global::Chuletas.Properties.Resources.help_help;
            resources.ApplyResources(kryptonRibbonGroupButton14, "bUserGuide");
            kryptonRibbonGroupButton14.Click += new System.EventHandler(this.bUserGuide_Click);
            // 
            // bHelpTricks
            // 
            this.bHelpTricks.ImageLarge = global::Chuletas.Properties.Resources.help_tricks;
            this.bHelpTricks.ImageSmall = global::Chuletas.Properties.Resources.help_tricks;
            resources.ApplyResources(this.bHelpTricks, "bHelpTricks");
            this.bHelpTricks.Click += new System.EventHandler(this.bHelpTricks_Click);
            // 
            // triple7
            // 
            triple7.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton15});
            // 
            // kryptonRibbonGroupButton15
            // 
            kryptonRibbonGroupButton15.ImageLarge = global::Chuletas.Properties.Resources.printer;
            kryptonRibbonGroupButton15.ImageSmall = global::Chuletas.Properties.Resources.printer;
            resources.ApplyResources(kryptonRibbonGroupButton15, "bHelpPrint");
            kryptonRibbonGroupButton15.Click += new System.EventHandler(this.bHelpPrint_Click);
            // 
            // kryptonRibbonGroup2
            // 
            kryptonRibbonGroup2.DialogBoxLauncher = false;
            kryptonRibbonGroup2.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple8});
            resources.ApplyResources(kryptonRibbonGroup2, "groupVersion");
            // 
            // triple8
            // 
            triple8.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton16});
            // 
            // kryptonRibbonGroupButton16
            // 
            kryptonRibbonGroupButton16.ImageLarge = global::Chuletas.Properties.Resources.help_update;
            kryptonRibbonGroupButton16.ImageSmall = global::Chuletas.Properties.Resources.help_update;
            resources.ApplyResources(kryptonRibbonGroupButton16, "bCheckUpdate");
            kryptonRibbonGroupButton16.Click += new System.EventHandler(this.CheckUpdate);
            // 
            // kryptonRibbonContext1
            // 
            resources.ApplyResources(kryptonRibbonContext1, "contextImage");
            kryptonRibbonContext1.ContextName = "Image";
            // 
            // kryptonRibbonContext2
            // 
            resources.ApplyResources(kryptonRibbonContext2, "contextTable");
            kryptonRibbonContext2.ContextName = "Table";
            // 
            // appMenuOptions
            // 
            resources.ApplyResources(appMenuOptions, "bAppOptions");
            appMenuOptions.UniqueName = "BFB45E83E49A4A1FF5BBE46FAD790702";
            appMenuOptions.Click += new System.EventHandler(this.ShowAppOptions);
            // 
            // appMenuExit
            // 
            resources.ApplyResources(appMenuExit, "bExit");
            appMenuExit.UniqueName = "539C7436CEA04F769BBA7C353F069330";
            appMenuExit.Click += new System.EventHandler(this.ExitApplication);
            // 
            // kryptonContextMenuItem12
            // 
            kryptonContextMenuItem12.Image = global::Chuletas.Properties.Resources.file_new;
            kryptonContextMenuItem12.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItems9});
            resources.ApplyResources(kryptonContextMenuItem12, "bNew");
            kryptonContextMenuItem12.SplitSubMenu = true;
            kryptonContextMenuItem12.Click += new System.EventHandler(this.bNewDocument_Click);
            // 
            // kryptonContextMenuItems9
            // 
            kryptonContextMenuItems9.ImageColumn = false;
            kryptonContextMenuItems9.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading4,
		bMenuNewDocument,
		kryptonContextMenuItem13});
            kryptonContextMenuItems9.StandardStyle = false;
            // 
            // kryptonContextMenuHeading4
            // 
            resources.ApplyResources(kryptonContextMenuHeading4, "menuNewHeading");
            // 
            // bMenuNewDocument
            // 
            resources.ApplyResources(bMenuNewDocument, "bNewDocument");
            bMenuNewDocument.Image = global::Chuletas.Properties.Resources.file_new;
            bMenuNewDocument.Click += new System.EventHandler(this.bNewDocument_Click);
            // 
            // kryptonContextMenuItem13
            // 
            resources.ApplyResources(kryptonContextMenuItem13, "bNewWebDocument");
            kryptonContextMenuItem13.Image = global::Chuletas.Properties.Resources.file_new_web;
            kryptonContextMenuItem13.Click += new System.EventHandler(this.bNewWebDocument_Click);
            // 
            // kryptonContextMenuItem14
            // 
            kryptonContextMenuItem14.Image = global::Chuletas.Properties.Resources.file_load;
            resources.ApplyResources(kryptonContextMenuItem14, "bLoad");
            kryptonContextMenuItem14.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // kryptonContextMenuItem16
            // 
            kryptonContextMenuItem16.Image = global::Chuletas.Properties.Resources.file_save;
            resources.ApplyResources(kryptonContextMenuItem16, "bSave");
            kryptonContextMenuItem16.Click += new System.EventHandler(this.bSave_Click);
            // 
            // kryptonContextMenuItem17
            // 
            kryptonContextMenuItem17.Image = global::Chuletas.Properties.Resources.file_save_as;
            kryptonContextMenuItem17.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItems10});
            kryptonContextMenuItem17.SplitSubMenu = true;
            resources.ApplyResources(kryptonContextMenuItem17, "bSaveAs");
            kryptonContextMenuItem17.Click += new System.EventHandler(this.bSaveCht_Click);
            // 
            // kryptonContextMenuItems10
            // 
            kryptonContextMenuItems10.ImageColumn = false;
            kryptonContextMenuItems10.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading5,
		bMenuSaveCht,
		bMenuSaveWord,
		bMenuSavePdf,
		bMenuSaveHtml,
		this.bSaveHtmlZoom,
		this.bSaveSeparatedImages});
            kryptonContextMenuItems10.StandardStyle = false;
            // 
            // kryptonContextMenuHeading5
            // 
            resources.ApplyResources(kryptonContextMenuHeading5, "menuSaveAsHeader");
            // 
            // bMenuSaveCht
            // 
            resources.ApplyResources(bMenuSaveCht, "bSaveCht");
            bMenuSaveCht.Image = global::Chuletas.Properties.Resources.file_format_cht;
            bMenuSaveCht.Click += new System.EventHandler(this.bSaveCht_Click);
            // 
            // bMenuSaveWord
            // 
            resources.ApplyResources(bMenuSaveWord, "bSaveWord");
            bMenuSaveWord.Image = global::Chuletas.Properties.Resources.file_format_word;
            bMenuSaveWord.Click += new System.EventHandler(this.bSaveWord_Click);
            // 
            // bMenuSavePdf
            // 
            resources.ApplyResources(bMenuSavePdf, "bSavePdf");
            bMenuSavePdf.Image = global::Chuletas.Properties.Resources.file_format_pdf;
            bMenuSavePdf.Click += new System.EventHandler(this.bSavePdf_Click);
            // 
            // bMenuSaveHtml
            // 
            resources.ApplyResources(bMenuSaveHtml, "bSaveHtml");
            bMenuSaveHtml.Image = global::Chuletas.Properties.Resources.file_format_html;
            bMenuSaveHtml.Click += new System.EventHandler(this.bSaveHtml_Click);
            // 
            // bSaveHtmlZoom
            // 
            resources.ApplyResources(this.bSaveHtmlZoom, "bSaveHtmlZoom");
            this.bSaveHtmlZoom.Image = global::Chuletas.Properties.Resources.file_format_html;
            this.bSaveHtmlZoom.Click += new System.EventHandler(this.bSaveHtmlZoom_Click);
            // 
            // bSaveSeparatedImages
            // 
            resources.ApplyResources(this.bSaveSeparatedImages, "bSaveSeparatedImages");
            this.bSaveSeparatedImages.Image = global::Chuletas.Properties.Resources.file_format_images;
            this.bSaveSeparatedImages.Click += new System.EventHandler(this.bSaveSeparatedImages_Click);
            // 
            // kryptonContextMenuItem18
            // 
            kryptonContextMenuItem18.Image = global::Chuletas.Properties.Resources.file_upload;
            resources.ApplyResources(kryptonContextMenuItem18, "bUploadDocument");
            kryptonContextMenuItem18.Click += new System.EventHandler(this.bUploadDocument_Click);
            // 
            // kryptonContextMenuItem19
            // 
            kryptonContextMenuItem19.Image = global::Chuletas.Properties.Resources.doc_properties;
            resources.ApplyResources(kryptonContextMenuItem19, "bDocProperties");
            kryptonContextMenuItem19.Click += new System.EventHandler(this.ShowDocumentInfo);
            // 
            // kryptonContextMenuItem20
            // 
            kryptonContextMenuItem20.Image = global::Chuletas.Properties.Resources.file_print;
            kryptonContextMenuItem20.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItems12});
            resources.ApplyResources(kryptonContextMenuItem20, "bPrint");
            kryptonContextMenuItem20.SplitSubMenu = true;
            kryptonContextMenuItem20.Click += new System.EventHandler(this.Print);
            // 
            // kryptonContextMenuItems12
            // 
            kryptonContextMenuItems12.ImageColumn = false;
            kryptonContextMenuItems12.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading9,
		bMenuPrint,
		bMenuQuickPrint,
		bMenuPreview,
		bMenuConfigurePage});
            kryptonContextMenuItems12.StandardStyle = false;
            // 
            // kryptonContextMenuHeading9
            // 
            resources.ApplyResources(kryptonContextMenuHeading9, "menPrintHeader");
            // 
            // bMenuPrint
            // 
            resources.ApplyResources(bMenuPrint, "bMenuPrint");
            bMenuPrint.Image = global::Chuletas.Properties.Resources.file_print;
            bMenuPrint.Click += new System.EventHandler(this.Print);
            // 
            // bMenuQuickPrint
            // 
            resources.ApplyResources(bMenuQuickPrint, "bPrintQuick");
            bMenuQuickPrint.Image = global::Chuletas.Properties.Resources.file_print_quick;
            bMenuQuickPrint.Click += new System.EventHandler(this.PrintQuick);
            // 
            // bMenuPreview
            // 
            resources.ApplyResources(bMenuPreview, "bPrintPreview");
            bMenuPreview.Image = global::Chuletas.Properties.Resources.file_print_preview;
            bMenuPreview.Click += new System.EventHandler(this.PrintPreview);
            // 
            // bMenuConfigurePage
            // 
            resources.ApplyResources(bMenuConfigurePage, "bConfigurePage");
            bMenuConfigurePage.Image = global::Chuletas.Properties.Resources.file_page_settings;
            bMenuConfigurePage.Click += new System.EventHandler(this.ConfigurePage);
            // 
            // kryptonRibbonQATButton1
            // 
            kryptonRibbonQATButton1.Image = global::Chuletas.Properties.Resources.qat_save;
            resources.ApplyResources(kryptonRibbonQATButton1, "bQATSave");
            kryptonRibbonQATButton1.Click += new System.EventHandler(this.bSave_Click);
            // 
            // kryptonRibbonQATButton2
            // 
            kryptonRibbonQATButton2.Image = global::Chuletas.Properties.Resources.qat_print;
            resources.ApplyResources(kryptonRibbonQATButton2, "bQATPrint");
            kryptonRibbonQATButton2.Click += new System.EventHandler(this.Print);
            // 
            // groupDesign
            // 
            kryptonRibbonGroup3.DialogBoxLauncher = false;
            kryptonRibbonGroup3.Image = global::Chuletas.Properties.Resources.options_layout;
            kryptonRibbonGroup3.Items.AddRange(new KryptonRibbonGroupContainer[] {
		kryptonRibbonGroupTriple4,
		kryptonRibbonGroupTriple5});
            resources.ApplyResources(kryptonRibbonGroup3, "groupDesign");
            // 
            // kryptonRibbonGroupTriple4
            // 
            kryptonRibbonGroupTriple4.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bLanguage,
		this.bWindowColors});
            // 
            // bLanguage
            // 
            this.bLanguage.ButtonType = GroupButtonType.DropDown;
            this.bLanguage.ImageLarge = global::Chuletas.Properties.Resources.options_language;
            this.bLanguage.ImageSmall = global::Chuletas.Properties.Resources.options_language;
            resources.ApplyResources(this.bLanguage, "bLanguage");
            // 
            // bWindowColors
            // 
            this.bWindowColors.ButtonType = GroupButtonType.DropDown;
            this.bWindowColors.ImageLarge = global::Chuletas.Properties.Resources.options_colors;
            this.bWindowColors.ImageSmall = global::Chuletas.Properties.Resources.options_colors;
            resources.ApplyResources(this.bWindowColors, "bWindowColors");
            // 
            // kryptonRibbonGroupTriple5
            // 
            kryptonRibbonGroupTriple5.Items.AddRange(new KryptonRibbonGroupItem[] {
		this.bLayout,
		this.bDesktopLayout});
            // 
            // bLayout
            // 
            this.bLayout.ButtonType = GroupButtonType.DropDown;
            this.bLayout.ImageLarge = global::Chuletas.Properties.Resources.options_layout;
            this.bLayout.ImageSmall = global::Chuletas.Properties.Resources.options_layout;
            resources.ApplyResources(this.bLayout, "bLayout");
            // 
            // bDesktopLayout
            // 
            this.bDesktopLayout.ButtonType = GroupButtonType.DropDown;
            this.bDesktopLayout.ImageLarge = global::Chuletas.Properties.Resources.options_desktop_layout;
            this.bDesktopLayout.ImageSmall = global::Chuletas.Properties.Resources.options_desktop_layout;
            resources.ApplyResources(this.bDesktopLayout, "bDesktopLayout");
            // 
            // kryptonRibbonQATButton3
            // 
            resources.ApplyResources(kryptonRibbonQATButton3, "bQATUndo");
            kryptonRibbonQATButton3.KryptonCommand = this.undoCommand;
            // 
            // kryptonRibbonQATButton4
            // 
            resources.ApplyResources(kryptonRibbonQATButton4, "bQATRedo");
            kryptonRibbonQATButton4.KryptonCommand = this.redoCommand;
            // 
            // kryptonRibbonGroupTriple6
            // 
            kryptonRibbonGroupTriple6.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton12,
		bInsertChart});
            // 
            // bInsertChart
            // 
            bInsertChart.ImageLarge = global::Chuletas.Properties.Resources.insert_chart;
            bInsertChart.ImageSmall = global::Chuletas.Properties.Resources.insert_chart;
            resources.ApplyResources(bInsertChart, "bInsertChart");
            bInsertChart.ToolTipImage = global::Chuletas.Properties.Resources.insert_chart;
            bInsertChart.Click += new System.EventHandler(this.InsertChart);
            // 
            // kryptonRibbonContext3
            // 
            resources.ApplyResources(kryptonRibbonContext3, "contextAbbreviation");
            kryptonRibbonContext3.ContextName = "Abbreviation";
            // 
            // kryptonRibbonContext4
            // 
            resources.ApplyResources(kryptonRibbonContext4, "contextHyperlink");
            kryptonRibbonContext4.ContextName = "Hyperlink";
            // 
            // bMenuCleanHtml
            // 
            bMenuCleanHtml.Image = global::Chuletas.Properties.Resources.file_clean_html;
            resources.ApplyResources(bMenuCleanHtml, "bCleanHtml");
            bMenuCleanHtml.Click += new System.EventHandler(this.CleanHtmlClick);
            // 
            // kryptonRibbonGroupTriple7
            // 
            kryptonRibbonGroupTriple7.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton17,
		kryptonRibbonGroupButton11});
            // 
            // kryptonRibbonGroupButton17
            // 
            kryptonRibbonGroupButton17.ImageLarge = global::Chuletas.Properties.Resources.insert_quote;
            kryptonRibbonGroupButton17.ImageSmall = global::Chuletas.Properties.Resources.insert_quote;
            resources.ApplyResources(kryptonRibbonGroupButton17, "bInsertQuote");
            kryptonRibbonGroupButton17.Click += new System.EventHandler(this.InsertQuote);
            // 
            // kryptonRibbonGroupTriple8
            // 
            kryptonRibbonGroupTriple8.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton18});
            // 
            // kryptonRibbonGroupButton18
            // 
            kryptonRibbonGroupButton18.ImageLarge = global::Chuletas.Properties.Resources.tools_wolfram;
            kryptonRibbonGroupButton18.ImageSmall = global::Chuletas.Properties.Resources.tools_wolfram;
            resources.ApplyResources(kryptonRibbonGroupButton18, "bWolfram");
            kryptonRibbonGroupButton18.ToolTipImage = global::Chuletas.Properties.Resources.tools_wolfram;
            kryptonRibbonGroupButton18.Click += new System.EventHandler(this.bWolfram_Click);
            // 
            // kryptonRibbonGroupTriple9
            // 
            kryptonRibbonGroupTriple9.Items.AddRange(new KryptonRibbonGroupItem[] {
		kryptonRibbonGroupButton20});
            // 
            // kryptonRibbonGroupButton20
            // 
            kryptonRibbonGroupButton20.ButtonType = GroupButtonType.DropDown;
            kryptonRibbonGroupButton20.ImageLarge = global::Chuletas.Properties.Resources.options_sections;
            kryptonRibbonGroupButton20.ImageSmall = global::Chuletas.Properties.Resources.options_sections;
            resources.ApplyResources(kryptonRibbonGroupButton20, "bDocumentSections");
            kryptonRibbonGroupButton20.KryptonContextMenu = kryptonContextMenu4;
            // 
            // kryptonContextMenu4
            // 
            kryptonContextMenu4.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItems11});
            // 
            // kryptonContextMenuItems11
            // 
            kryptonContextMenuItems11.Items.AddRange(new KryptonContextMenuItemBase[] {
		menuDocumentWatermarkItems,
		kryptonContextMenuSeparator3,
		this.menuDocumentSectionsPrintSettings});
            // 
            // menuDocumentWatermarkItems
            // 
            menuDocumentWatermarkItems.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading6,
		this.cShowWatermark,
		kryptonContextMenuHeading7,
		this.sectionNumberColor});
            resources.ApplyResources(menuDocumentWatermarkItems, "menuDocumentWatermarkItems");
            // 
            // kryptonContextMenuHeading6
            // 
            resources.ApplyResources(kryptonContextMenuHeading6, "menuDocumentWatermarkHeading");
            // 
            // cShowWatermark
            // 
            resources.ApplyResources(this.cShowWatermark, "cShowWatermark");
            this.cShowWatermark.CheckedChanged += new System.EventHandler(this.cShowWatermark_CheckedChanged);
            // 
            // kryptonContextMenuHeading7
            // 
            resources.ApplyResources(kryptonContextMenuHeading7, "menuDocumentWatermarkColorHeading");
            // 
            // sectionNumberColor
            // 
            this.sectionNumberColor.SelectedColorChanged += new System.EventHandler<ColorEventArgs>(this.bSectionNumber_SelectedColorChanged);
            // 
            // menuDocumentSectionsPrintSettings
            // 
            this.menuDocumentSectionsPrintSettings.Items.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuHeading8});
            resources.ApplyResources(this.menuDocumentSectionsPrintSettings, "menuDocumentSectionsPrintSettings");
            // 
            // kryptonContextMenuHeading8
            // 
            resources.ApplyResources(kryptonContextMenuHeading8, "menuDocumentSectionsPrintSettingsHeading");
            // 
            // groupInsertElements
            // 
            this.groupInsertElements.DialogBoxLauncher = false;
            this.groupInsertElements.Image = global::Chuletas.Properties.Resources.insert_image;
            this.groupInsertElements.Items.AddRange(new KryptonRibbonGroupContainer[] {
		kryptonRibbonGroupTriple1,
		kryptonRibbonGroupTriple6,
		kryptonRibbonGroupTriple2,
		kryptonRibbonGroupTriple7});
            resources.ApplyResources(this.groupInsertElements, "groupInsertElements");
            // 
            // groupSymbols
            // 
            this.groupSymbols.DialogBoxLauncher = false;
            this.groupSymbols.Items.AddRange(new KryptonRibbonGroupContainer[] {
		this.symbolGallery});
            resources.ApplyResources(this.groupSymbols, "groupSymbols");
            // 
            // symbolGallery
            // 
            this.symbolGallery.DropButtonItemWidth = 12;
            this.symbolGallery.DropDownVisible = false;
            this.symbolGallery.ImageList = null;
            resources.ApplyResources(this.symbolGallery, "symbolGallery");
            this.symbolGallery.TooltipTimerDelay = 500;
            this.symbolGallery.SymbolSelected += new SymbolSelectedHandler(this.InsertSymbol);
            // 
            // groupTools
            // 
            this.groupTools.DialogBoxLauncher = false;
            this.groupTools.Image = global::Chuletas.Properties.Resources.tools_compress;
            this.groupTools.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple2,
		triple3,
		kryptonRibbonGroupTriple8});
            resources.ApplyResources(this.groupTools, "groupTools");
            // 
            // bQATHide
            // 
            this.bQATHide.Image = global::Chuletas.Properties.Resources.qat_hide;
            resources.ApplyResources(this.bQATHide, "bQATHide");
            this.bQATHide.UniqueName = "09AAAD54ADD4443CFC9D0F6CAE9A8024";
            this.bQATHide.Click += new System.EventHandler(this.bQATHide_Click);
            // 
            // groupPrinting
            // 
            this.groupPrinting.DialogBoxLauncher = false;
            this.groupPrinting.Image = global::Chuletas.Properties.Resources.printer;
            this.groupPrinting.Items.AddRange(new KryptonRibbonGroupContainer[] {
		triple4,
		kryptonRibbonGroupTriple9,
		lines7});
            resources.ApplyResources(this.groupPrinting, "groupPrinting");
            // 
            // groupSize
            // 
            this.groupSize.Image = global::Chuletas.Properties.Resources.doc_size;
            this.groupSize.Items.AddRange(new KryptonRibbonGroupContainer[] {
		lines8,
		kryptonRibbonGroupTriple3});
            resources.ApplyResources(this.groupSize, "groupSize");
            this.groupSize.DialogBoxLauncherClick += new System.EventHandler(this.groupSize_DialogBoxLauncherClick);
            // 
            // kryptonRibbon
            // 
            this.kryptonRibbon.AllowButtonSpecToolTips = true;
            this.kryptonRibbon.ButtonSpecs.AddRange(new ButtonSpecAny[] {
		this.bQATHide});
            this.kryptonRibbon.InDesignHelperMode = false;
            this.kryptonRibbon.Name = "kryptonRibbon";
            this.kryptonRibbon.QATButtons.AddRange(new Component[] {
		kryptonRibbonQATButton1,
		kryptonRibbonQATButton2,
		kryptonRibbonQATButton3,
		kryptonRibbonQATButton4});
            this.kryptonRibbon.RibbonAppButton.AppButtonImage = global::Chuletas.Properties.Resources.app_button;
            this.kryptonRibbon.RibbonAppButton.AppButtonMenuItems.AddRange(new KryptonContextMenuItemBase[] {
		kryptonContextMenuItem12,
		kryptonContextMenuItem14,
		kryptonContextMenuItem16,
		kryptonContextMenuItem17,
		kryptonContextMenuSeparator1,
		kryptonContextMenuItem19,
		kryptonContextMenuItem18,
		bMenuCleanHtml,
		kryptonContextMenuSeparator2,
		kryptonContextMenuItem20});
            this.kryptonRibbon.RibbonAppButton.AppButtonMinRecentSize = new System.Drawing.Size(350, 250);
            this.kryptonRibbon.RibbonAppButton.AppButtonSpecs.AddRange(new ButtonSpecAppMenu[] {
		appMenuOptions,
		appMenuExit});
            this.kryptonRibbon.RibbonAppButton.AppButtonText = resources.GetString("kryptonRibbon.RibbonAppButton.AppButtonText");
            this.kryptonRibbon.RibbonContexts.AddRange(new KryptonRibbonContext[] {
		kryptonRibbonContext1,
		kryptonRibbonContext2,
		kryptonRibbonContext3,
		kryptonRibbonContext4});
            this.kryptonRibbon.RibbonStrings.AppButtonKeyTip = resources.GetString("kryptonRibbon.RibbonStrings.AppButtonKeyTip");
            this.kryptonRibbon.RibbonStrings.CustomizeQuickAccessToolbar = resources.GetString("kryptonRibbon.RibbonStrings.CustomizeQuickAccessToolbar");
            this.kryptonRibbon.RibbonStrings.Minimize = resources.GetString("kryptonRibbon.RibbonStrings.Minimize");
            this.kryptonRibbon.RibbonStrings.MoreColors = resources.GetString("kryptonRibbon.RibbonStrings.MoreColors");
            this.kryptonRibbon.RibbonStrings.NoColor = resources.GetString("kryptonRibbon.RibbonStrings.NoColor");
            this.kryptonRibbon.RibbonStrings.RecentColors = resources.GetString("kryptonRibbon.RibbonStrings.RecentColors");
            this.kryptonRibbon.RibbonStrings.RecentDocuments = resources.GetString("kryptonRibbon.RibbonStrings.RecentDocuments");
            this.kryptonRibbon.RibbonStrings.ShowAboveRibbon = resources.GetString("kryptonRibbon.RibbonStrings.ShowAboveRibbon");
            this.kryptonRibbon.RibbonStrings.ShowBelowRibbon = resources.GetString("kryptonRibbon.RibbonStrings.ShowBelowRibbon");
            this.kryptonRibbon.RibbonStrings.ShowQATAboveRibbon = resources.GetString("kryptonRibbon.RibbonStrings.ShowQATAboveRibbon");
            this.kryptonRibbon.RibbonStrings.ShowQATBelowRibbon = resources.GetString("kryptonRibbon.RibbonStrings.ShowQATBelowRibbon");
            this.kryptonRibbon.RibbonStrings.StandardColors = resources.GetString("kryptonRibbon.RibbonStrings.StandardColors");
            this.kryptonRibbon.RibbonStrings.ThemeColors = resources.GetString("kryptonRibbon.RibbonStrings.ThemeColors");
            this.kryptonRibbon.RibbonTabs.AddRange(new KryptonRibbonTab[] {
		this.tabGeneral,
		this.tabInsert,
		this.tabOptions,
		this.tabInformation,
		this.tabHelp});
            this.kryptonRibbon.SelectedContext = null;
            this.kryptonRibbon.SelectedTab = this.tabGeneral;
            resources.ApplyResources(this.kryptonRibbon, "kryptonRibbon");
            this.kryptonRibbon.SelectedTabChanged += new System.EventHandler(this.kryptonRibbon_SelectedTabChanged);
            this.kryptonRibbon.AppButtonMenuOpening += new System.ComponentModel.CancelEventHandler(this.AppButtonMenuOpening);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Groups.AddRange(new KryptonRibbonGroup[] {
		this.groupFont,
		this.groupParagraph,
		group1,
		this.groupTools});
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            // 
            // groupFont
            // 
            this.groupFont.Image = global::Chuletas.Properties.Resources.text_color;
            this.groupFont.Items.AddRange(new KryptonRibbonGroupContainer[] {
		lines2});
            resources.ApplyResources(this.groupFont, "groupFont");
            this.groupFont.DialogBoxLauncherClick += new System.EventHandler(this.ShowFontDialog);
            // 
            // groupParagraph
            // 
            this.groupParagraph.DialogBoxLauncher = false;
            this.groupParagraph.Image = global::Chuletas.Properties.Resources.text_align_center;
            this.groupParagraph.Items.AddRange(new KryptonRibbonGroupContainer[] {
		lines3});
            resources.ApplyResources(this.groupParagraph, "groupParagraph");
            // 
            // tabInsert
            // 
            this.tabInsert.Groups.AddRange(new KryptonRibbonGroup[] {
		this.groupInsertElements,
		this.groupSymbols});
            resources.ApplyResources(this.tabInsert, "tabInsert");
            // 
            // tabOptions
            // 
            this.tabOptions.Groups.AddRange(new KryptonRibbonGroup[] {
		kryptonRibbonGroup3,
		this.groupPrinting,
		this.groupSize,
		groupPresentation});
            resources.ApplyResources(this.tabOptions, "tabOptions");
            // 
            // tabInformation
            // 
            this.tabInformation.Groups.AddRange(new KryptonRibbonGroup[] {
		this.groupInfo});
            resources.ApplyResources(this.tabInformation, "tabInformation");
            // 
            // groupInfo
            // 
            this.groupInfo.Image = global::Chuletas.Properties.Resources.doc_properties;
            this.groupInfo.Items.AddRange(new KryptonRibbonGroupContainer[] {
		lines4,
		kryptonRibbonGroupSeparator1,
		lines5,
		kryptonRibbonGroupSeparator2,
		lines6});
            resources.ApplyResources(this.groupInfo, "groupInfo");
            this.groupInfo.DialogBoxLauncherClick += new System.EventHandler(this.ShowDocumentInfo);
            // 
            // tabHelp
            // 
            this.tabHelp.Groups.AddRange(new KryptonRibbonGroup[] {
		groupAbout,
		kryptonRibbonGroup2});
            resources.ApplyResources(this.tabHelp, "tabHelp");
            // 
            // kryptonClientPanel
            // 
            this.kryptonClientPanel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(206)))), ((int)(((byte)(230)))));
            this.kryptonClientPanel.Controls.Add(this._documentWorkspace);
            resources.ApplyResources(this.kryptonClientPanel, "kryptonClientPanel");
            this.kryptonClientPanel.Name = "kryptonClientPanel";
            // 
            // kryptonDockingManager
            // 
            this.kryptonDockingManager.DefaultCloseRequest = DockingCloseRequest.RemovePageAndDispose;
            this.kryptonDockingManager.Strings.TextAutoHide = resources.GetString("kryptonDockingManager.Strings.TextAutoHide");
            this.kryptonDockingManager.Strings.TextClose = resources.GetString("kryptonDockingManager.Strings.TextClose");
            this.kryptonDockingManager.Strings.TextCloseAllButThis = resources.GetString("kryptonDockingManager.Strings.TextCloseAllButThis");
            this.kryptonDockingManager.Strings.TextDock = resources.GetString("kryptonDockingManager.Strings.TextDock");
            this.kryptonDockingManager.Strings.TextFloat = resources.GetString("kryptonDockingManager.Strings.TextFloat");
            this.kryptonDockingManager.Strings.TextHide = resources.GetString("kryptonDockingManager.Strings.TextHide");
            this.kryptonDockingManager.Strings.TextTabbedDocument = resources.GetString("kryptonDockingManager.Strings.TextTabbedDocument");
            this.kryptonDockingManager.Strings.TextWindowLocation = resources.GetString("kryptonDockingManager.Strings.TextWindowLocation");
            this.kryptonDockingManager.PageCloseRequest += new EventHandler<CloseRequestEventArgs>(this.DockControlClosed);
            this.kryptonDockingManager.FloatingWindowAdding += new EventHandler<FloatingWindowEventArgs>(this.FloatingWindowAdding);
            // 
            // mainStatusStrip
            // 
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.ExtraText = "";
            this.mainStatusStrip.ExtraTextLink = "";
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.mainStatusStrip.StatusText = "Estado";
            // 
            // kryptonContextMenuItem4
            // 
            resources.ApplyResources(this.kryptonContextMenuItem4, "kryptonContextMenuItem4");
            // 
            // kryptonContextMenuCheckBox2
            // 
            resources.ApplyResources(this.kryptonContextMenuCheckBox2, "kryptonContextMenuCheckBox2");
            // 
            // kryptonContextMenuItem1
            // 
            this.kryptonContextMenuItem1.Items.AddRange(new KryptonContextMenuItemBase[] {
		this.kryptonContextMenuColorColumns3});
            resources.ApplyResources(this.kryptonContextMenuItem1, "kryptonContextMenuItem1");
            // 
            // kryptonContextMenuHeading3
            // 
            resources.ApplyResources(this.kryptonContextMenuHeading3, "kryptonContextMenuHeading3");
            // 
            // Main
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonClientPanel);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.kryptonRibbon);
            this.CustomCaptionArea = new System.Drawing.Rectangle(443, 0, 483, 26);
            this.Name = "Main";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Main_FormClosed);
            this.Shown += new System.EventHandler(this.FormShown);
            this.DragDrop += new DragEventHandler(this.Main_DragDrop);
            this.DragEnter += new DragEventHandler(this.Main_DragEnter);
            this.DragLeave += new System.EventHandler(this.Main_DragLeave);
            menuHeading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonRibbon)).EndInit();
            this.kryptonClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
