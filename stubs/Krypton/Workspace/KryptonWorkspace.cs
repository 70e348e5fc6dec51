// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Workspace): a workspace of navigator cells laid side by side.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Workspace
{
    [Flags]
    public enum CompactFlags
    {
        RemoveEmptyCells = 1,
        RemoveEmptySequences = 2,
        PromoteLeafs = 4
    }

    public class WorkspaceCellEventArgs : EventArgs
    {
        public WorkspaceCellEventArgs(KryptonWorkspaceCell cell)
        {
            Cell = cell;
        }

        public KryptonWorkspaceCell Cell { get; private set; }
    }

    public class ActivePageChangedEventArgs : EventArgs
    {
        public ActivePageChangedEventArgs(KryptonPage oldPage, KryptonPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }

        public KryptonPage OldPage { get; private set; }

        public KryptonPage NewPage { get; private set; }
    }

    public class WorkspacePageMenu
    {
        public bool ShowContextMenu { get; set; } = true;
        public string TextClose { get; set; } = "Cerrar";
        public string TextCloseAllButThis { get; set; } = "Cerrar todos menos este";
        public string TextMaximize { get; set; } = "Maximizar";
        public string TextMoveNext { get; set; } = "Mover al siguiente";
        public string TextMovePrevious { get; set; } = "Mover al anterior";
        public string TextRebalance { get; set; } = "Reequilibrar";
        public string TextRestore { get; set; } = "Restaurar";
        public string TextSplitHorizontal { get; set; } = "Dividir horizontalmente";
        public string TextSplitVertical { get; set; } = "Dividir verticalmente";
    }

    /// <summary>
    /// The root sequence; a cell added to Children becomes part of the workspace.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonWorkspaceSequence : Component
    {
        internal KryptonWorkspaceSequence(KryptonWorkspace workspace)
        {
            WorkspaceControl = workspace;
            Children = new OwnedCollection<Component>();
            // Only cells are wired in here: a KryptonWorkspaceSequence or other component put in
            // Children is kept but never laid out, whereas Krypton nests sequences to split the
            // workspace.
            Children.Added = c =>
            {
                var cell = c as KryptonWorkspaceCell;
                if (cell != null)
                    workspace.AddCell(cell);
            };
            Children.Removing = c =>
            {
                var cell = c as KryptonWorkspaceCell;
                if (cell != null)
                    workspace.RemoveCell(cell);
            };
        }

        public string UniqueName { get; set; }

        public KryptonWorkspace WorkspaceControl { get; set; }

        public OwnedCollection<Component> Children { get; private set; }
    }

    public class KryptonWorkspaceCell : KryptonNavigator
    {
        internal KryptonWorkspace Workspace;

        /// <summary>
        /// Close and "close all but this" for a tab, when the workspace allows the menu.
        /// </summary>
        internal override KryptonContextMenu CreateTabMenu(KryptonPage page)
        {
            if (Workspace == null || !Workspace.ContextMenus.ShowContextMenu)
                return null;
            var menu = new KryptonContextMenu();
            var items = new KryptonContextMenuItems();
            // Only Close and the close-all-but-this item are built; the move, split, rebalance,
            // maximize and restore texts of ContextMenus are never used here, though Krypton's tab
            // menu offers those actions too.
            items.Items.Add(new KryptonContextMenuItem(Workspace.ContextMenus.TextClose, null, (s, e) => PerformCloseAction(page)));
            items.Items.Add(new KryptonContextMenuItem(Workspace.ContextMenus.TextCloseAllButThis, null, (s, e) =>
            {
                foreach (var other in new List<KryptonPage>(Pages))
                    if (other != page && PerformCloseAction(other) == CloseButtonAction.None)
                        break;
            }));
            menu.Items.Add(items);
            return menu;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Workspace != null)
                Workspace.ActiveCell = this;
            base.OnMouseDown(e);
        }
    }

    /// <summary>
    /// Cells side by side; ActivePageChanged follows the selected page of the active cell.
    /// </summary>
    public class KryptonWorkspace : Control, ISupportInitialize
    {
        private readonly List<KryptonWorkspaceCell> _cells = new List<KryptonWorkspaceCell>();
        private KryptonWorkspaceCell _activeCell;
        private KryptonPage _activePage;

        public KryptonWorkspace()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Root = new KryptonWorkspaceSequence(this);
            ContextMenus = new WorkspacePageMenu();
            StateCommon = new PaletteValues(node =>
            {
                if (!node.Color1.IsEmpty)
                    BackColor = node.Color1;
            });
        }

        public KryptonWorkspaceSequence Root { get; private set; }

        public WorkspacePageMenu ContextMenus { get; private set; }

        public PaletteValues StateCommon { get; private set; }

        public bool ShowMaximizeButton { get; set; }

        /// <summary>
        /// Stored but never read here, so nothing is compacted, while Krypton removes empty cells
        /// and sequences and promotes leaves as these flags ask.
        /// </summary>
        public CompactFlags CompactFlags { get; set; }

        public KryptonWorkspaceCell ActiveCell
        {
            get { return _activeCell; }
            set
            {
                if (value != _activeCell)
                {
                    _activeCell = value;
                    CheckActivePage();
                }
            }
        }

        public int PageCount
        {
            get
            {
                int count = 0;
                foreach (var cell in _cells)
                    count += cell.Pages.Count;
                return count;
            }
        }

        public event EventHandler<WorkspaceCellEventArgs> WorkspaceCellAdding;

        public event EventHandler<ActivePageChangedEventArgs> ActivePageChanged;

        public KryptonWorkspaceCell FirstCell()
        {
            return _cells.Count > 0 ? _cells[0] : null;
        }

        public KryptonPage[] AllPages()
        {
            var pages = new List<KryptonPage>();
            foreach (var cell in _cells)
                pages.AddRange(cell.Pages);
            return pages.ToArray();
        }

        public KryptonWorkspaceCell CellForPage(KryptonPage page)
        {
            foreach (var cell in _cells)
                if (cell.Pages.Contains(page))
                    return cell;
            return null;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal void AddCell(KryptonWorkspaceCell cell)
        {
            cell.Workspace = this;
            _cells.Add(cell);
            WorkspaceCellAdding?.Invoke(this, new WorkspaceCellEventArgs(cell));
            cell.SelectedPageChanged += CellSelectedPageChanged;
            Controls.Add(cell);
            if (_activeCell == null)
                ActiveCell = cell;
            PerformLayout();
        }

        internal void RemoveCell(KryptonWorkspaceCell cell)
        {
            cell.SelectedPageChanged -= CellSelectedPageChanged;
            _cells.Remove(cell);
            Controls.Remove(cell);
            cell.Workspace = null;
            if (_activeCell == cell)
                ActiveCell = FirstCell();
            PerformLayout();
        }

        private void CellSelectedPageChanged(object sender, EventArgs e)
        {
            if (sender == _activeCell)
                CheckActivePage();
        }

        private void CheckActivePage()
        {
            var page = _activeCell == null ? null : _activeCell.SelectedPage;
            if (page != _activePage)
            {
                var old = _activePage;
                _activePage = page;
                ActivePageChanged?.Invoke(this, new ActivePageChangedEventArgs(old, page));
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_cells.Count == 0)
                return;
            var area = ClientRectangle;
            // Cells get equal widths in one row, with a 2-pixel gap and no splitters, and the last
            // cell takes the rounding remainder: 3 cells in 301 pixels are 98, 98 and 101 wide at
            // x 0, 100 and 200. Krypton instead sizes cells by their star sizes and draws
            // splitters between them.
            int width = area.Width / _cells.Count;
            for (int i = 0; i < _cells.Count; i++)
                _cells[i].Bounds = new Rectangle(area.X + i * width, area.Y, i == _cells.Count - 1 ? area.Width - i * width : width - 2, area.Height);
        }
    }
}
