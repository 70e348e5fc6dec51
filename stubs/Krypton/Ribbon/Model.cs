// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Ribbon): tabs, contexts, groups, containers and the app button model.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public enum GroupButtonType
    {
        Push,
        Check,
        DropDown,
        Split
    }

    public enum GroupItemSize
    {
        Small,
        Medium,
        Large
    }

    public class GalleryDropMenuEventArgs : EventArgs
    {
        public GalleryDropMenuEventArgs(KryptonContextMenu menu)
        {
            KryptonContextMenu = menu;
        }

        public KryptonContextMenu KryptonContextMenu { get; private set; }
    }

    /// <summary>
    /// The defaults below are Spanish texts. Krypton's own RibbonStrings defaults are English.
    /// </summary>
    public class RibbonStrings
    {
        public string AppButtonKeyTip { get; set; } = "F";
        public string CustomizeQuickAccessToolbar { get; set; } = "Personalizar barra de herramientas de acceso rápido";
        public string Minimize { get; set; } = "Minimizar la cinta";
        public string MoreColors { get; set; } = "Más colores...";
        public string NoColor { get; set; } = "Sin color";
        public string RecentColors { get; set; } = "Colores recientes";
        public string RecentDocuments { get; set; } = "Documentos recientes";
        public string ShowAboveRibbon { get; set; } = "Mostrar encima de la cinta";
        public string ShowBelowRibbon { get; set; } = "Mostrar debajo de la cinta";
        public string ShowQATAboveRibbon { get; set; } = "Mostrar la barra de acceso rápido encima de la cinta";
        public string ShowQATBelowRibbon { get; set; } = "Mostrar la barra de acceso rápido debajo de la cinta";
        public string StandardColors { get; set; } = "Colores estándar";
        public string ThemeColors { get; set; } = "Colores del tema";
    }

    public class ButtonSpecAppMenu : ButtonSpecAny
    {
    }

    [ToolboxItem(false)]
    public class KryptonRibbonRecentDoc : Component
    {
        public string Text { get; set; } = "";

        public object Tag { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The application button: image, text, menu items, bottom buttons and recent documents.
    /// </summary>
    public class RibbonAppButton
    {
        private readonly KryptonRibbon _ribbon;
        private bool _visible = true;

        internal RibbonAppButton(KryptonRibbon ribbon)
        {
            _ribbon = ribbon;
            AppButtonMenuItems = new KryptonContextMenuCollection();
            AppButtonSpecs = new OwnedCollection<ButtonSpecAppMenu>();
            AppButtonRecentDocs = new OwnedCollection<KryptonRibbonRecentDoc>();
        }

        public Image AppButtonImage { get; set; }

        public string AppButtonText { get; set; } = "Archivo";

        public Size AppButtonMinRecentSize { get; set; }

        public bool AppButtonVisible
        {
            get { return _visible; }
            set { _visible = value; _ribbon.StructureChanged(); }
        }

        public KryptonContextMenuCollection AppButtonMenuItems { get; private set; }

        public OwnedCollection<ButtonSpecAppMenu> AppButtonSpecs { get; private set; }

        public OwnedCollection<KryptonRibbonRecentDoc> AppButtonRecentDocs { get; private set; }
    }

    [ToolboxItem(false)]
    public class KryptonRibbonQATButton : Component
    {
        private KryptonCommand _command;
        internal event EventHandler StateChanged;

        public Image Image { get; set; }

        public string Text { get; set; } = "";

        public string ToolTipTitle { get; set; } = "";

        public string ToolTipBody { get; set; } = "";

        public KryptonCommand KryptonCommand
        {
            get { return _command; }
            set
            {
                if (_command != null)
                    _command.StateChanged -= CommandChanged;
                _command = value;
                if (_command != null)
                    _command.StateChanged += CommandChanged;
                CommandChanged(null, EventArgs.Empty);
            }
        }

        internal bool IsEnabled
        {
            get { return _command == null || _command.Enabled; }
        }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            _command?.PerformExecute();
        }

        private void CommandChanged(object sender, EventArgs e)
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    [ToolboxItem(false)]
    public class KryptonRibbonContext : Component
    {
        public string ContextName { get; set; } = "";

        public string ContextTitle { get; set; } = "";

        public Color ContextColor { get; set; } = Color.FromArgb(255, 200, 80);
    }

    /// <summary>
    /// A tab of the ribbon; a tab with a ContextName shows only while the ribbon's SelectedContext
    /// names it.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonRibbonTab : Component
    {
        private string _text = "";
        private string _contextName = "";

        public KryptonRibbonTab()
        {
            Groups = new OwnedCollection<KryptonRibbonGroup>();
            Groups.Added = g => g.Tab = this;
            Groups.Removing = g => g.Tab = null;
            Groups.Changed = () => Ribbon?.StructureChanged();
        }

        public OwnedCollection<KryptonRibbonGroup> Groups { get; private set; }

        public KryptonRibbon Ribbon { get; internal set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Ribbon?.StructureChanged(); }
        }

        public string ContextName
        {
            get { return _contextName; }
            set { _contextName = value ?? ""; Ribbon?.StructureChanged(); }
        }
    }

    [ToolboxItem(false)]
    public class KryptonRibbonGroup : Component
    {
        private bool _visible = true;
        internal Control View;

        public KryptonRibbonGroup()
        {
            Items = new OwnedCollection<KryptonRibbonGroupContainer>();
            Items.Added = c => c.Owner = this;
            Items.Removing = c => c.Owner = null;
            Items.Changed = () => Ribbon?.StructureChanged();
        }

        public OwnedCollection<KryptonRibbonGroupContainer> Items { get; private set; }

        public KryptonRibbon Ribbon
        {
            get { return Tab == null ? null : Tab.Ribbon; }
        }

        internal KryptonRibbonTab Tab { get; set; }

        public bool DialogBoxLauncher { get; set; } = true;

        public Image Image { get; set; }

        public object Tag { get; set; }

        public string KeyTipGroup { get; set; } = "";

        public string TextLine1 { get; set; } = "";

        public string TextLine2 { get; set; } = "";

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (View != null)
                    View.Visible = value;
            }
        }

        public event EventHandler DialogBoxLauncherClick;

        internal void PerformDialogBoxLauncherClick()
        {
            DialogBoxLauncherClick?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Base of everything placed in a group; Owner is the group or container holding it.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class KryptonRibbonGroupItem : Component
    {
        internal object Owner;

        public KryptonRibbon Ribbon
        {
            get
            {
                object owner = Owner;
                while (owner is KryptonRibbonGroupItem)
                    owner = ((KryptonRibbonGroupItem)owner).Owner;
                var group = owner as KryptonRibbonGroup;
                return group == null ? null : group.Ribbon;
            }
        }

        internal abstract Control CreateView(GroupItemSize size);

        internal OwnedCollection<KryptonRibbonGroupItem> NewItems()
        {
            var items = new OwnedCollection<KryptonRibbonGroupItem>();
            items.Added = i => i.Owner = this;
            items.Removing = i => i.Owner = null;
            items.Changed = () => Ribbon?.StructureChanged();
            return items;
        }
    }

    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
    {
    }

    /// <summary>
    /// Up to three items: large side by side, or stacked small rows when MaximumSize is below Large.
    /// </summary>
    public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupTriple()
        {
            Items = NewItems();
        }

        public OwnedCollection<KryptonRibbonGroupItem> Items { get; private set; }

        public GroupItemSize MaximumSize { get; set; } = GroupItemSize.Large;

        internal override Control CreateView(GroupItemSize size)
        {
            var itemSize = MaximumSize < size ? MaximumSize : size;
            return itemSize == GroupItemSize.Large ? RibbonLayout.Row(Items, GroupItemSize.Large) : RibbonLayout.Stack(Items, itemSize);
        }
    }

    /// <summary>
    /// Items in rows: one per row up to three items, else split over two rows.
    /// </summary>
    public class KryptonRibbonGroupLines : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupLines()
        {
            Items = NewItems();
        }

        public OwnedCollection<KryptonRibbonGroupItem> Items { get; private set; }

        public GroupItemSize MaximumSize { get; set; } = GroupItemSize.Large;

        /// <summary>
        /// A MaximumSize of Large is laid out as Medium in this stub, so items in lines never show
        /// in large form. Krypton's lines container does show large items when it is given room at
        /// that size.
        /// </summary>
        internal override Control CreateView(GroupItemSize size)
        {
            return RibbonLayout.Lines(Items, MaximumSize == GroupItemSize.Small ? GroupItemSize.Small : GroupItemSize.Medium);
        }
    }

    /// <summary>
    /// A row of small icon buttons.
    /// </summary>
    public class KryptonRibbonGroupCluster : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupCluster()
        {
            Items = NewItems();
        }

        public OwnedCollection<KryptonRibbonGroupItem> Items { get; private set; }

        internal override Control CreateView(GroupItemSize size)
        {
            var row = RibbonLayout.Row(Items, GroupItemSize.Small, 1);
            row.Paint += (s, e) => e.Graphics.DrawRectangle(RibbonLayout.BorderPen, 0, 0, row.Width - 1, row.Height - 1);
            return row;
        }
    }

    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
    {
        internal override Control CreateView(GroupItemSize size)
        {
            var line = new System.Windows.Forms.Panel { Size = new Size(6, RibbonLayout.ContentHeight) };
            line.Paint += (s, e) => e.Graphics.DrawLine(RibbonLayout.BorderPen, 3, 2, 3, line.Height - 2);
            return line;
        }
    }
}
