// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Ribbon): the ribbon control (app button, QAT, tabs, groups) and its drawing helpers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    internal enum ArrowKind
    {
        None,
        DropDown,
        Split
    }

    /// <summary>
    /// A ribbon button: large (32px image over two text lines) or small (16px image, optional
    /// text), with an optional drop-down or split arrow and a colour bar.
    /// </summary>
    internal class RibbonButtonView : Control
    {
        private bool _hot;
        private bool _pressed;
        private bool _dropped;
        private static ToolTip _toolTip;

        public RibbonButtonView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Line1 = "";
            Line2 = "";
        }

        public Image Image;
        public string Line1;
        public string Line2;
        public bool Large;
        public bool ShowText;
        public bool Passive;
        public ArrowKind Arrow;
        public bool Checked;
        public Color? Bar;
        public Rectangle BarRect;

        public string TipText
        {
            set
            {
                if (_toolTip == null)
                    _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, string.IsNullOrEmpty(value) ? null : value);
            }
        }

        public bool Dropped
        {
            get { return _dropped; }
            set { _dropped = value; Invalidate(); }
        }

        public event EventHandler MainClick;

        public event EventHandler ArrowClick;

        private string Text1
        {
            get { return ShowText ? Line1 : ""; }
        }

        private string Text2
        {
            get { return ShowText ? Line2 : ""; }
        }

        public void UpdateSize()
        {
            var font = SystemFonts.MenuFont;
            if (Large)
            {
                int w = Math.Max(TextRenderer.MeasureText(Text1, font).Width, TextRenderer.MeasureText(Text2 + (Arrow != ArrowKind.None ? " ▾" : ""), font).Width);
                Size = new Size(Math.Max(40, w + 6), RibbonLayout.ContentHeight);
            }
            else
            {
                var text = (Text1 + " " + Text2).Trim();
                int w = (Image != null ? 20 : 3) + (text.Length > 0 ? TextRenderer.MeasureText(text, font).Width : 0) + (Arrow != ArrowKind.None ? 12 : 2);
                Size = new Size(Math.Max(w, 22), RibbonLayout.RowHeight);
            }
            Invalidate();
        }

        private bool InArrow(Point p)
        {
            if (Arrow == ArrowKind.DropDown)
                return true;
            if (Arrow == ArrowKind.Split)
                return Large ? p.Y >= 38 : p.X >= Width - 12;
            return false;
        }

        /// <summary>
        /// Shows a Krypton menu, or else a strip, under the control; finished runs on close.
        /// False when there was nothing to show.
        /// </summary>
        public static bool ShowMenu(Control at, KryptonContextMenu menu, ContextMenuStrip strip, EventHandler finished)
        {
            if (at == null || at.IsDisposed)
                return false;
            if (menu != null)
                return menu.ShowBelow(at, finished);
            if (strip == null)
                return false;
            ToolStripDropDownClosedEventHandler closed = null;
            closed = (s, e) =>
            {
                strip.Closed -= closed;
                finished?.Invoke(at, EventArgs.Empty);
            };
            strip.Closed += closed;
            strip.Show(at, new Point(0, at.Height));
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (!Passive && Enabled && (_hot || _pressed || _dropped || Checked))
            {
                var top = _pressed || _dropped || Checked ? Color.FromArgb(255, 214, 154) : Color.FromArgb(255, 248, 220);
                var bottom = _pressed || _dropped || Checked ? Color.FromArgb(255, 176, 90) : Color.FromArgb(255, 220, 140);
                using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), top, bottom, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, r);
                using (var pen = new Pen(Color.FromArgb(194, 155, 70)))
                {
                    g.DrawRectangle(pen, r);
                    if (Arrow == ArrowKind.Split)
                    {
                        if (Large)
                            g.DrawLine(pen, 0, 37, Width, 37);
                        else
                            g.DrawLine(pen, Width - 12, 0, Width - 12, Height);
                    }
                }
            }
            var color = Enabled ? Color.FromArgb(21, 66, 139) : Color.Gray;
            var font = SystemFonts.MenuFont;
            if (Large)
            {
                if (Image != null)
                    DrawImage(g, new Rectangle((Width - 32) / 2, 3, 32, 32));
                var line2 = Text2 + (Arrow != ArrowKind.None ? (Text2.Length > 0 ? " ▾" : "▾") : "");
                TextRenderer.DrawText(g, Text1, font, new Rectangle(0, 38, Width, 15), color, TextFormatFlags.HorizontalCenter);
                TextRenderer.DrawText(g, line2, font, new Rectangle(0, 53, Width, 15), color, TextFormatFlags.HorizontalCenter);
            }
            else
            {
                int x = 3;
                if (Image != null)
                {
                    DrawImage(g, new Rectangle(3, (Height - 16) / 2, 16, 16));
                    x = 21;
                }
                var text = (Text1 + " " + Text2).Trim();
                if (text.Length > 0)
                    TextRenderer.DrawText(g, text, font, new Rectangle(x, 0, Width - x, Height), color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                if (Arrow != ArrowKind.None)
                {
                    int ax = Width - 9, ay = Height / 2 - 1;
                    using (var brush = new SolidBrush(color))
                        g.FillPolygon(brush, new[] { new Point(ax, ay), new Point(ax + 5, ay), new Point(ax + 2, ay + 3) });
                }
            }
        }

        private void DrawImage(Graphics g, Rectangle r)
        {
            if (Enabled)
                g.DrawImage(Image, r);
            else
            {
                using (var scaled = new Bitmap(Image, r.Size))
                    ControlPaint.DrawImageDisabled(g, scaled, r.X, r.Y, Color.Transparent);
            }
            if (Bar.HasValue)
            {
                var bar = BarRect.IsEmpty ? new Rectangle(0, r.Height - 4, r.Width, 4) : BarRect;
                if (!BarRect.IsEmpty && Image.Width > 0)
                {
                    float sx = r.Width / (float)Image.Width, sy = r.Height / (float)Image.Height;
                    bar = new Rectangle((int)(bar.X * sx), (int)(bar.Y * sy), (int)(bar.Width * sx), Math.Max(2, (int)(bar.Height * sy)));
                }
                using (var brush = new SolidBrush(Bar.Value))
                    g.FillRectangle(brush, r.X + bar.X, r.Y + bar.Y, bar.Width, bar.Height);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = false;
            _pressed = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && !Passive)
            {
                _pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_pressed)
                return;
            _pressed = false;
            Invalidate();
            if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
                PerformClick(e.Location);
        }

        internal void PerformClick(Point at)
        {
            if (!Enabled || Passive)
                return;
            if (InArrow(at))
                ArrowClick?.Invoke(this, EventArgs.Empty);
            else
                MainClick?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Sizes and placement of group contents.
    /// </summary>
    internal static class RibbonLayout
    {
        public const int ContentHeight = 72;
        public const int RowHeight = 24;
        public const int CaptionHeight = 18;
        public static readonly Pen BorderPen = new Pen(Color.FromArgb(141, 178, 227));

        /// <summary>
        /// Controls owned by items for their whole life; taken out of a view before it is disposed.
        /// </summary>
        public static readonly HashSet<Control> Persistent = new HashSet<Control>();

        public static Control NewPanel()
        {
            return new System.Windows.Forms.Panel { BackColor = Color.Transparent };
        }

        public static Control Row(IEnumerable<KryptonRibbonGroupItem> items, GroupItemSize size, int margin = 0)
        {
            var panel = NewPanel();
            int x = margin, h = 0;
            foreach (var item in items)
            {
                var view = item.CreateView(size);
                view.Location = new Point(x, margin);
                panel.Controls.Add(view);
                x += view.Width + (margin > 0 ? 0 : 2);
                h = Math.Max(h, view.Height);
            }
            panel.Size = new Size(Math.Max(x + margin, 4), h + 2 * margin);
            return panel;
        }

        /// <summary>
        /// Rows of small items, three to a column.
        /// </summary>
        public static Control Stack(IEnumerable<KryptonRibbonGroupItem> items, GroupItemSize size)
        {
            var panel = NewPanel();
            int x = 0, y = 0, w = 0;
            foreach (var item in items)
            {
                var view = item.CreateView(size);
                if (y + view.Height > ContentHeight)
                {
                    x += w + 2;
                    y = 0;
                    w = 0;
                }
                view.Location = new Point(x, y);
                panel.Controls.Add(view);
                y += RowHeight;
                w = Math.Max(w, view.Width);
            }
            panel.Size = new Size(x + w, ContentHeight);
            return panel;
        }

        /// <summary>
        /// One item per row for up to three items; otherwise two rows, filled in order with the
        /// first taking about half the width.
        /// </summary>
        public static Control Lines(IList<KryptonRibbonGroupItem> items, GroupItemSize size)
        {
            if (items.Count <= 3)
                return Stack(items, size);
            var views = new List<Control>();
            int total = 0;
            foreach (var item in items)
            {
                var view = item.CreateView(size);
                views.Add(view);
                total += view.Width + 3;
            }
            var panel = NewPanel();
            int x = 0, y = 8, width = 0, row = 0;
            foreach (var view in views)
            {
                if (row == 0 && x > 0 && x + view.Width / 2 > total / 2)
                {
                    row = 1;
                    x = 0;
                    y = 8 + RowHeight + 8;
                }
                view.Location = new Point(x, y);
                panel.Controls.Add(view);
                x += view.Width + 3;
                width = Math.Max(width, x);
            }
            panel.Size = new Size(width, ContentHeight);
            return panel;
        }

        public static int InputWidth(Size minimum, Size maximum, int preferred)
        {
            int w = preferred;
            if (maximum.Width > 0)
                w = Math.Min(w, maximum.Width);
            return Math.Max(w, minimum.Width);
        }

        /// <summary>
        /// A panel holding an item's input control and its ButtonSpecs.
        /// </summary>
        public static Control HostInput(Control input, int width, IEnumerable<ButtonSpecAny> specs)
        {
            if (input.Parent != null)
                input.Parent.Controls.Remove(input);
            var panel = NewPanel();
            input.Dock = DockStyle.Fill;
            panel.Controls.Add(input);
            int specsWidth = 0;
            if (specs != null)
            {
                foreach (var spec in specs)
                {
                    var b = spec.CreateView(input);
                    panel.Controls.Add(b);
                    specsWidth += b.Width;
                }
            }
            input.BringToFront();
            panel.Size = new Size(width + specsWidth, Math.Min(input.Height, RowHeight));
            return panel;
        }

        public static void DisposeView(Control view)
        {
            DetachPersistent(view);
            view.Dispose();
        }

        private static void DetachPersistent(Control parent)
        {
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                var child = parent.Controls[i];
                if (Persistent.Contains(child))
                    parent.Controls.RemoveAt(i);
                else
                    DetachPersistent(child);
            }
        }

        /// <summary>
        /// A group: its containers side by side over a caption, with the dialog launcher.
        /// </summary>
        public static Control Group(KryptonRibbonGroup group)
        {
            var panel = NewPanel();
            int x = 4;
            foreach (var container in group.Items)
            {
                var view = container.CreateView(GroupItemSize.Large);
                view.Location = new Point(x, 3 + (ContentHeight - view.Height) / 2);
                panel.Controls.Add(view);
                x += view.Width + 4;
            }
            var caption = (group.TextLine1 + " " + group.TextLine2).Trim();
            int captionWidth = TextRenderer.MeasureText(caption, SystemFonts.MenuFont).Width + (group.DialogBoxLauncher ? 22 : 8);
            int width = Math.Max(x, captionWidth);
            panel.Size = new Size(width + 2, ContentHeight + CaptionHeight + 6);
            if (group.DialogBoxLauncher)
            {
                var launcher = new RibbonButtonView { Line1 = "↘", ShowText = true, TipText = caption };
                launcher.UpdateSize();
                launcher.Bounds = new Rectangle(panel.Width - 18, panel.Height - CaptionHeight - 1, 16, CaptionHeight - 1);
                launcher.MainClick += (s, e) => group.PerformDialogBoxLauncherClick();
                panel.Controls.Add(launcher);
            }
            panel.Paint += (s, e) =>
            {
                var r = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
                using (var brush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                    e.Graphics.FillRectangle(brush, r);
                e.Graphics.DrawRectangle(BorderPen, r);
                TextRenderer.DrawText(e.Graphics, caption, SystemFonts.MenuFont,
                    new Rectangle(0, panel.Height - CaptionHeight - 2, panel.Width - (group.DialogBoxLauncher ? 18 : 0), CaptionHeight),
                    Color.FromArgb(62, 106, 170), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            };
            panel.Visible = group.Visible;
            group.View = panel;
            return panel;
        }
    }

    /// <summary>
    /// The ribbon: a top row with the app button, QAT buttons, tab headers and ButtonSpecs, and
    /// the selected tab's groups under it. Views are built from the model when first needed and
    /// rebuilt after the model's structure changes.
    /// </summary>
    public class KryptonRibbon : Control, ISupportInitialize
    {
        private const int HeaderHeight = 26;
        private readonly FlowLayoutPanel _header;
        private readonly FlowLayoutPanel _specs;
        private readonly Dictionary<KryptonRibbonTab, Control> _bodies = new Dictionary<KryptonRibbonTab, Control>();
        private readonly Dictionary<KryptonRibbonTab, RibbonButtonView> _tabHeaders = new Dictionary<KryptonRibbonTab, RibbonButtonView>();
        private KryptonRibbonTab _selectedTab;
        private string _selectedContext;
        private bool _initializing;
        private bool _refreshQueued;
        private bool _dirty = true;
        private RibbonButtonView _appButton;

        public KryptonRibbon()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Dock = DockStyle.Top;
            Height = HeaderHeight + RibbonLayout.ContentHeight + RibbonLayout.CaptionHeight + 14;
            _specs = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, BackColor = Color.Transparent, Height = HeaderHeight };
            _header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = HeaderHeight, WrapContents = false, BackColor = Color.Transparent, Padding = new Padding(2, 1, 0, 0) };
            Controls.Add(_header);
            Controls.Add(_specs);
            _specs.BringToFront();
            _header.SendToBack();

            RibbonTabs = new OwnedCollection<KryptonRibbonTab>();
            RibbonTabs.Added = tab =>
            {
                if (tab.Ribbon != null && tab.Ribbon != this)
                    tab.Ribbon.RibbonTabs.Remove(tab);
                tab.Ribbon = this;
            };
            RibbonTabs.Removing = tab =>
            {
                tab.Ribbon = null;
                Control body;
                if (_bodies.TryGetValue(tab, out body))
                {
                    _bodies.Remove(tab);
                    RibbonLayout.DisposeView(body);
                }
                if (tab == _selectedTab)
                    _selectedTab = null;
            };
            RibbonTabs.Changed = StructureChanged;
            RibbonContexts = new OwnedCollection<KryptonRibbonContext>();
            RibbonContexts.Changed = StructureChanged;
            QATButtons = new OwnedCollection<Component>();
            QATButtons.Changed = StructureChanged;
            ButtonSpecs = new OwnedCollection<ButtonSpecAny>();
            ButtonSpecs.Changed = StructureChanged;
            RibbonAppButton = new RibbonAppButton(this);
            RibbonStrings = new RibbonStrings();
        }

        public OwnedCollection<KryptonRibbonTab> RibbonTabs { get; private set; }

        public OwnedCollection<KryptonRibbonContext> RibbonContexts { get; private set; }

        public OwnedCollection<Component> QATButtons { get; private set; }

        public OwnedCollection<ButtonSpecAny> ButtonSpecs { get; private set; }

        public RibbonAppButton RibbonAppButton { get; private set; }

        public RibbonStrings RibbonStrings { get; private set; }

        /// <summary>
        /// Nothing in this stub reads this flag, so setting it has no effect here. In the real
        /// ribbon it turns on tooltips for the ribbon's ButtonSpecs.
        /// </summary>
        public bool AllowButtonSpecToolTips { get; set; }

        /// <summary>
        /// Only the tab headers show; the groups are cut off.
        /// </summary>
        public bool MinimizedMode
        {
            get { return Height <= HeaderHeight + 4; }
            // This stub only changes the height, so the groups stay laid out and are cut off below
            // the header. The real ribbon collapses the groups instead, and shows a tab's groups
            // in a popup when its header is clicked.
            set { Height = value ? HeaderHeight + 4 : HeaderHeight + RibbonLayout.ContentHeight + RibbonLayout.CaptionHeight + 14; }
        }

        /// <summary>
        /// This stub only stores the value and nothing reads it. The real ribbon uses it to decide
        /// whether to show its design-time helper items.
        /// </summary>
        public bool InDesignHelperMode { get; set; }

        public KryptonRibbonTab SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (value == _selectedTab || (value != null && !RibbonTabs.Contains(value)))
                    return;
                _selectedTab = value;
                ShowSelectedTab();
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Comma-separated ContextNames whose tabs are shown; null or "" shows none.
        /// </summary>
        public string SelectedContext
        {
            get { return _selectedContext; }
            set
            {
                _selectedContext = value;
                if (IsHandleCreated && !_dirty)
                    BuildHeader();
                else
                    StructureChanged();
                if (_selectedTab != null && !IsTabVisible(_selectedTab))
                {
                    foreach (var tab in RibbonTabs)
                    {
                        if (IsTabVisible(tab))
                        {
                            SelectedTab = tab;
                            break;
                        }
                    }
                }
            }
        }

        public event EventHandler SelectedTabChanged;

        public event CancelEventHandler AppButtonMenuOpening;

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            StructureChanged();
        }

        private bool IsTabVisible(KryptonRibbonTab tab)
        {
            if (string.IsNullOrEmpty(tab.ContextName))
                return true;
            if (string.IsNullOrEmpty(_selectedContext))
                return false;
            foreach (var name in _selectedContext.Split(','))
                if (name.Trim() == tab.ContextName)
                    return true;
            return false;
        }

        /// <summary>
        /// Marks every view out of date and rebuilds them soon (or when the handle appears).
        /// </summary>
        internal void StructureChanged()
        {
            _dirty = true;
            if (_initializing || _refreshQueued || !IsHandleCreated)
                return;
            _refreshQueued = true;
            BeginInvoke((Action)RefreshViews);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshViews();
        }

        private void RefreshViews()
        {
            _refreshQueued = false;
            if (!_dirty || IsDisposed)
                return;
            _dirty = false;
            foreach (var body in _bodies.Values)
                RibbonLayout.DisposeView(body);
            _bodies.Clear();
            BuildHeader();
            if (_selectedTab == null || !IsTabVisible(_selectedTab))
            {
                foreach (var tab in RibbonTabs)
                {
                    if (IsTabVisible(tab))
                    {
                        _selectedTab = tab;
                        break;
                    }
                }
            }
            ShowSelectedTab();
        }

        private void BuildHeader()
        {
            SuspendLayout();
            foreach (var c in new List<Control>(ControlsOf(_header)))
                c.Dispose();
            foreach (var c in new List<Control>(ControlsOf(_specs)))
                c.Dispose();
            _tabHeaders.Clear();
            if (RibbonAppButton.AppButtonVisible)
            {
                _appButton = new RibbonButtonView { Image = RibbonAppButton.AppButtonImage, Line1 = RibbonAppButton.AppButtonText, ShowText = true, Arrow = ArrowKind.DropDown };
                _appButton.UpdateSize();
                _appButton.MainClick += (s, e) => ShowAppMenu();
                _appButton.ArrowClick += (s, e) => ShowAppMenu();
                _header.Controls.Add(_appButton);
            }
            foreach (var component in QATButtons)
            {
                var qat = component as KryptonRibbonQATButton;
                if (qat == null)
                    continue;
                var view = new RibbonButtonView { Image = qat.Image ?? qat.KryptonCommand?.ImageSmall, Enabled = qat.IsEnabled, TipText = (qat.Text + "\n" + qat.ToolTipBody).Trim() };
                view.UpdateSize();
                view.MainClick += (s, e) => qat.PerformClick();
                EventHandler changed = (s, e) => view.Enabled = qat.IsEnabled;
                qat.StateChanged += changed;
                view.Disposed += (s, e) => qat.StateChanged -= changed;
                _header.Controls.Add(view);
            }
            _header.Controls.Add(new System.Windows.Forms.Panel { Width = 12, Height = 4 });
            foreach (var tab in RibbonTabs)
            {
                if (!IsTabVisible(tab))
                    continue;
                var view = new RibbonButtonView { Line1 = tab.Text, ShowText = true, Checked = tab == _selectedTab };
                if (!string.IsNullOrEmpty(tab.ContextName))
                {
                    foreach (var context in RibbonContexts)
                        if (context.ContextName == tab.ContextName)
                        {
                            view.BackColor = Color.FromArgb(110, context.ContextColor);
                            view.TipText = context.ContextTitle;
                        }
                }
                view.UpdateSize();
                view.Width += 12;
                var selectTab = tab;
                view.MainClick += (s, e) => SelectedTab = selectTab;
                _tabHeaders[tab] = view;
                _header.Controls.Add(view);
            }
            foreach (var spec in ButtonSpecs)
            {
                var b = spec.CreateView(this);
                b.Dock = DockStyle.None;
                b.Height = HeaderHeight - 4;
                _specs.Controls.Add(b);
            }
            ResumeLayout(true);
        }

        private static IEnumerable<Control> ControlsOf(Control parent)
        {
            foreach (Control c in parent.Controls)
                yield return c;
        }

        private void ShowSelectedTab()
        {
            if (!IsHandleCreated || _dirty)
                return;
            foreach (var pair in _tabHeaders)
            {
                pair.Value.Checked = pair.Key == _selectedTab;
                pair.Value.Invalidate();
            }
            foreach (var body in _bodies.Values)
                body.Visible = false;
            if (_selectedTab == null)
                return;
            Control view;
            if (!_bodies.TryGetValue(_selectedTab, out view))
            {
                var flow = new FlowLayoutPanel
                {
                    WrapContents = false,
                    BackColor = Color.Transparent,
                    Padding = new Padding(3, 2, 3, 2),
                    AutoScroll = false
                };
                foreach (var group in _selectedTab.Groups)
                    flow.Controls.Add(RibbonLayout.Group(group));
                view = flow;
                _bodies[_selectedTab] = view;
                Controls.Add(view);
            }
            view.Bounds = new Rectangle(0, HeaderHeight, Width, Height - HeaderHeight);
            view.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            view.Visible = true;
        }

        /// <summary>
        /// Raises AppButtonMenuOpening, then shows the menu items, the recent documents and the
        /// app button specs under the app button.
        /// </summary>
        private void ShowAppMenu()
        {
            var cancel = new CancelEventArgs();
            AppButtonMenuOpening?.Invoke(this, cancel);
            if (cancel.Cancel || _appButton == null)
                return;
            var strip = new ContextMenuStrip();
            KryptonContextMenuItemBase.BuildAll(RibbonAppButton.AppButtonMenuItems, strip.Items);
            if (RibbonAppButton.AppButtonRecentDocs.Count > 0)
            {
                strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(new ToolStripLabel(RibbonStrings.RecentDocuments) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) });
                foreach (var doc in RibbonAppButton.AppButtonRecentDocs)
                {
                    var recent = doc;
                    strip.Items.Add(new ToolStripMenuItem(doc.Text, null, (s, e) => recent.PerformClick()));
                }
            }
            if (RibbonAppButton.AppButtonSpecs.Count > 0)
            {
                strip.Items.Add(new ToolStripSeparator());
                foreach (var spec in RibbonAppButton.AppButtonSpecs)
                {
                    var button = spec;
                    if (button.Visible)
                        strip.Items.Add(new ToolStripMenuItem(button.Text, button.Image, (s, e) => button.PerformClick()) { Enabled = button.Enabled != ButtonEnabled.False });
                }
            }
            strip.Closed += (s, e) =>
            {
                var timer = new Timer { Interval = 500 };
                timer.Tick += (ts, te) =>
                {
                    timer.Dispose();
                    strip.Dispose();
                };
                timer.Start();
            };
            strip.Show(_appButton, new Point(0, _appButton.Height));
        }

        /// <summary>
        /// This stub fills the background with a gradient from the global palette's tool strip
        /// colour table and draws a fixed-colour line under the header. The real ribbon draws its
        /// background and borders through its palette renderer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var table = KryptonManager.CurrentGlobalPalette.ColorTable;
            var baseColor = table.ToolStripContentPanelGradientBegin;
            using (var brush = new LinearGradientBrush(ClientRectangle.IsEmpty ? new Rectangle(0, 0, 1, 1) : ClientRectangle,
                ControlPaint.LightLight(baseColor), baseColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            e.Graphics.DrawLine(RibbonLayout.BorderPen, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
        }
    }
}
