/*
 * Form that embeds a web browser to run Wolfram|Alpha queries and lets the user insert parts of
 * the result page into the workspace's current editor. The constructor fills the examples menu and
 * runs an initial query; each finished page has its MouseDown hooked so a right-click records the
 * element under the pointer and opens a custom menu. Inserting an image downloads it
 * asynchronously to a temp file and inserts it through the workspace's Invoke; any other element
 * is inserted as its outer HTML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Html;
using System.IO;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.UI
{
    internal class WolframAlpha : BaseForm
    {
        /// <summary>
        /// Workspace whose current editor receives inserted content and whose Invoke runs the
        /// insertion from the download callback.
        /// </summary>
        private readonly DocumentWorkspace _workspace;
        /// <summary>
        /// Document that currently has Document_MouseDown attached, kept so the handler can be
        /// detached when a new page loads.
        /// </summary>
        private HtmlDocument _lastDocument;
        /// <summary>
        /// Element under the pointer at the last right-click, read by the insert menu item.
        /// </summary>
        private HtmlElement _selectedElement;

        private IContainer components;
        private KryptonLabel wolframTechnologyLabel;
        private WebBrowser webBrowser;
        private KryptonTextBox queryText;
        private ButtonSpecAny bDoQuery;
        private KryptonContextMenuItems menuExamplesItems;
        private PictureBox loadingImage;
        private KryptonContextMenuItems webBrowserMenuItems;
        private KryptonContextMenuItem webBrowserMenuOpenNavigator;
        private KryptonContextMenu webBrowserMenu;
        private KryptonWrapLabel labelInfo;

        /// <summary>
        /// InitializeComponent must run first because the following steps use designer-created
        /// controls; the final click queries whatever text the designer resources put in the query
        /// box.
        /// </summary>
        public WolframAlpha(DocumentWorkspace workspace)
        {
            InitializeComponent();
            _workspace = workspace;

            // Set a small icon to indicate URL
            webBrowserMenuOpenNavigator.Image = KryptonUrlLinkLabel.GetDefaultBrowserIcon();

            LoadExampleQueries();

            // Initialize with a valid query
            bDoQuery.PerformClick();
        }

        /// <summary>
        /// Dictionary keys must be unique, so two entries whose localized labels came out equal
        /// would make the initializer throw ArgumentException.
        /// </summary>
        private void LoadExampleQueries()
        {
            // Entries without a query are shown as headings
            var items = new Dictionary<string, string>() 
                           {
                           // MATEMÁTICAS
                           { ml.ml_string(804, "Matemáticas"), null },
                           { ml.ml_string(830, "Ecuación de segundo grado"), "x^3 - 4x^2 + 6x - 24 = 0" },
                           { ml.ml_string(829, "Factorizar polinomio"), "factor 2x^5 - 19x^4 + 58x^3 - 67x^2 + 56x - 48" },
                           { ml.ml_string(828, "Integral definida"), "integrate sin x dx from x=0 to pi"},
                           { ml.ml_string(827, "Límite"), "limit (1+1/n)^n as n->infinity" },
                           { ml.ml_string(36, "Gráfico"), "plot x^3 - 6x^2 + 4x + 12"},
                           { ml.ml_string(826, "Conversión a binario"), "219 to binary"},
                           { ml.ml_string(825, "Ecuación diferencial"), "y'' + y = 0, y(0)=2, y'(0)=1"},

                           // UNIDADES Y ECONOMÍA
                           { ml.ml_string(824, "Unidades y economía"), null},
                           { ml.ml_string(823, "Conversión millas-kilómetros"), "60mph to kmh"},
                           { ml.ml_string(822, "Comparación libras-kilos"), "175lb vs 100kg"},
                           { ml.ml_string(821, "Evolución de las acciones"), "General Electric"},
                           { ml.ml_string(820, "Conversión de divisa"), "2500 euros"},
                           { ml.ml_string(819, "Valor actual del dinero"), "$2500 (1950 dollars)"},
                           
                           // FECHAS Y CLIMA
                           { ml.ml_string(847, "Fechas y clima"), null},
                           { ml.ml_string(846, "Ahora"), "now"},
                           { ml.ml_string(845, "Diferencia entre fechas"), "17/8/1989 to 9/5/1999"},
                           { ml.ml_string(844, "Clima local"), "weather"},
                           { ml.ml_string(843, "Comparar temperaturas de distintos lugares"), "weather Vancouver, San Diego, Buenos Aires"},
                           { ml.ml_string(842, "Calendario"), "2010 AD"},

                           // DATOS SOCIALES
                           { ml.ml_string(841, "Datos sociales"), null},
                           { ml.ml_string(840, "Información sobre un país"), "Spain"},
                           { ml.ml_string(839, "Comparación de varios países"), "United States, China, Japan, Germany"},
                           { ml.ml_string(838, "Información sobre una ciudad"), "Cartagena, Murcia"},
                           { ml.ml_string(836, "Producción"), "Spain meat production"},

                           // MEDICINA Y CUERPO HUMANO
                           { ml.ml_string(835, "Medicina y cuerpo humano"), null},
                           { ml.ml_string(834, "Estadísticas sobre el cuerpo humano"), "human, 182cm 82kg 20 years old"},
                           { ml.ml_string(833, "Consumo de calorías"), "running 90min, 6km/h, 28yo female, 175cm, 75kg"},
                           { ml.ml_string(832, "Esperanza de vida"), "life expectancy"},
                           { ml.ml_string(831, "Enfermedades"), "colon cancer"},
                       };

            var exampleItems = new List<KryptonContextMenuItemBase>();
            foreach (KeyValuePair<string, string> item in items)
            {
                // A null value marks a section heading; every other entry becomes a clickable
                // item.
                if (item.Value == null)
                    exampleItems.Add(new KryptonContextMenuHeading(item.Key));
                else
                    exampleItems.Add(new KryptonContextMenuItem(item.Key, null, (sender, e) =>
                    {
                        // The query string travels in the item's Tag, so the shared lambda reads
                        // it from the sender rather than from the loop variable.
                        queryText.Text = ((KryptonContextMenuItem)sender).Tag.ToString();
                        bDoQuery.PerformClick();
                    }) { Tag = item.Value});
            }

            // Appended to the designer-created group that sits above the heading and the
            // more-examples item in the examples drop-down.
            menuExamplesItems.Items.AddRange(exampleItems.ToArray());
        }

        private void wolframLogo_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://www.wolframalpha.com/");
        }

        private void queryText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Did user press the Enter key?
            if (e.KeyChar == (char)13)
            {
                // Pretend the OK button was clicked
                bDoQuery.PerformClick();
                // Marks the key as handled so the text box does not process the Enter itself after
                // the query has started.
                e.Handled = true;
            }
        }

        private void queryText_Enter(object sender, EventArgs e)
        {
            // Give focus to selecting the text
            queryText.SelectAll();
        }

        /// <summary>
        /// Navigating fires the Navigating event, which shows the loading image until
        /// DocumentCompleted hides it.
        /// </summary>
        private void bDoQuery_Click(object sender, EventArgs e)
        {
            // Query Equation in Wolfram Alpha
            webBrowser.Navigate("http://www.wolframalpha.com/input/?i=" + HtmlUtilities.UrlEncode(queryText.Text));
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void moreExamplesItem_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://www.wolframalpha.com/examples/");
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            loadingImage.Visible = true;
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            loadingImage.Visible = false;

            // Scroll to after initial row and content column
            webBrowser.Document.Window.ScrollTo(175, 75);

            // Detaching before attaching keeps one MouseDown subscription even when
            // DocumentCompleted fires again for the same document, as it can for pages with
            // frames.
            if (_lastDocument != null)
                _lastDocument.MouseDown -= new HtmlElementEventHandler(Document_MouseDown);

            // Monitor all mouse downs in the browser
            _lastDocument = webBrowser.Document;
            webBrowser.Document.MouseDown += new HtmlElementEventHandler(Document_MouseDown);
        }

        /// <summary>
        /// The browser's own context menu is disabled in InitializeComponent, so this handler
        /// supplies the right-click menu, converting the client position to screen coordinates for
        /// Show.
        /// </summary>
        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Right)
            {
                // Remember element under point
                _selectedElement = _lastDocument.GetElementFromPoint(e.ClientMousePosition);

                // Show the context menu
                webBrowserMenu.Show(webBrowser, webBrowser.PointToScreen(e.ClientMousePosition));
            }
        }

        /// <summary>
        /// Image elements are downloaded and inserted as files, everything else as raw HTML.
        /// </summary>
        private void webBrowserMenuInsertSelection_Click(object sender, EventArgs e)
        {
            // Is this an image element?
            if (string.Compare(_selectedElement.TagName, "img", true) == 0)
            {
                // Download the image first
                string downloadPath = TempFolder.GetEmptyPath("WolframImg", "gif");
                WebClient client = new WebClient();
                // Captured locally because _selectedElement can change with another right-click
                // before the download completes.
                HtmlElement currentElement = _selectedElement;
                client.DownloadFileCompleted += delegate(object downloader, AsyncCompletedEventArgs args)
                    {
                        // An error or cancellation ends the callback without inserting anything.
                        try
                        {
                            // Did an error occur
                            if ((args.Error != null) || (args.Cancelled))
                                return;

                            // Get the extension of the downloaded GIF file
                            string extension;
                            // The using block disposes the image so the file is released before it
                            // is copied.
                            using (Image image = Image.FromFile(downloadPath))
                                extension = image.GetExtension();

                            // We will insert this path into the editor
                            string imagePath = downloadPath;

                            // We must make a copy with correct extension according to Word expectation
                            if (string.Compare("gif", extension, true) != 0)
                            {
                                // The downloaded file was named .gif, so when its real format
                                // differs it is copied to a new temp path carrying the matching
                                // extension and that copy is inserted.
                                imagePath = TempFolder.GetEmptyPath("WolframImg", extension);
                                File.Copy(downloadPath, imagePath);
                            }

                            // Cross thread into the editor
                            _workspace.Invoke(new EventHandler(delegate
                                {
                                    // Insert the image
                                    _workspace.CurrentEditor.InsertImage(imagePath,
                                                                         currentElement.GetAttribute("alt"), null,
                                                                         false);
                                }));
                        }
                        catch
                        {
                            // Insert the HTML as a backup
                            _workspace.CurrentEditor.InsertHtml(currentElement.OuterHtml, false);
                        }
                    };

                // Download the web page to a local file
                client.DownloadFileAsync(new Uri(_selectedElement.GetAttribute("src")), downloadPath);
            }
            else
                // Insert the HTML representing the item the user righted clicked on
                _workspace.CurrentEditor.InsertHtml(_selectedElement.OuterHtml, false);
        }

        /// <summary>
        /// Opens the page currently shown in the embedded browser in the system's web browser.
        /// </summary>
        private void webBrowserMenuOpenNavigator_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser(webBrowser.Url.OriginalString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources and wires the handlers above; it also disables the
        /// browser's script error dialogs and its built-in context menu, and attaches the query
        /// button to the query text box as a button spec.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WolframAlpha));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.menuExamplesItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.webBrowserMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.webBrowserMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.webBrowserMenuOpenNavigator = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.wolframTechnologyLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.queryText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.bDoQuery = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.loadingImage = new System.Windows.Forms.PictureBox();
            this.labelInfo = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            System.Windows.Forms.PictureBox wolframLogo = new System.Windows.Forms.PictureBox();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelQuery = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            ComponentFactory.Krypton.Toolkit.KryptonButton bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonDropButton bExamples = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenu menuExamples = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading menuExamplesHeading2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems menuExamplesMoreItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem moreExamplesItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem webBrowserMenuInsertSelection = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator webBrowserMenuSeparator = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            ((System.ComponentModel.ISupportInitialize)(wolframLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup)).BeginInit();
            kryptonGroup.Panel.SuspendLayout();
            kryptonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).BeginInit();
            this.SuspendLayout();
            // 
            // wolframLogo
            // 
            resources.ApplyResources(wolframLogo, "wolframLogo");
            wolframLogo.BackColor = System.Drawing.Color.Transparent;
            wolframLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            wolframLogo.Image = Properties.Resources.tools_wolfram_logo;
            wolframLogo.Name = "wolframLogo";
            wolframLogo.TabStop = false;
            wolframLogo.Click += new System.EventHandler(this.wolframLogo_Click);
            // 
            // labelQuery
            // 
            labelQuery.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.SuperTip;
            resources.ApplyResources(labelQuery, "labelQuery");
            labelQuery.Name = "labelQuery";
            labelQuery.Values.Text = resources.GetString("labelQuery.Values.Text");
            // 
            // kryptonGroup
            // 
            resources.ApplyResources(kryptonGroup, "kryptonGroup");
            kryptonGroup.Name = "kryptonGroup";
            // 
            // kryptonGroup.Panel
            // 
            kryptonGroup.Panel.Controls.Add(this.webBrowser);
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.Name = "bCancel";
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bExamples
            // 
            bExamples.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            bExamples.KryptonContextMenu = menuExamples;
            resources.ApplyResources(bExamples, "bExamples");
            bExamples.Name = "bExamples";
            bExamples.Splitter = false;
            bExamples.Values.Text = resources.GetString("bExamples.Values.Text");
            // 
            // menuExamples
            // 
            menuExamples.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.menuExamplesItems,
            menuExamplesHeading2,
            menuExamplesMoreItems});
            // 
            // menuExamplesHeading2
            // 
            resources.ApplyResources(menuExamplesHeading2, "menuExamplesHeading2");
            // 
            // menuExamplesMoreItems
            // 
            menuExamplesMoreItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            moreExamplesItem});
            // 
            // moreExamplesItem
            // 
            resources.ApplyResources(moreExamplesItem, "moreExamplesItem");
            moreExamplesItem.Click += new System.EventHandler(this.moreExamplesItem_Click);
            // 
            // webBrowserMenuInsertSelection
            // 
            resources.ApplyResources(webBrowserMenuInsertSelection, "webBrowserMenuInsertSelection");
            webBrowserMenuInsertSelection.Click += new System.EventHandler(this.webBrowserMenuInsertSelection_Click);
            // 
            // webBrowserMenu
            // 
            this.webBrowserMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.webBrowserMenuItems});
            // 
            // webBrowserMenuItems
            // 
            this.webBrowserMenuItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            webBrowserMenuInsertSelection,
            webBrowserMenuSeparator,
            this.webBrowserMenuOpenNavigator});
            // 
            // webBrowserMenuOpenNavigator
            // 
            resources.ApplyResources(this.webBrowserMenuOpenNavigator, "webBrowserMenuOpenNavigator");
            this.webBrowserMenuOpenNavigator.Click += new System.EventHandler(this.webBrowserMenuOpenNavigator_Click);
            // 
            // wolframTechnologyLabel
            // 
            resources.ApplyResources(this.wolframTechnologyLabel, "wolframTechnologyLabel");
            this.wolframTechnologyLabel.Name = "wolframTechnologyLabel";
            this.wolframTechnologyLabel.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // queryText
            // 
            resources.ApplyResources(this.queryText, "queryText");
            this.queryText.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.bDoQuery});
            this.queryText.Name = "queryText";
            this.queryText.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(109, 109, 109);
            this.queryText.Enter += new System.EventHandler(this.queryText_Enter);
            this.queryText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.queryText_KeyPress);
            // 
            // bDoQuery
            // 
            this.bDoQuery.Image = Properties.Resources.tools_wolfram_query;
            this.bDoQuery.UniqueName = "CBE9CE5DA01544720D8C614FAE31AD27";
            this.bDoQuery.Click += new System.EventHandler(this.bDoQuery_Click);
            // 
            // loadingImage
            // 
            resources.ApplyResources(this.loadingImage, "loadingImage");
            this.loadingImage.BackColor = System.Drawing.Color.Transparent;
            this.loadingImage.Image = Properties.Resources.progress_circle;
            this.loadingImage.Name = "loadingImage";
            this.loadingImage.TabStop = false;
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.labelInfo.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.labelInfo.Name = "labelInfo";
            // 
            // WolframAlpha
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.loadingImage);
            this.Controls.Add(bExamples);
            this.Controls.Add(bCancel);
            this.Controls.Add(kryptonGroup);
            this.Controls.Add(this.queryText);
            this.Controls.Add(labelQuery);
            this.Controls.Add(this.wolframTechnologyLabel);
            this.Controls.Add(wolframLogo);
            this.Name = "WolframAlpha";
            this.Title = "Wolfram|Alpha";
            this.TitleImage = Properties.Resources.tools_wolfram;
            this.UseGlass = true;
            ((System.ComponentModel.ISupportInitialize)(wolframLogo)).EndInit();
            kryptonGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup)).EndInit();
            kryptonGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
