/*
 * Hosts one DocumentEditor per open Document as tabs in a Krypton document workspace, plus a
 * bottom navigator with one tab per section of the current document. The navigator always ends
 * with newSectionPage, so while the tabs are in sync its page count is the section count plus one.
 * Selecting a workspace tab sets CurrentEditor, which moves the section event subscriptions to
 * that editor's document and rebuilds the section tabs through UpdateSectionsTabs. Selecting,
 * closing or dragging a section tab feeds back into the document's Sections, whose SectionAdded
 * and SectionRemoved events rebuild the tabs again. Workspace and section actions are re-raised as
 * this control's own events, some of them cancellable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    /// <summary>
    /// Section tabs always mirror the document behind CurrentEditor, so most handlers assume
    /// _document and _editor are already set.
    /// </summary>
    class DocumentWorkspace : UserControl
    {
        #region Fields

        // Datos de las secciones y del editor actual
        readonly Dictionary<Document, DocumentEditor> _editors;
        /// <summary>
        /// Always the document of _editor; the SectionAdded and SectionRemoved handlers are
        /// attached to this document's Sections and must be detached before it is replaced.
        /// </summary>
        Document _document;
        DocumentEditor _editor;

        IContainer components = null;
        KryptonNavigator sectionNavigator;
        KryptonDocumentWorkspace workspace;
        /// <summary>
        /// Trailing tab that adds a section when selected; the handlers keep it last and never let
        /// it be reordered.
        /// </summary>
        KryptonPage newSectionPage;

        #endregion


        #region Constructors

        public DocumentWorkspace()
        {
            InitializeComponent();

            _editors = new Dictionary<Document, DocumentEditor>();
        }

        #endregion


        #region Events

        public event DocumentHandler DocumentLoaded;

        public event EventHandler DocumentChanged;

        public event DocumentClosingHandler DocumentClosing;

        public event DocumentHandler DocumentClosed;

        public event EventHandler<CancelEventArgs<int>> SectionClosing;

        public event EventHandler BeforeSectionChange;

        public event EventHandler SectionChanged;

        public event LoadExternalFileEventHandler LoadExternalFile;

        #endregion


        #region Properties

        public DocumentEditor CurrentEditor
        {
            get
            {
                return _editor;
            }
            set
            {
                // Returning early keeps the section handlers from being attached twice to the same
                // document.
                if (_editor == value)
                    return;

                if (_document != null)
                {
                    _document.Sections.SectionAdded -= SectionAdded;
                    _document.Sections.SectionRemoved -= SectionRemoved;
                }
                _editor = value;
                _document = _editor.Document;
                _document.Sections.SectionAdded += SectionAdded;
                _document.Sections.SectionRemoved += SectionRemoved;

                // DocumentChanged fires before the section tabs are rebuilt, so subscribers still
                // see the old tab state.
                if (DocumentChanged != null)
                    DocumentChanged(this, EventArgs.Empty);

                // Actualiza las pestañas de sección colapsables
                UpdateSectionsTabs();
            }
        }

        public Document CurrentDocument
        {
            get
            {
                return _document;
            }
        }

        public KryptonWorkspace Workspace
        {
            get
            {
                return workspace;
            }
        }

        public bool ShowSectionNavigator
        {
            get
            {
                return sectionNavigator.Visible;
            }
            set
            {
                // A hidden navigator can't change sections, so editing falls back to the first
                // section.
                sectionNavigator.Visible = value;
                // Si se cierra el panel de sections, nos aseguramos que la sección actual sea la 0
                if (ShowSectionNavigator == false && _editor != null)
                    _editor.EditingSection = 0;
            }
        }

        public int OpenDocuments
        {
            get
            {
                return workspace.PageCount;
            }
        }

        public Document[] Documents
        {
            get
            {
                // Returns a copy of the keys, so closing documents while iterating the result does
                // not disturb the dictionary.
                var docs = new Document[_editors.Count];
                _editors.Keys.CopyTo(docs, 0);
                return docs;
            }
        }
        #endregion

        #region Methods

        public DocumentEditor AddDocument(Document doc)
        {
            doc.PropertyChanged += DocumentPropertyChanged;

            var newEditor = new DocumentEditor(doc)
            {
                Dock = DockStyle.Fill
            };

            newEditor.WebBrowser.Initialized += (a, b) =>
            {
                newEditor.Focus();
            };

            newEditor.LoadExternalFile += OnLoadExternalFile;

            // Dictionary.Add throws if the same Document is added twice.
            _editors.Add(doc, newEditor);

            workspace.AddDocument(new Control[] { newEditor }, newEditor, doc.Title);

            if (DocumentLoaded != null)
                DocumentLoaded(this, new EventArgs<Document>(doc));

            // Only the first document becomes current here; later ones become current when the
            // workspace reports a selection change.
            if (CurrentEditor == null)
                CurrentEditor = newEditor;

            // Forces the first tab title to be set, including the untitled text and unsaved
            // marker.
            DocumentPropertyChanged(doc, new PropertyChangedEventArgs("Title"));

            return newEditor;
        }

        public bool CloseAllDocuments()
        {
            return workspace.CloseAllDocuments();
        }

        public DocumentEditor GetEditorForDocument(Document doc)
        {
            // Returns null for documents that were never added or have already been closed.
            if (_editors.ContainsKey(doc))
                return _editors[doc];
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion


        #region Event handlers

        private void LoadNewDocument(object sender, EventArgs e)
        {
            // An empty title is shown as the localized untitled text by DocumentPropertyChanged.
            AddDocument(new Document(""));
        }

        void DocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Title":
                case "IsSaved":
                    var doc = (Document)sender;
                    if (_editors.ContainsKey(doc))
                    {
                        // Example: Title "notas" with IsSaved false gives "notas*"; an empty Title
                        // with IsSaved true gives just the untitled text.
                        string title = (string.IsNullOrEmpty(doc.Title) ? MultiLang.ml.ml_string(534, "Sin título") : doc.Title) + (doc.IsSaved ? "" : "*");
                        // The property change may come from another thread, so the title is set
                        // through SafeControlInvoke rather than directly.
                        workspace.SafeControlInvoke(w =>
                        {
                            w.SetPageTitle(_editors[doc], title);
                        });
                    }
                    break;
            }
        }

        void SelectedDocumentChanged(object sender, EventArgs<Object> e)
        {
            CurrentEditor = (DocumentEditor)e.Data;
        }

        void SectionAdded(object sender, EventArgs e)
        {
            UpdateSectionsTabs();
            //Seleccionar la pestaña recién añadida
            sectionNavigator.SelectedIndex = sectionNavigator.Pages.Count - 2;
        }

        void SectionRemoved(object sender, EventArgs<int> e)
        {
            UpdateSectionsTabs();
        }

        void OnDocumentClosing(object sender, CancelEventArgs<object> e)
        {
            // Converts the workspace's generic cancel arguments into ones carrying the Document;
            // whatever subscribers set on Cancel is copied back to stop the close.
            var closingArgs = new CancelEventArgs<Document>(false, ((DocumentEditor)e.Data).Document);
            if (DocumentClosing != null)
                DocumentClosing(this, closingArgs);
            e.Cancel = closingArgs.Cancel;
        }

        void OnDocumentClosed(object sender, EventArgs<object> args)
        {
            var editor = (DocumentEditor)args.Data;
            // Removed before DocumentClosed fires so that handlers no longer see the document in
            // Documents.
            _editors.Remove(editor.Document);
            if (DocumentClosed != null)
                DocumentClosed(this, new EventArgs<Document>(editor.Document));
            // Subscribers get DocumentClosed while the document and editor are still undisposed.
            editor.Document.Dispose();
            editor.Dispose();
        }


        void EditingSectionChanged(object sender, EventArgs e)
        {
            // Crear una sección nueva si es la última y se selecciona
            if (sectionNavigator.SelectedPage == newSectionPage)
            {
                // Adding the section raises SectionAdded, which rebuilds the tabs and selects the
                // new section, so newSectionPage does not stay selected.
                _document.Sections.AddSection("");
            }
            else
            {
                if (BeforeSectionChange != null)
                    BeforeSectionChange(this, EventArgs.Empty);

                // Tab index equals section index because section tabs are kept in document order,
                // ahead of newSectionPage.
                _editor.EditingSection = sectionNavigator.SelectedIndex;

                workspace.Focus();

                if (SectionChanged != null)
                    SectionChanged(this, EventArgs.Empty);
            }
        }


        void UpdateSectionsTabs(bool selectActive = true)
        {
            // Desactivar eventos que usan las pestañas
            sectionNavigator.SelectedPageChanged -= EditingSectionChanged;
            sectionNavigator.SelectedPageChanged -= EditingSectionChanged;

            // Destruir pestañas sobrantes y crear las de las secciones que no tienen aún
            while (sectionNavigator.Pages.Count - 1 > _document.Sections.Count)
                sectionNavigator.Pages.RemoveAt(sectionNavigator.Pages.Count - 2);

            while (sectionNavigator.Pages.Count - 1 < _document.Sections.Count)
            {
                // Crear una pestaña nueva porque ya no existe
                var newPage = new KryptonPage();
                // La tooltip de arrastrar
                newPage.ToolTipBody = MultiLang.ml.ml_string(920, "Puedes arrastrarla con el ratón para reordenas las partes del documento.");
                var buttonClosePage = new ButtonSpecAny { Type = PaletteButtonSpecStyle.Close };
                buttonClosePage.Click += (a, b) =>
                {
                    // The index is looked up at click time, so the button still targets the right
                    // section after tabs are reordered.
                    int index = sectionNavigator.Pages.IndexOf(newPage);

                    // Avisar de que se va a eliminar una sección
                    if (SectionClosing != null)
                    {
                        var args = new CancelEventArgs<int>(false, index);
                        SectionClosing(this, args);
                        if (args.Cancel)
                            return;
                    }

                    //Eliminar la sección asociada a esa tab
                    _document.Sections.RemoveSection(index);
                };
                newPage.ButtonSpecs.Add(buttonClosePage);
                sectionNavigator.Pages.Insert(sectionNavigator.Pages.Count - 1, newPage);
            }

            // Labels are renumbered from 1 on every rebuild, so they stay sequential after
            // removals and reorders.
            for (int i = 0; i < sectionNavigator.Pages.Count - 1; i++)
            {
                sectionNavigator.Pages[i].Text = string.Format(MultiLang.ml.ml_string(915, "Parte {0}"), i + 1);
                sectionNavigator.Pages[i].ToolTipTitle = string.Format(MultiLang.ml.ml_string(919, "Parte {0} del documento"), i + 1);
            }

            // Seleccionar la página de la sección activa
            if (selectActive)
                sectionNavigator.SelectedIndex = Math.Min(_editor.EditingSection, sectionNavigator.Pages.Count - 2);

            // Habilitar/Deshabilitar el botón de eliminar en foma condicional
            sectionNavigator.Pages[0].ButtonSpecs[0].Enabled =
                sectionNavigator.Pages.Count > 2 ? ButtonEnabled.True : ButtonEnabled.False;
            // Activar los eventos de nuevo
            sectionNavigator.SelectedPageChanged += EditingSectionChanged;

            // Aplicar el cambio si se realizó
            EditingSectionChanged(this, EventArgs.Empty);
        }

        void BeforePageReorder(object sender, PageReorderEventArgs e)
        {
            // No se permite mover la última página, ni mover otra en su sitio. Es importante. Cuando se mueve una página
            // entre ella y la última, la última es la que recibe el evento (Ni siquiera el movimiento de la página al último
            // sitio recibe el evento)
            // Primero se calcula antes del movimiento porque ya son incorrectos ambos índices
            if (e.PageMoving == newSectionPage || e.PageTarget == newSectionPage)
            {
                e.Cancel = true;
                return;
            }
            // Both indexes are taken before the move, while they still match section positions in
            // the document.
            int tabIndex = sectionNavigator.Pages.IndexOf(e.PageMoving),
                tabIndexTarget = sectionNavigator.Pages.IndexOf(e.PageTarget);

            // Intercambiar dos secciones de orden
            string oldSection = _document.Sections[tabIndexTarget];
            _document.Sections[tabIndexTarget] = _document.Sections[tabIndex];
            _document.Sections[tabIndex] = oldSection;
        }

        void AfterPageReorder(object sender, TabMovedEventArgs e)
        {
            // Only relabels the tabs; the tab the user dragged keeps its selection, and the final
            // EditingSectionChanged call then syncs the editor to it.
            UpdateSectionsTabs(false);
        }

        /// <summary>
        /// Runs for every workspace cell, including ones created by splitting, so all of them share
        /// the same tab style.
        /// </summary>
        void CellAdded(object sender, WorkspaceCellEventArgs e)
        {
            // Le añadimos los cambios de estilo para mostrar secciones en el documento
            e.Cell.NavigatorMode = NavigatorMode.BarRibbonTabGroup;
            e.Cell.Bar.BarFirstItemInset = 5;
            e.Cell.StateCommon.Panel.Color1 = System.Drawing.Color.Transparent;
            e.Cell.ToolTips.AllowPageToolTips = true;
        }

        void OnLoadExternalFile(object sender, EventArgs<string> eventArgs)
        {
            // Re-raised with this control as sender, so listeners need not subscribe to each
            // editor.
            if (LoadExternalFile != null)
                LoadExternalFile(this, eventArgs);
        }


        #endregion


        #region Designer

        /// <summary>
        /// Designer setup: newSectionPage starts as the only navigator page, and the section and
        /// workspace handlers are wired here, so they are live before any document is added.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DocumentWorkspace));
            this.sectionNavigator = new KryptonNavigator();
            this.newSectionPage = new KryptonPage();
            this.workspace = new KryptonDocumentWorkspace();
            ((ISupportInitialize)(this.sectionNavigator)).BeginInit();
            this.sectionNavigator.SuspendLayout();
            ((ISupportInitialize)(this.newSectionPage)).BeginInit();
            ((ISupportInitialize)(this.workspace)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionNavigator
            // 
            this.sectionNavigator.AllowTabFocus = false;
            resources.ApplyResources(this.sectionNavigator, "sectionNavigator");
            this.sectionNavigator.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.sectionNavigator.Bar.BarLastItemInset = 10;
            this.sectionNavigator.Bar.BarOrientation = VisualOrientation.Bottom;
            this.sectionNavigator.Bar.ItemAlignment = RelativePositionAlign.Far;
            this.sectionNavigator.Button.CloseButtonAction = CloseButtonAction.None;
            this.sectionNavigator.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            this.sectionNavigator.Button.ContextButtonAction = ContextButtonAction.None;
            this.sectionNavigator.Button.ContextButtonDisplay = ButtonDisplay.Hide;
            this.sectionNavigator.Name = "sectionNavigator";
            this.sectionNavigator.NavigatorMode = NavigatorMode.BarRibbonTabOnly;
            this.sectionNavigator.Pages.AddRange(new KryptonPage[] { this.newSectionPage });
            this.sectionNavigator.SelectedIndex = 0;
            this.sectionNavigator.StateCommon.Panel.Color1 = Color.Transparent;
            this.sectionNavigator.ToolTips.AllowPageToolTips = true;
            this.sectionNavigator.SelectedPageChanged += new EventHandler(this.EditingSectionChanged);
            this.sectionNavigator.BeforePageReorder += new EventHandler<PageReorderEventArgs>(this.BeforePageReorder);
            this.sectionNavigator.TabMoved += new EventHandler<TabMovedEventArgs>(this.AfterPageReorder);
            // 
            // newSectionPage
            // 
            this.newSectionPage.AutoHiddenSlideSize = new Size(200, 200);
            this.newSectionPage.Flags = 65534;
            this.newSectionPage.ImageSmall = Chuletas.Properties.Resources.document_new;
            this.newSectionPage.LastVisibleSet = true;
            this.newSectionPage.MinimumSize = new Size(50, 50);
            this.newSectionPage.Name = "newSectionPage";
            resources.ApplyResources(this.newSectionPage, "newSectionPage");
            this.newSectionPage.UniqueName = "45FB6C2533404C1561B4939457360A4D";
            // 
            // workspace
            // 
            this.workspace.CompactFlags = CompactFlags.RemoveEmptyCells | CompactFlags.RemoveEmptySequences | CompactFlags.PromoteLeafs;
            this.workspace.ContextMenus.TextClose = resources.GetString("workspace.ContextMenus.TextClose");
            this.workspace.ContextMenus.TextCloseAllButThis = resources.GetString("workspace.ContextMenus.TextCloseAllButThis");
            this.workspace.ContextMenus.TextMaximize = resources.GetString("workspace.ContextMenus.TextMaximize");
            this.workspace.ContextMenus.TextMoveNext = resources.GetString("workspace.ContextMenus.TextMoveNext");
            this.workspace.ContextMenus.TextMovePrevious = resources.GetString("workspace.ContextMenus.TextMovePrevious");
            this.workspace.ContextMenus.TextRebalance = resources.GetString("workspace.ContextMenus.TextRebalance");
            this.workspace.ContextMenus.TextRestore = resources.GetString("workspace.ContextMenus.TextRestore");
            this.workspace.ContextMenus.TextSplitHorizontal = resources.GetString("workspace.ContextMenus.TextSplitHorizontal");
            this.workspace.ContextMenus.TextSplitVertical = resources.GetString("workspace.ContextMenus.TextSplitVertical");
            resources.ApplyResources(this.workspace, "workspace");
            this.workspace.Name = "workspace";
            this.workspace.Root.UniqueName = "D5894C9FB922412BC5A65CE5803671F2";
            this.workspace.Root.WorkspaceControl = this.workspace;
            this.workspace.ShowCloseButtonPerTab = true;
            this.workspace.ShowNewDocumentTab = false;
            this.workspace.StateCommon.Back.Color1 = Color.Transparent;
            this.workspace.TabStop = true;
            this.workspace.SelectedDocumentChanged += this.SelectedDocumentChanged;
            this.workspace.DocumentClosing += this.OnDocumentClosing;
            this.workspace.DocumentClosed += this.OnDocumentClosed;
            this.workspace.AddNewDocumentClick += new EventHandler(this.LoadNewDocument);
            this.workspace.WorkspaceCellAdding += new EventHandler<WorkspaceCellEventArgs>(this.CellAdded);
            // 
            // DocumentWorkspace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.workspace);
            this.Controls.Add(this.sectionNavigator);
            this.Name = "DocumentWorkspace";
            ((ISupportInitialize)(this.sectionNavigator)).EndInit();
            this.sectionNavigator.ResumeLayout(false);
            ((ISupportInitialize)(this.newSectionPage)).EndInit();
            ((ISupportInitialize)(this.workspace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
