// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Ribbon): the items a group holds (buttons, colour buttons, combo, text, numeric, check box, label, gallery).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    /// <summary>
    /// State and view shared by the button-like items. Main is the click on the button (or its
    /// main part), Arrow the click on its drop-down part.
    /// </summary>
    internal class ButtonCore
    {
        private readonly Action _main;
        private readonly Action<RibbonButtonView> _arrow;
        private KryptonCommand _command;

        public ButtonCore(Action main, Action<RibbonButtonView> arrow)
        {
            _main = main;
            _arrow = arrow;
        }

        public GroupButtonType Type;
        public Image ImageLarge;
        public Image ImageSmall;
        public string Text1 = "";
        public string Text2 = "";
        public string TipTitle = "";
        public string TipBody = "";
        public bool Checked;
        public bool Enabled = true;
        public Color? Bar;
        public Rectangle BarLarge;
        public Rectangle BarSmall;
        public RibbonButtonView View;

        public KryptonCommand Command
        {
            get { return _command; }
            set
            {
                if (_command != null)
                    _command.StateChanged -= CommandChanged;
                _command = value;
                if (_command != null)
                    _command.StateChanged += CommandChanged;
                Refresh();
            }
        }

        private void CommandChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        public Control CreateView(GroupItemSize size)
        {
            var view = new RibbonButtonView { Large = size == GroupItemSize.Large, ShowText = size != GroupItemSize.Small };
            view.MainClick += (s, e) => _main();
            view.ArrowClick += (s, e) => _arrow(view);
            View = view;
            Refresh();
            return view;
        }

        public void Refresh()
        {
            var view = View;
            if (view == null || view.IsDisposed)
                return;
            var large = view.Large ? ImageLarge : ImageSmall;
            if (large == null && _command != null)
                large = _command.ImageSmall;
            view.Image = large ?? (view.Large ? ImageSmall : ImageLarge);
            view.Line1 = Text1 ?? "";
            view.Line2 = Text2 ?? "";
            view.Arrow = Type == GroupButtonType.DropDown ? ArrowKind.DropDown : Type == GroupButtonType.Split ? ArrowKind.Split : ArrowKind.None;
            view.Checked = Checked;
            view.Enabled = Enabled && (_command == null || _command.Enabled);
            view.Bar = Bar;
            view.BarRect = view.Large ? BarLarge : BarSmall;
            view.TipText = (TipTitle + "\n" + TipBody).Trim();
            view.UpdateSize();
        }
    }

    /// <summary>
    /// Base of the button-like items: the image, tooltip and view they share through ButtonCore.
    /// </summary>
    public abstract class RibbonButtonItem : KryptonRibbonGroupItem
    {
        internal ButtonCore _core;

        public Image ImageSmall
        {
            get { return _core.ImageSmall; }
            set { _core.ImageSmall = value; _core.Refresh(); }
        }

        public string ToolTipTitle
        {
            get { return _core.TipTitle; }
            set { _core.TipTitle = value ?? ""; _core.Refresh(); }
        }

        public string ToolTipBody
        {
            get { return _core.TipBody; }
            set { _core.TipBody = value ?? ""; _core.Refresh(); }
        }

        internal override Control CreateView(GroupItemSize size)
        {
            return _core.CreateView(size);
        }
    }

    /// <summary>
    /// Base of the colour buttons: the chosen colour shows as a bar, and the drop-down picks it.
    /// </summary>
    public abstract class RibbonColorButtonItem : RibbonButtonItem
    {
        private Color _selectedColor = Color.Red;

        public Color[] RecentColors { get; set; }

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                if (_selectedColor != value)
                {
                    _selectedColor = value;
                    _core.Bar = value;
                    _core.Refresh();
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        internal void PickColor(RibbonButtonView view)
        {
            if (view == null)
                return;
            view.Dropped = true;
            ColorPicker.Show(view, view.ClientRectangle, _selectedColor, null, c => SelectedColor = c, (s, e) => view.Dropped = false);
        }
    }

    public class KryptonRibbonGroupButton : RibbonButtonItem, INotifyPropertyChanged
    {
        public KryptonRibbonGroupButton()
        {
            _core = new ButtonCore(MainClicked, ArrowClicked);
        }

        public GroupButtonType ButtonType
        {
            get { return _core.Type; }
            set { _core.Type = value; _core.Refresh(); }
        }

        public Image ImageLarge
        {
            get { return _core.ImageLarge; }
            set { _core.ImageLarge = value; _core.Refresh(); }
        }

        /// <summary>
        /// ToolTipImage is only stored here: Refresh builds the tooltip from the title and body
        /// alone, so the image never shows. Krypton's group button shows this image in its tooltip.
        /// </summary>
        public Image ToolTipImage { get; set; }

        public string TextLine1
        {
            get { return _core.Text1; }
            set { _core.Text1 = value; _core.Refresh(); }
        }

        public string TextLine2
        {
            get { return _core.Text2; }
            set { _core.Text2 = value; _core.Refresh(); }
        }

        public bool Checked
        {
            get { return _core.Checked; }
            set
            {
                if (_core.Checked != value)
                {
                    _core.Checked = value;
                    _core.Refresh();
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Checked"));
                }
            }
        }

        public bool Enabled
        {
            get { return _core.Enabled; }
            set { _core.Enabled = value; _core.Refresh(); }
        }

        public KryptonContextMenu KryptonContextMenu { get; set; }

        public ContextMenuStrip ContextMenuStrip { get; set; }

        public KryptonCommand KryptonCommand
        {
            get { return _core.Command; }
            set { _core.Command = value; }
        }

        public event EventHandler Click;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shows KryptonContextMenu, or else ContextMenuStrip, under the button; finishDelegate
        /// runs when it closes (at once when there is nothing to show).
        /// </summary>
        protected virtual void OnDropDown(EventHandler finishDelegate)
        {
            if (!RibbonButtonView.ShowMenu(_core.View, KryptonContextMenu, ContextMenuStrip, finishDelegate))
                finishDelegate?.Invoke(this, EventArgs.Empty);
        }

        private void MainClicked()
        {
            if (_core.Type == GroupButtonType.Check)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
            _core.Command?.PerformExecute();
        }

        private void ArrowClicked(RibbonButtonView view)
        {
            view.Dropped = true;
            OnDropDown((s, e) => view.Dropped = false);
        }
    }

    public class KryptonRibbonGroupClusterButton : RibbonButtonItem
    {
        public KryptonRibbonGroupClusterButton()
        {
            _core = new ButtonCore(MainClicked, ArrowClicked);
        }

        public GroupButtonType ButtonType
        {
            get { return _core.Type; }
            set { _core.Type = value; _core.Refresh(); }
        }

        public string TextLine
        {
            get { return _core.Text1; }
            set { _core.Text1 = value; _core.Refresh(); }
        }

        public bool Checked
        {
            get { return _core.Checked; }
            set { _core.Checked = value; _core.Refresh(); }
        }

        public bool Enabled
        {
            get { return _core.Enabled; }
            set { _core.Enabled = value; _core.Refresh(); }
        }

        public KryptonCommand KryptonCommand
        {
            get { return _core.Command; }
            set { _core.Command = value; }
        }

        public KryptonContextMenu KryptonContextMenu { get; set; }

        public event EventHandler Click;

        private void MainClicked()
        {
            if (_core.Type == GroupButtonType.Check)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
            _core.Command?.PerformExecute();
        }

        private void ArrowClicked(RibbonButtonView view)
        {
            view.Dropped = true;
            if (!RibbonButtonView.ShowMenu(view, KryptonContextMenu, null, (s, e) => view.Dropped = false))
                view.Dropped = false;
        }

        internal override Control CreateView(GroupItemSize size)
        {
            return _core.CreateView(GroupItemSize.Small);
        }
    }

    /// <summary>
    /// Large or small button whose drop-down picks a colour, shown as a bar over its image.
    /// </summary>
    public class KryptonRibbonGroupColorButton : RibbonColorButtonItem
    {
        public KryptonRibbonGroupColorButton()
        {
            // Here both the main part and the arrow open the colour picker, and the class has no
            // Click event. Krypton's colour button, when its type is Split, raises Click from the
            // main part and keeps the picker for the arrow.
            _core = new ButtonCore(() => PickColor(_core.View), PickColor) { Type = GroupButtonType.Split, Bar = SelectedColor };
        }

        public GroupButtonType ButtonType
        {
            get { return _core.Type; }
            set { _core.Type = value; _core.Refresh(); }
        }

        public Image ImageLarge
        {
            get { return _core.ImageLarge; }
            set { _core.ImageLarge = value; _core.Refresh(); }
        }

        public string TextLine1
        {
            get { return _core.Text1; }
            set { _core.Text1 = value; _core.Refresh(); }
        }

        public string TextLine2
        {
            get { return _core.Text2; }
            set { _core.Text2 = value; _core.Refresh(); }
        }

        public Rectangle SelectedRectLarge
        {
            get { return _core.BarLarge; }
            set { _core.BarLarge = value; _core.Refresh(); }
        }

        public Rectangle SelectedRectSmall
        {
            get { return _core.BarSmall; }
            set { _core.BarSmall = value; _core.Refresh(); }
        }
    }

    /// <summary>
    /// Small split colour button in a cluster: the main part raises Click, the arrow picks a colour.
    /// </summary>
    public class KryptonRibbonGroupClusterColorButton : RibbonColorButtonItem
    {
        public KryptonRibbonGroupClusterColorButton()
        {
            _core = new ButtonCore(() => Click?.Invoke(this, EventArgs.Empty), PickColor) { Type = GroupButtonType.Split, Bar = SelectedColor, BarSmall = new Rectangle(0, 12, 16, 4) };
        }

        public string TextLine
        {
            get { return _core.Text1; }
            set { _core.Text1 = value; _core.Refresh(); }
        }

        public bool Enabled
        {
            get { return _core.Enabled; }
            set { _core.Enabled = value; _core.Refresh(); }
        }

        public event EventHandler Click;

        internal override Control CreateView(GroupItemSize size)
        {
            return _core.CreateView(GroupItemSize.Small);
        }
    }

    public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupItem
    {
        private bool _checked;
        private CheckBox _view;

        /// <summary>
        /// TextLine1, TextLine2 and Enabled are plain auto-properties that are read only in
        /// CreateView. A change made after the view exists does not reach the shown CheckBox,
        /// whereas Krypton updates the item when these change.
        /// </summary>
        public string TextLine1 { get; set; } = "";

        public string TextLine2 { get; set; } = "";

        public bool Enabled { get; set; } = true;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    if (_view != null && !_view.IsDisposed)
                        _view.Checked = value;
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CheckedChanged;

        internal override Control CreateView(GroupItemSize size)
        {
            var view = new CheckBox
            {
                Text = (TextLine1 + " " + TextLine2).Trim(),
                Checked = _checked,
                Enabled = Enabled,
                AutoSize = true,
                BackColor = Color.Transparent
            };
            view.CheckedChanged += (s, e) => Checked = view.Checked;
            view.Height = RibbonLayout.RowHeight;
            _view = view;
            return view;
        }
    }

    /// <summary>
    /// A KryptonComboBox kept for the item's life, shown with its ButtonSpecs on the right.
    /// </summary>
    public class KryptonRibbonGroupComboBox : KryptonRibbonGroupItem
    {
        private readonly KryptonComboBox _comboBox;

        public KryptonRibbonGroupComboBox()
        {
            _comboBox = new KryptonComboBox();
            RibbonLayout.Persistent.Add(_comboBox);
            ButtonSpecs = new OwnedCollection<ButtonSpecAny>();
            _comboBox.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            _comboBox.TextUpdate += (s, e) => TextUpdate?.Invoke(this, e);
            _comboBox.DropDown += (s, e) => DropDown?.Invoke(this, e);
            _comboBox.DropDownClosed += (s, e) => DropDownClosed?.Invoke(this, e);
        }

        public KryptonComboBox ComboBox
        {
            get { return _comboBox; }
        }

        public ComboBox.ObjectCollection Items
        {
            get { return _comboBox.Items; }
        }

        public string DisplayMember
        {
            get { return _comboBox.DisplayMember; }
            set { _comboBox.DisplayMember = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return _comboBox.DropDownStyle; }
            set { _comboBox.DropDownStyle = value; }
        }

        public int DropDownWidth
        {
            get { return _comboBox.DropDownWidth; }
            set { _comboBox.DropDownWidth = value; }
        }

        public bool FormattingEnabled
        {
            get { return _comboBox.FormattingEnabled; }
            set { _comboBox.FormattingEnabled = value; }
        }

        public Size MaximumSize { get; set; }

        public Size MinimumSize { get; set; }

        public string Text
        {
            get { return _comboBox.Text; }
            set { _comboBox.Text = value; }
        }

        public int SelectedIndex
        {
            get { return _comboBox.SelectedIndex; }
            set { _comboBox.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return _comboBox.SelectedItem; }
            set { _comboBox.SelectedItem = value; }
        }

        public bool Enabled
        {
            get { return _comboBox.Enabled; }
            set { _comboBox.Enabled = value; }
        }

        /// <summary>
        /// AllowButtonSpecToolTips is only stored; nothing here reads it, so button spec tooltips
        /// do not depend on it in this stub.
        /// </summary>
        public bool AllowButtonSpecToolTips { get; set; }

        public OwnedCollection<ButtonSpecAny> ButtonSpecs { get; private set; }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler TextUpdate;

        public event EventHandler DropDown;

        public event EventHandler DropDownClosed;

        internal override Control CreateView(GroupItemSize size)
        {
            return RibbonLayout.HostInput(_comboBox, RibbonLayout.InputWidth(MinimumSize, MaximumSize, 120), ButtonSpecs);
        }
    }

    public class KryptonRibbonGroupTextBox : KryptonRibbonGroupItem
    {
        private readonly KryptonTextBox _textBox;

        public KryptonRibbonGroupTextBox()
        {
            _textBox = new KryptonTextBox();
            RibbonLayout.Persistent.Add(_textBox);
            _textBox.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
        }

        public string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public Size MaximumSize { get; set; }

        public Size MinimumSize { get; set; }

        /// <summary>
        /// As with the combo box, AllowButtonSpecToolTips is stored but never read.
        /// </summary>
        public bool AllowButtonSpecToolTips { get; set; }

        public OwnedCollection<ButtonSpecAny> ButtonSpecs
        {
            get { return _textBox.ButtonSpecs; }
        }

        public event EventHandler TextChanged;

        internal override Control CreateView(GroupItemSize size)
        {
            return RibbonLayout.HostInput(_textBox, RibbonLayout.InputWidth(MinimumSize, MaximumSize, 120), null);
        }
    }

    public class KryptonRibbonGroupNumericUpDown : KryptonRibbonGroupItem
    {
        private readonly NumericUpDown _numeric;

        public KryptonRibbonGroupNumericUpDown()
        {
            _numeric = new NumericUpDown();
            RibbonLayout.Persistent.Add(_numeric);
            _numeric.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public int DecimalPlaces
        {
            get { return _numeric.DecimalPlaces; }
            set { _numeric.DecimalPlaces = value; }
        }

        public decimal Maximum
        {
            get { return _numeric.Maximum; }
            set { _numeric.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return _numeric.Minimum; }
            set { _numeric.Minimum = value; }
        }

        public decimal Value
        {
            get { return _numeric.Value; }
            set { _numeric.Value = value; }
        }

        public Size MaximumSize { get; set; }

        public Size MinimumSize { get; set; }

        public event EventHandler ValueChanged;

        internal override Control CreateView(GroupItemSize size)
        {
            return RibbonLayout.HostInput(_numeric, RibbonLayout.InputWidth(MinimumSize, MaximumSize, 60), null);
        }
    }

    public class KryptonRibbonGroupLabel : KryptonRibbonGroupItem
    {
        /// <summary>
        /// The label's text and image are copied into the view only when CreateView runs. Setting
        /// them later leaves the shown label unchanged, unlike Krypton, which redraws the label
        /// when they change.
        /// </summary>
        public string TextLine1 { get; set; } = "";

        public string TextLine2 { get; set; } = "";

        public Image ImageSmall { get; set; }

        internal override Control CreateView(GroupItemSize size)
        {
            var view = new RibbonButtonView { Passive = true, Image = ImageSmall, Line1 = TextLine1, Line2 = TextLine2, ShowText = true };
            view.UpdateSize();
            return view;
        }
    }

    [ToolboxItem(false)]
    public class KryptonGalleryRange : Component
    {
        public string Heading { get; set; } = "";

        public int ImageIndexStart { get; set; }

        public int ImageIndexEnd { get; set; }
    }

    /// <summary>
    /// Images in a scrollable two-row grid; the drop button lists every DropButtonRange under
    /// its heading. Picking an image sets SelectedIndex and raises SelectedIndexChanged.
    /// </summary>
    public class KryptonRibbonGroupGallery : KryptonRibbonGroupContainer
    {
        private int _selectedIndex = -1;

        public KryptonRibbonGroupGallery()
        {
            Gallery = new KryptonGallery { Columns = 6 };
            RibbonLayout.Persistent.Add(Gallery);
            DropButtonRanges = new OwnedCollection<KryptonGalleryRange>();
            Gallery.Tracking += (s, e) => OnTrackingImage(e);
            Gallery.Picked += (s, e) => Select(e.ImageIndex);
        }

        public KryptonGallery Gallery { get; private set; }

        public ImageList ImageList
        {
            get { return Gallery.ImageList; }
            set { Gallery.ImageList = value; }
        }

        public OwnedCollection<KryptonGalleryRange> DropButtonRanges { get; private set; }

        public int DropButtonItemWidth { get; set; } = 9;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex != value)
                    Select(value);
            }
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// OnTrackingImage has an empty body and the class declares no tracking event, so tracking
        /// over an image has no visible effect. In Krypton this method raises the gallery's
        /// TrackingImage event.
        /// </summary>
        protected virtual void OnTrackingImage(ImageSelectEventArgs e)
        {
        }

        /// <summary>
        /// OnGalleryDropMenu has an empty body too, so the menu built in ShowDropMenu cannot be
        /// changed from outside. In Krypton this method raises GalleryDropMenu so handlers can edit
        /// the menu before it is shown.
        /// </summary>
        protected virtual void OnGalleryDropMenu(GalleryDropMenuEventArgs e)
        {
        }

        private void Select(int index)
        {
            _selectedIndex = index;
            Gallery.SelectedIndex = index;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowDropMenu(Control below)
        {
            if (ImageList == null)
                return;
            var menu = new KryptonContextMenu();
            if (DropButtonRanges.Count == 0)
                menu.Items.Add(NewImageSelect(0, ImageList.Images.Count - 1));
            foreach (var range in DropButtonRanges)
            {
                menu.Items.Add(new KryptonContextMenuHeading(range.Heading));
                menu.Items.Add(NewImageSelect(range.ImageIndexStart, range.ImageIndexEnd));
            }
            OnGalleryDropMenu(new GalleryDropMenuEventArgs(menu));
            menu.Show(below, below.PointToScreen(new Point(0, below.Height)));
        }

        private KryptonContextMenuImageSelect NewImageSelect(int start, int end)
        {
            var select = new KryptonContextMenuImageSelect
            {
                ImageList = ImageList,
                ImageIndexStart = start,
                ImageIndexEnd = end,
                LineItems = DropButtonItemWidth
            };
            select.SelectedIndexChanged += (s, e) => Select(select.SelectedIndex);
            select.TrackingImage += (s, e) => OnTrackingImage(e);
            return select;
        }

        internal override Control CreateView(GroupItemSize size)
        {
            var cell = ImageList == null ? 36 : ImageList.ImageSize.Height + 4;
            var panel = new System.Windows.Forms.Panel { BackColor = Color.Transparent };
            Gallery.Bounds = new Rectangle(0, 0, Gallery.GetPreferredSize(Size.Empty).Width, Math.Min(RibbonLayout.ContentHeight, 2 * cell + 2));
            panel.Controls.Add(Gallery);
            int h = Gallery.Height / 3;
            var up = new RibbonButtonView { Line1 = "▲", ShowText = true };
            var down = new RibbonButtonView { Line1 = "▼", ShowText = true };
            var drop = new RibbonButtonView { Line1 = "▾", ShowText = true };
            int y = 0;
            foreach (var b in new[] { up, down, drop })
            {
                b.UpdateSize();
                b.Bounds = new Rectangle(Gallery.Width + 1, y, 16, h);
                y += h;
                panel.Controls.Add(b);
            }
            up.MainClick += (s, e) => Gallery.TopRow--;
            down.MainClick += (s, e) => Gallery.TopRow++;
            drop.MainClick += (s, e) => ShowDropMenu(panel);
            panel.Size = new Size(Gallery.Width + 18, RibbonLayout.ContentHeight);
            return panel;
        }
    }
}
