// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Toolkit): the form and standard controls, on their WinForms counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        /// <summary>
        /// AllowFormChrome and CustomCaptionArea are only stored, so the plain Form keeps the
        /// standard window frame, unlike Krypton, which paints its own caption and border when
        /// chrome is allowed.
        /// </summary>
        public bool AllowFormChrome { get; set; } = true;

        public Rectangle CustomCaptionArea { get; set; }
    }

    public class KryptonButton : Button, IButtonControl
    {
        public KryptonButton()
        {
            Values = new LabelValues(this);
            StateCommon = new PaletteValues(null);
        }

        public LabelValues Values { get; private set; }

        public PaletteValues StateCommon { get; private set; }
    }

    public class KryptonCheckButton : KryptonButton
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    BackColor = value ? Color.FromArgb(255, 201, 120) : SystemColors.Control;
                    UseVisualStyleBackColor = !value;
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CheckedChanged;

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            BackColor = Color.Transparent;
            Values = new LabelValues(this);
        }

        public LabelStyle LabelStyle { get; set; }

        public LabelValues Values { get; private set; }
    }

    /// <summary>
    /// Button with a colour menu; the chosen colour shows as a bar along its bottom.
    /// </summary>
    public class KryptonColorButton : Button
    {
        private Color _selectedColor = Color.Red;

        public KryptonColorButton()
        {
            Values = new LabelValues(this);
            Strings = new ColorButtonStrings();
        }

        public LabelValues Values { get; private set; }

        public ColorButtonStrings Strings { get; private set; }

        /// <summary>
        /// Splitter is only stored: every click opens the colour menu, unlike Krypton, where a
        /// split button opens the menu only from its drop-down part.
        /// </summary>
        public bool Splitter { get; set; } = true;

        public Rectangle SelectedRect { get; set; }

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                if (_selectedColor != value)
                {
                    _selectedColor = value;
                    Invalidate();
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ColorPicker.Show(this, ClientRectangle, _selectedColor, Strings, c => SelectedColor = c, null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(_selectedColor.IsEmpty ? Color.Transparent : _selectedColor))
                e.Graphics.FillRectangle(brush, 6, Height - 8, Width - 12, 4);
        }
    }

    public class KryptonDropButton : Button
    {
        public KryptonDropButton()
        {
            Values = new LabelValues(this);
        }

        public LabelValues Values { get; private set; }

        public KryptonContextMenu KryptonContextMenu { get; set; }

        /// <summary>
        /// Only Right changes placement here, so Top and Left also open the menu below the button,
        /// unlike Krypton, which places it on that side; Splitter is stored only, so every click
        /// opens the menu.
        /// </summary>
        public VisualOrientation DropDownOrientation { get; set; } = VisualOrientation.Bottom;

        public bool Splitter { get; set; } = true;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (KryptonContextMenu != null)
            {
                var at = DropDownOrientation == VisualOrientation.Right ? new Point(Width, 0) : new Point(0, Height);
                KryptonContextMenu.Show(this, PointToScreen(at));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var x = Width - 12;
            var y = Height / 2 - 1;
            e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x, y), new Point(x + 6, y), new Point(x + 3, y + 3) });
        }
    }

    /// <summary>
    /// Combo box; ComboBox is the control itself. Items are owner-drawn by a default handler so
    /// subclasses can watch DrawItem (hovered item) or paint items themselves.
    /// </summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += DefaultDrawItem;
        }

        /// <summary>
        /// Krypton's KryptonComboBox hosts a separate inner ComboBox that this property returns,
        /// whereas here both are the same object.
        /// </summary>
        public ComboBox ComboBox
        {
            get { return this; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private void DefaultDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// Bordered container; children go into Panel.
    /// </summary>
    public class KryptonGroup : System.Windows.Forms.Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Padding = new Padding(1);
            BackColor = Color.FromArgb(120, 150, 190);
            Panel.BackColor = SystemColors.Control;
        }

        public System.Windows.Forms.Panel Panel { get; private set; }

        /// <summary>
        /// GroupBackStyle and GroupBorderStyle are only stored, so the border and back colours set
        /// in the constructor never change, unlike Krypton, which draws the group from these
        /// palette styles.
        /// </summary>
        public PaletteBackStyle GroupBackStyle { get; set; }

        public PaletteBorderStyle GroupBorderStyle { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Captioned group box (Values.Heading); children go into Panel.
    /// </summary>
    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Panel = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Values = new CaptionValues(this);
        }

        public System.Windows.Forms.Panel Panel { get; private set; }

        public CaptionValues Values { get; private set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class KryptonLabel : Label
    {
        private LabelStyle _labelStyle;

        public KryptonLabel()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            Values = new LabelValues(this);
            StateCommon = new PaletteValues(node =>
            {
                if (node.Font != null)
                    Font = node.Font;
            });
        }

        public LabelValues Values { get; private set; }

        public PaletteValues StateCommon { get; private set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var size = base.GetPreferredSize(proposedSize);
            var image = Values == null ? null : Values.Image;
            if (image != null)
                size = new Size(size.Width + image.Width + 2, Math.Max(size.Height, image.Height));
            return size;
        }

        /// <summary>
        /// With Values.Image set, the image is drawn at the left and the text after it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var image = Values == null ? null : Values.Image;
            if (image == null)
            {
                base.OnPaint(e);
                return;
            }
            e.Graphics.DrawImage(image, 0, (Height - image.Height) / 2, image.Width, image.Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(image.Width + 2, 0, Width - image.Width - 2, Height),
                Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        public LabelStyle LabelStyle
        {
            get { return _labelStyle; }
            set
            {
                _labelStyle = value;
                switch (value)
                {
                    case LabelStyle.BoldControl:
                    case LabelStyle.BoldPanel:
                    case LabelStyle.GroupBoxCaption:
                        Font = new Font(Font, FontStyle.Bold);
                        break;
                    case LabelStyle.TitleControl:
                    case LabelStyle.TitlePanel:
                        Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
                        break;
                }
            }
        }
    }

    public class KryptonLinkLabel : KryptonLabel
    {
        public KryptonLinkLabel()
        {
            Cursor = Cursors.Hand;
            ForeColor = Color.FromArgb(0, 102, 204);
            Font = new Font(Font, FontStyle.Underline);
        }

        public event EventHandler LinkClicked;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            LinkClicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class KryptonWrapLabel : Label
    {
        public KryptonWrapLabel()
        {
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// LabelStyle is only stored and changes no font here, unlike KryptonLabel in this stub and
        /// Krypton's wrap label, where the style sets the text look.
        /// </summary>
        public LabelStyle LabelStyle { get; set; }
    }

    public class KryptonListBox : ListBox
    {
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
    }

    public class KryptonTrackBar : TrackBar
    {
        /// <summary>
        /// These four properties are only stored and the plain TrackBar draws as usual, unlike
        /// Krypton, where they change how the track, thumb and background are painted.
        /// </summary>
        public PaletteBackStyle BackStyle { get; set; }

        public bool DrawBackground { get; set; }

        public PaletteTrackBarSize TrackBarSize { get; set; }

        public bool VolumeControl { get; set; }
    }

    public class KryptonPanel : System.Windows.Forms.Panel, ISupportInitialize
    {
        private PaletteBackStyle _panelBackStyle;

        public KryptonPanel()
        {
            PanelBackStyle = PaletteBackStyle.PanelClient;
            KryptonManager.GlobalPaletteChanged += PaletteChanged;
        }

        public PaletteBackStyle PanelBackStyle
        {
            get { return _panelBackStyle; }
            set
            {
                _panelBackStyle = value;
                BackColor = KryptonManager.CurrentGlobalPalette.GetBackColor1(value, PaletteState.Normal);
            }
        }

        private void PaletteChanged(object sender, EventArgs e)
        {
            PanelBackStyle = _panelBackStyle;
        }

        protected override void Dispose(bool disposing)
        {
            KryptonManager.GlobalPaletteChanged -= PaletteChanged;
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Text box with ButtonSpecs shown inside its right edge; StateCommon.Content sets the text
    /// colour (empty = normal) and font.
    /// </summary>
    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            ButtonSpecs = new OwnedCollection<ButtonSpecAny>();
            ButtonSpecs.Added = spec => Controls.Add(spec.CreateView(this));
            StateCommon = new PaletteValues(ContentChanged);
        }

        public OwnedCollection<ButtonSpecAny> ButtonSpecs { get; private set; }

        public PaletteValues StateCommon { get; private set; }

        /// <summary>
        /// Mono's TextBoxBase skips a value equal to the virtual Text, which a derived box may report
        /// other than what it holds (KryptonCueTextBox hides its hint); the suite's control sets an
        /// inner text box, so such a value replaces the text here too.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (value == Text && value != base.Text)
                {
                    SelectAll();
                    SelectedText = value;
                }
                else
                    base.Text = value;
            }
        }

        private void ContentChanged(PaletteValues node)
        {
            if (node.Color1.IsEmpty)
                ResetForeColor();
            else
                ForeColor = node.Color1;
            if (node.Font != null && !node.Font.Equals(Font))
                Font = node.Font;
        }
    }
}
