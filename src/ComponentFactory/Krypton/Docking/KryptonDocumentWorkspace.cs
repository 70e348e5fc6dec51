/*
 * Hosts documents as pages of a Krypton workspace and can keep a placeholder tab at the end of
 * each cell that, when selected, raises AddNewDocumentClick instead of acting as a document. Each
 * cell is set up as it is added: close button display, placeholder, context menu tweaks and hooks
 * on its page collection. Every page insertion moves the placeholder back to the end and
 * recomputes whether closing is allowed. A page's Tag holds the caller's document object.
 * Selecting a page publishes that tag through SelectedDocumentChanged, and closing raises the
 * cancelable DocumentClosing and then DocumentClosed with it. AddDocument inserts pages before the
 * placeholder, and CloseAllDocuments runs each cell's close action until one is refused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;

namespace ComponentFactory.Krypton.Docking
{
    class KryptonDocumentWorkspace : KryptonWorkspace 
    {
        /// <summary>
        /// Placeholder tab with no title, only an icon and a tooltip; the flags that allow floating
        /// and docking are cleared for it.
        /// </summary>
        private class KryptonNewDocumentPage : KryptonPage
        {
            public KryptonNewDocumentPage()
                : base(String.Empty)
            {
                this.ClearFlags(KryptonPageFlags.DockingAllowFloating);
                ClearFlags(KryptonPageFlags.DockingAllowDocked);
                TextTitle = String.Empty;
                ImageSmall = Chuletas.Properties.Resources.document_new;
                ToolTipBody = MultiLang.ml.ml_string(557, "Insertar un nuevo documento en blanco");
            }

            public override string ToString()
            {
                return "KryptonNewDocumentPage";
            }
        }

        /// <summary>
        /// Tag of the last selected non-placeholder page; it is written only through the
        /// SelectedDocument setter so that changes raise SelectedDocumentChanged.
        /// </summary>
        private object _selectedDocument;
        public event SelectedDocumentChangedHandler SelectedDocumentChanged;
        public event DocumentClosingHandler DocumentClosing;
        public event DocumentClosedHandler DocumentClosed;
        /// <summary>
        /// Raised when the placeholder becomes the active page; SelectedDocument is left unchanged
        /// in that case.
        /// </summary>
        public event EventHandler AddNewDocumentClick;


        /// <summary>
        /// Both options default to true and are read when a cell is added, so a change made later
        /// reaches only cells added afterwards for close display and placeholder creation.
        /// </summary>
        public KryptonDocumentWorkspace() {
            ShowNewDocumentTab = true;
            ShowCloseButtonPerTab = true;
            ShowMaximizeButton = true;
            ActivePageChanged += PageChanged;
            WorkspaceCellAdding += OnCellAdding;
        }

        void OnCellAdding(object sender, WorkspaceCellEventArgs e) {
            if (ShowCloseButtonPerTab) {
                e.Cell.Button.CloseButtonDisplay = ButtonDisplay.Logic;
            }

            if (ShowNewDocumentTab) {
                e.Cell.Pages.Add(new KryptonNewDocumentPage());

                // Each time the cell builds its context menu, the last entry of the first item
                // group is relabelled.
                e.Cell.ContextAction += (s, args) => {
                    var items = (KryptonContextMenuItems)args.KryptonContextMenu.Items[0];
                    var lastItem = (KryptonContextMenuItem)items.Items[items.Items.Count - 1];
                    lastItem.Text = MultiLang.ml.ml_string(556, "Nuevo documento");
                };
                // Right-clicking the placeholder tab shows no context menu.
                e.Cell.ShowContextMenu += (s, args) => {
                    args.Cancel = args.Item is KryptonNewDocumentPage;
                };
            }

            // Pages already in the cell, including the placeholder just added, get the same
            // handling as later insertions, so the placeholder ends last and the close state is
            // refreshed.
            for (var page = 0; page < e.Cell.Pages.Count; page++) {
                OnPageInserted(this, new TypedCollectionEventArgs<KryptonPage>(e.Cell.Pages[page], page));
            }
            // Each call above leaves the handler hooked, so it is unhooked first to hook it once.
            e.Cell.Pages.Inserted -= OnPageInserted;
            e.Cell.Pages.Inserted += OnPageInserted;
            // Removal changes the page count UpdateCanClose compares, and selecting a cell changes
            // which cell UpdateContextMenuEnabled inspects.
            e.Cell.Pages.Removed += (s, args) => UpdateCanClose();
            e.Cell.Selected += (s, args) => UpdateContextMenuEnabled();
            e.Cell.CloseAction += OnClosePage;
        }

        /// <summary>
        /// Every placeholder not in the last position is handled in order: the first is moved to
        /// the end and any later ones are removed. Example: [P, A, P2] moves P after P2 to give [A,
        /// P2, P]; then P2 at index 1 is not last and is removed, leaving [A, P].
        /// </summary>
        void OnPageInserted(object sender, TypedCollectionEventArgs<KryptonPage> e) {
            if (ShowNewDocumentTab) {
                // The cast expects the inserted page's parent container to be a workspace cell.
                var cell = (KryptonWorkspaceCell)e.Item.KryptonParentContainer;
                var movedToEnd = false;
                // Unhooked while reordering so the moves and removals made here do not re-enter
                // this handler; it is hooked again after the loop.
                cell.Pages.Inserted -= OnPageInserted;
                for (var page = 0; page < cell.Pages.Count; page++) {
                    if (cell.Pages[page] is KryptonNewDocumentPage && page < cell.Pages.Count - 1) {
                        if (movedToEnd) {
                            cell.Pages.RemoveAt(page);
                        }
                        else {
                            var placeholder = cell.Pages[page];
                            cell.Pages.MoveAfter(placeholder, cell.Pages[cell.Pages.Count - 1]);
                            movedToEnd = true;
                        }
                        // Moving or removing shifts the next page into this index, so the index
                        // steps back to examine it.
                        page--;
                    }
                }
                cell.Pages.Inserted += OnPageInserted;
            }
            UpdateCanClose();
        }

        /// <summary>
        /// Only a non-null new page is acted on; a document page publishes its Tag as the selected
        /// document.
        /// </summary>
        void PageChanged(object sender, ActivePageChangedEventArgs e) {
            if (e.NewPage != null) {
                if (e.NewPage is KryptonNewDocumentPage) {
                    if (AddNewDocumentClick != null) {
                        AddNewDocumentClick (this, EventArgs.Empty);
                    }
                }
                else {
                    SelectedDocument = e.NewPage.Tag;
                }
            }
        }

        /// <summary>
        /// The placeholder can never be closed. For a document, DocumentClosing receives its Tag
        /// with Cancel starting false, and a handler setting Cancel keeps the page.
        /// </summary>
        void OnClosePage(object sender, CloseActionEventArgs e) {
            if (e.Item is KryptonNewDocumentPage) {
                e.Action = CloseButtonAction.None;
                return;
            }

            var args = new CancelEventArgs<object>(false, e.Item.Tag);
            if (DocumentClosing != null) {
                DocumentClosing(this, args);
            }
            if (!args.Cancel) {
                // Allow page to be removed and disposed
                e.Action = CloseButtonAction.RemovePageAndDispose;
                // Reset the selected page manually when closing double page
                if (ShowNewDocumentTab) {
                    var cell = CellForPage(e.Item);
                    // The closing page is the selected one, just before the placeholder. Without
                    // this the placeholder would become selected and raise an add request. With two
                    // pages the placeholder is dropped; otherwise selection moves one left, e.g. 5
                    // pages, index 3 closing, select 2.
                    if (cell.SelectedPage == e.Item && cell.SelectedIndex == cell.Pages.Count - 2) {
                        if (cell.Pages.Count == 2) {
                            cell.Pages.RemoveAt(1);
                        }
                        else {
                            cell.SelectedIndex = cell.Pages.Count - 3;
                        }
                    }
                }
                // Raised only when the close was accepted, carrying the same tag given to
                // DocumentClosing.
                if (DocumentClosed != null) {
                    DocumentClosed(this, new EventArgs<object>(e.Item.Tag));
                }
            }
            else {
                // Do not allow the page to be closed or hidden
                e.Action = CloseButtonAction.None;
            }
        }

        /// <summary>
        /// The minimum is one document plus the placeholders; with two cells that each hold a
        /// placeholder it is 3. At that count every cell's close action becomes None and each
        /// page's first ButtonSpec, the close button AddDocument adds, is disabled; otherwise both
        /// are restored.
        /// </summary>
        void UpdateCanClose() {
            // PageCount spans all cells, so the placeholders of all cells are counted too.
            var minCount = (ShowNewDocumentTab ? 1 + Array.FindAll(AllPages(), p => p is KryptonNewDocumentPage).Length : 1);
            if (PageCount == minCount) {
                foreach (var page in AllPages()) {
                    var cell = CellForPage(page);
                    cell.Button.CloseButtonAction = CloseButtonAction.None;
                    if (page.ButtonSpecs.Count > 0) {
                        page.ButtonSpecs[0].Enabled = ButtonEnabled.False;
                    }
                }
            }
            else {
                foreach (var page in AllPages()) {
                    var cell = CellForPage(page);
                    cell.Button.CloseButtonAction = CloseButtonAction.RemovePageAndDispose;
                    if (page.ButtonSpecs.Count > 0) {
                        page.ButtonSpecs[0].Enabled = ButtonEnabled.True;
                    }
                }
            }
            UpdateContextMenuEnabled();
        }

        /// <summary>
        /// With placeholders, the menu is shown only when the active cell, or the first cell if
        /// none is active, has more than two pages, meaning more than one document beside the
        /// placeholder; without placeholders it is always shown.
        /// </summary>
        void UpdateContextMenuEnabled() {
            if (ShowNewDocumentTab) {
                var cell = ActiveCell ?? FirstCell();
                ContextMenus.ShowContextMenu = (cell != null && cell.Pages.Count > 2);
            }
            else {
                ContextMenus.ShowContextMenu = true;
            }
        }


        /// <summary>
        /// The setter compares references, so reselecting a page with the same tag object raises
        /// nothing.
        /// </summary>
        protected object SelectedDocument {
            get {
                return _selectedDocument;
            }

            set {
                if (_selectedDocument != value) {
                    _selectedDocument = value;
                    if (SelectedDocumentChanged != null) {
                        SelectedDocumentChanged (this, new EventArgs<object>(_selectedDocument));
                    }
                }
            }
        }

        public bool ShowNewDocumentTab {
            get;
            set;
        }

        public bool ShowCloseButtonPerTab {
            get;
            set;
        }


        /// <summary>
        /// The tag given here is what the events report and what GetPageByTag matches. The close
        /// button looks up the page's cell at click time and runs that cell's close action, so it
        /// follows the same OnClosePage path as the tab's own close button.
        /// </summary>
        public void AddDocument(Control[] controls, object tag, string text="") {
            var newPage = new KryptonPage {
                Tag = tag,
                Text = text
            };
            newPage.Controls.AddRange(controls);

            if (ShowCloseButtonPerTab) {
                var closeButton = new ButtonSpecAny {
                    Type = PaletteButtonSpecStyle.Close
                };
                closeButton.Click += (object sender, EventArgs e) => CellForPage(newPage).PerformCloseAction(newPage);
                newPage.ButtonSpecs.Add(closeButton);
            }

            var cell = ActiveCell ?? FirstCell();
            // With no cell present, a new one is created and placed under the root.
            if (cell == null) {
                cell = new KryptonWorkspaceCell();
                Root.Children.Add(cell);
            }

            // Inserting before the last page keeps the placeholder last, e.g. [A, P] becomes [A,
            // New, P]; the count check covers an empty new cell.
            if (ShowNewDocumentTab && cell.Pages.Count > 0) {
                cell.Pages.Insert(cell.Pages.Count - 1, newPage);
            }
            else {
                cell.Pages.Add(newPage);
            }

            ActiveCell = cell;
            cell.SelectedPage = newPage;
        }

        /// <summary>
        /// Returns false at the first page whose close is refused; pages closed before it stay
        /// closed. AllPages returns an array, so removals during the loop do not disturb iteration.
        /// </summary>
        public bool CloseAllDocuments() {
            foreach (var page in AllPages()) {
                if (!(page is KryptonNewDocumentPage)) {
                    var cell = CellForPage(page);
                    var action = cell.PerformCloseAction(page);
                    if (action == CloseButtonAction.None) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Tags are compared by reference; the first match is returned, or null if none matches.
        /// </summary>
        public KryptonPage GetPageByTag(object tag) {
            foreach (var page in AllPages()) {
                if (page.Tag == tag) {
                    return page;
                }
            }
            return null;
        }

        public void SetPageTitle(object tag, string title) {
            var page = GetPageByTag(tag);
            if (page != null) {
                page.Text = title;
            }
        }

    }
}
