// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Toolkit): context menu model, built into a ContextMenuStrip each time it is shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public abstract class KryptonContextMenuItemBase : Component
    {
        public bool Visible { get; set; } = true;

        internal abstract void Build(ToolStripItemCollection target);

        internal static void BuildAll(IEnumerable<KryptonContextMenuItemBase> items, ToolStripItemCollection target)
        {
            foreach (var item in items)
                if (item.Visible)
                    item.Build(target);
        }

        /// <summary>
        /// Closes the whole menu the item sits in, sub-menus included.
        /// </summary>
        internal static void CloseMenu(ToolStripItem item)
        {
            var dropDown = item.GetCurrentParent() as ToolStripDropDown;
            while (dropDown != null)
            {
                var owner = dropDown.OwnerItem;
                dropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                dropDown = owner == null ? null : owner.GetCurrentParent() as ToolStripDropDown;
            }
        }
    }

    public class KryptonContextMenuCollection : OwnedCollection<KryptonContextMenuItemBase>
    {
    }

    /// <summary>
    /// A menu described by its Items. Opening is raised before the visuals are built, so items
    /// added or checked there (or just before) show up.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonContextMenu : Component
    {
        public KryptonContextMenu()
        {
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuCollection Items { get; private set; }

        public event CancelEventHandler Opening;

        public event ToolStripDropDownClosedEventHandler Closed;

        /// <summary>
        /// The menu is shown as a plain WinForms ContextMenuStrip built from Items, unlike Krypton,
        /// which draws its own palette-styled menu window.
        /// </summary>
        public bool Show(object caller, Point screenPt)
        {
            var strip = CreateStrip(null);
            if (strip == null)
                return false;
            strip.Show(screenPt);
            return true;
        }

        /// <summary>
        /// Raises Opening, then builds a fresh strip; null when Opening cancels. The strip is
        /// disposed a moment after it closes, once item clicks have run.
        /// </summary>
        internal ContextMenuStrip CreateStrip(EventHandler finished)
        {
            var e = new CancelEventArgs();
            Opening?.Invoke(this, e);
            if (e.Cancel)
                return null;
            var strip = new ContextMenuStrip();
            KryptonContextMenuItemBase.BuildAll(Items, strip.Items);
            strip.Closed += (s, a) =>
            {
                Closed?.Invoke(this, a);
                finished?.Invoke(this, EventArgs.Empty);
                var timer = new Timer { Interval = 500 };
                timer.Tick += (ts, te) =>
                {
                    timer.Dispose();
                    strip.Dispose();
                };
                timer.Start();
            };
            return strip;
        }

        internal bool ShowBelow(Control control, EventHandler finished)
        {
            var strip = CreateStrip(finished);
            if (strip == null)
                return false;
            strip.Show(control, new Point(0, control.Height));
            return true;
        }
    }

    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItems()
        {
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuCollection Items { get; private set; }

        /// <summary>
        /// ImageColumn and StandardStyle are only stored and Build never reads them, unlike
        /// Krypton, where ImageColumn decides whether the items keep a column for their images.
        /// </summary>
        public bool ImageColumn { get; set; } = true;

        public bool StandardStyle { get; set; } = true;

        internal override void Build(ToolStripItemCollection target)
        {
            if (target.Count > 0 && !(target[target.Count - 1] is ToolStripSeparator))
                target.Add(new ToolStripSeparator());
            BuildAll(Items, target);
        }
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        private CheckState _checkState;

        public KryptonContextMenuItem()
            : this("")
        {
        }

        public KryptonContextMenuItem(string initialText)
        {
            Text = initialText;
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuItem(string initialText, Image initialImage, EventHandler clickHandler)
            : this(initialText)
        {
            Image = initialImage;
            if (clickHandler != null)
                Click += clickHandler;
        }

        public string Text { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public bool CheckOnClick { get; set; }

        public bool SplitSubMenu { get; set; }

        public KryptonContextMenuCollection Items { get; private set; }

        /// <summary>
        /// Setting CheckState or Checked in this stub raises no change event, while Krypton's menu
        /// item raises CheckStateChanged and CheckedChanged.
        /// </summary>
        public CheckState CheckState
        {
            get { return _checkState; }
            set { _checkState = value; }
        }

        public bool Checked
        {
            get { return _checkState == CheckState.Checked; }
            set { _checkState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public event EventHandler Click;

        private void PerformClick()
        {
            if (CheckOnClick)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal override void Build(ToolStripItemCollection target)
        {
            var mi = new ToolStripMenuItem(Text, Image) { CheckState = _checkState };
            bool hasSubMenu = Items.Count > 0;
            if (hasSubMenu)
                BuildAll(Items, mi.DropDownItems);
            mi.Click += (s, e) =>
            {
                if (hasSubMenu && !SplitSubMenu)
                    return;
                CloseMenu(mi);
                PerformClick();
            };
            target.Add(mi);
        }
    }

    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public KryptonContextMenuHeading()
            : this("")
        {
        }

        public KryptonContextMenuHeading(string initialText)
        {
            Text = initialText;
        }

        public string Text { get; set; }

        internal override void Build(ToolStripItemCollection target)
        {
            // The heading always gets this fixed bold font, colour and margin, unlike Krypton,
            // which takes the heading's look from the current palette.
            var label = new ToolStripLabel(Text)
            {
                Font = new Font(SystemFonts.MenuFont, FontStyle.Bold),
                ForeColor = Color.FromArgb(21, 66, 139),
                Margin = new Padding(4, 3, 0, 2)
            };
            target.Add(label);
        }
    }

    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        internal override void Build(ToolStripItemCollection target)
        {
            target.Add(new ToolStripSeparator());
        }
    }

    public class KryptonContextMenuCheckBox : KryptonContextMenuItemBase
    {
        private bool _checked;

        public string Text { get; set; } = "";

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CheckedChanged;

        internal override void Build(ToolStripItemCollection target)
        {
            var mi = new ToolStripMenuItem(Text) { Checked = _checked };
            mi.Click += (s, e) =>
            {
                CloseMenu(mi);
                Checked = !Checked;
            };
            target.Add(mi);
        }
    }

    public class KryptonContextMenuColorColumns : KryptonContextMenuItemBase
    {
        private Color _selectedColor = Color.Empty;

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                if (_selectedColor != value)
                {
                    _selectedColor = value;
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        internal override void Build(ToolStripItemCollection target)
        {
            // Every instance shows the same fixed 40-colour grid with a "more colours" entry after
            // it, unlike Krypton, where the columns come from a chosen ColorScheme.
            ColorPicker.AddTo(target, _selectedColor, null, c => SelectedColor = c);
        }
    }

    public class KryptonContextMenuImageSelect : KryptonContextMenuItemBase
    {
        private int _selectedIndex = -1;

        public ImageList ImageList { get; set; }

        public int ImageIndexStart { get; set; }

        public int ImageIndexEnd { get; set; } = -1;

        public int LineItems { get; set; } = 5;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler SelectedIndexChanged;

        internal event EventHandler<ImageSelectEventArgs> TrackingImage;

        internal override void Build(ToolStripItemCollection target)
        {
            if (ImageList == null)
                return;
            var gallery = new KryptonGallery
            {
                ImageList = ImageList,
                First = ImageIndexStart,
                Last = ImageIndexEnd < 0 ? ImageList.Images.Count - 1 : ImageIndexEnd,
                Columns = Math.Max(1, LineItems),
                SelectedIndex = _selectedIndex
            };
            gallery.Size = gallery.GetPreferredSize(Size.Empty);
            var host = new ToolStripControlHost(gallery) { AutoSize = false, Size = gallery.Size };
            gallery.Tracking += (s, e) => TrackingImage?.Invoke(this, e);
            gallery.Picked += (s, e) =>
            {
                CloseMenu(host);
                SelectedIndex = e.ImageIndex;
            };
            target.Add(host);
        }
    }

    /// <summary>
    /// A grid of images from an ImageList (the range First..Last), with hover tracking and a
    /// selected cell. Used by ribbon galleries, image-select menus and colour grids.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonGallery : Control
    {
        private ImageList _imageList;
        private int _hot = -1;
        private int _selected = -1;
        private int _topRow;

        public KryptonGallery()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Columns = 5;
            Last = -1;
        }

        internal int First;
        internal int Last;
        internal int Columns;
        internal event EventHandler<ImageSelectEventArgs> Tracking;
        internal event EventHandler<ImageSelectEventArgs> Picked;

        internal ImageList ImageList
        {
            get { return _imageList; }
            set { _imageList = value; Invalidate(); }
        }

        internal int SelectedIndex
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        internal int TopRow
        {
            get { return _topRow; }
            set { _topRow = Math.Max(0, Math.Min(value, RowCount - 1)); Invalidate(); }
        }

        private int End
        {
            get { return _imageList == null ? -1 : Math.Min(Last < 0 ? _imageList.Images.Count - 1 : Last, _imageList.Images.Count - 1); }
        }

        private Size Cell
        {
            get { return _imageList == null ? new Size(20, 20) : new Size(_imageList.ImageSize.Width + 4, _imageList.ImageSize.Height + 4); }
        }

        internal int RowCount
        {
            get { return Math.Max(1, (End - First + Columns) / Columns); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Columns * Cell.Width + 2, RowCount * Cell.Height + 2);
        }

        private Rectangle CellBounds(int index)
        {
            int n = index - First - _topRow * Columns;
            return new Rectangle(1 + (n % Columns) * Cell.Width, 1 + (n / Columns) * Cell.Height, Cell.Width, Cell.Height);
        }

        private int IndexAt(Point p)
        {
            if (p.X < 1 || p.Y < 1)
                return -1;
            int col = (p.X - 1) / Cell.Width, row = (p.Y - 1) / Cell.Height + _topRow;
            int index = First + row * Columns + col;
            return col < Columns && index <= End ? index : -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_imageList == null)
                return;
            for (int i = First + _topRow * Columns; i <= End; i++)
            {
                var r = CellBounds(i);
                if (r.Top > Height)
                    break;
                if (i == _selected || i == _hot)
                {
                    using (var brush = new SolidBrush(i == _hot ? Color.FromArgb(255, 226, 148) : Color.FromArgb(255, 201, 120)))
                        e.Graphics.FillRectangle(brush, r);
                    e.Graphics.DrawRectangle(Pens.DarkGoldenrod, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
                _imageList.Draw(e.Graphics, r.X + 2, r.Y + 2, i);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexAt(e.Location);
            if (index != _hot)
            {
                _hot = index;
                Invalidate();
                Tracking?.Invoke(this, new ImageSelectEventArgs(index));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hot != -1)
            {
                _hot = -1;
                Invalidate();
                Tracking?.Invoke(this, new ImageSelectEventArgs(-1));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int index = IndexAt(e.Location);
            if (e.Button == MouseButtons.Left && index >= 0)
            {
                SelectedIndex = index;
                Picked?.Invoke(this, new ImageSelectEventArgs(index));
            }
        }
    }

    /// <summary>
    /// Colour grid plus "more colours" (ColorDialog), added to a menu.
    /// </summary>
    internal static class ColorPicker
    {
        private static readonly Color[] Colors =
        {
            Color.White, Color.Black, Color.FromArgb(238, 236, 225), Color.FromArgb(31, 73, 125), Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70),
            Color.FromArgb(242, 242, 242), Color.FromArgb(127, 127, 127), Color.FromArgb(221, 217, 195), Color.FromArgb(198, 217, 240), Color.FromArgb(219, 229, 241), Color.FromArgb(242, 220, 219), Color.FromArgb(235, 241, 221), Color.FromArgb(229, 224, 236), Color.FromArgb(219, 238, 243), Color.FromArgb(253, 234, 218),
            Color.FromArgb(191, 191, 191), Color.FromArgb(64, 64, 64), Color.FromArgb(148, 138, 84), Color.FromArgb(84, 141, 212), Color.FromArgb(149, 179, 215), Color.FromArgb(217, 150, 148), Color.FromArgb(195, 214, 155), Color.FromArgb(178, 162, 199), Color.FromArgb(146, 205, 220), Color.FromArgb(250, 192, 143),
            Color.FromArgb(192, 0, 0), Color.Red, Color.FromArgb(255, 192, 0), Color.Yellow, Color.FromArgb(146, 208, 80), Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240), Color.FromArgb(0, 112, 192), Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160)
        };

        private static ImageList _swatches;

        private static ImageList Swatches
        {
            get
            {
                if (_swatches == null)
                {
                    _swatches = new ImageList { ImageSize = new Size(14, 14), ColorDepth = ColorDepth.Depth32Bit };
                    foreach (var c in Colors)
                    {
                        var bmp = new Bitmap(14, 14);
                        using (var g = Graphics.FromImage(bmp))
                        using (var brush = new SolidBrush(c))
                        {
                            g.FillRectangle(brush, 0, 0, 14, 14);
                            g.DrawRectangle(Pens.Gray, 0, 0, 13, 13);
                        }
                        _swatches.Images.Add(bmp);
                    }
                }
                return _swatches;
            }
        }

        /// <summary>
        /// Adds the grid and the "more colours" entry; picked gets the chosen colour.
        /// </summary>
        public static void AddTo(ToolStripItemCollection target, Color current, ColorButtonStrings strings, Action<Color> picked)
        {
            var gallery = new KryptonGallery
            {
                ImageList = Swatches,
                First = 0,
                Last = Colors.Length - 1,
                Columns = 10,
                SelectedIndex = Array.IndexOf(Colors, current)
            };
            gallery.Size = gallery.GetPreferredSize(Size.Empty);
            var host = new ToolStripControlHost(gallery) { AutoSize = false, Size = gallery.Size };
            gallery.Picked += (s, e) =>
            {
                KryptonContextMenuItemBase.CloseMenu(host);
                picked(Colors[e.ImageIndex]);
            };
            target.Add(host);
            var more = new ToolStripMenuItem(strings != null ? strings.MoreColors : "Más colores...");
            more.Click += (s, e) =>
            {
                using (var dialog = new ColorDialog { Color = current, FullOpen = true })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        picked(dialog.Color);
                }
            };
            target.Add(more);
        }

        /// <summary>
        /// Shows the colour menu under a control.
        /// </summary>
        public static void Show(Control control, Rectangle area, Color current, ColorButtonStrings strings, Action<Color> picked, EventHandler closed)
        {
            var strip = new ContextMenuStrip();
            AddTo(strip.Items, current, strings, picked);
            strip.Closed += (s, e) =>
            {
                closed?.Invoke(control, EventArgs.Empty);
                var timer = new Timer { Interval = 500 };
                timer.Tick += (ts, te) =>
                {
                    timer.Dispose();
                    strip.Dispose();
                };
                timer.Start();
            };
            strip.Show(control, new Point(area.Left, area.Bottom));
        }
    }
}
