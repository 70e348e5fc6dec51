// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Toolkit): enums, event args, value holders, button specs, commands and the manager.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum ButtonEnabled
    {
        Container,
        True,
        False
    }

    public enum LabelStyle
    {
        NormalControl,
        BoldControl,
        NormalPanel,
        BoldPanel,
        TitleControl,
        TitlePanel,
        GroupBoxCaption,
        ToolTip,
        SuperTip,
        AlternateControl,
        KryptonControl
    }

    public enum PaletteBackStyle
    {
        FormMainClient,
        HeaderSecondary,
        InputControlRibbon,
        InputControlStandalone,
        PanelClient
    }

    public enum PaletteBorderStyle
    {
        InputControlStandalone
    }

    public enum PaletteButtonSpecStyle
    {
        Generic,
        Close
    }

    public enum PaletteContentStyle
    {
        HeaderForm,
        LabelNormalControl
    }

    [Flags]
    public enum PaletteDrawBorders
    {
        None = 0,
        All = 0x0F
    }

    public enum PaletteRelativeAlign
    {
        Inherit = -1,
        Near = 0
    }

    public enum PaletteState
    {
        Normal,
        Tracking
    }

    public enum PaletteTrackBarSize
    {
        Medium,
        Large
    }

    public enum RelativePositionAlign
    {
        Near,
        Far
    }

    public enum VisualOrientation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    [Flags]
    public enum TaskDialogButtons
    {
        None = 0,
        OK = 1
    }

    public enum PaletteModeManager
    {
        ProfessionalSystem,
        ProfessionalOffice2003,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        SparkleBlue,
        SparkleOrange,
        SparklePurple,
        Custom
    }

    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public class ImageSelectEventArgs : EventArgs
    {
        public ImageSelectEventArgs(int imageIndex)
        {
            ImageIndex = imageIndex;
        }

        public int ImageIndex { get; private set; }
    }

    public class TypedCollectionEventArgs<T> : EventArgs where T : class
    {
        public TypedCollectionEventArgs(T item, int index)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; private set; }

        public int Index { get; private set; }
    }

    public delegate void TypedHandler<T>(object sender, TypedCollectionEventArgs<T> e) where T : class;

    /// <summary>
    /// List with AddRange that tells its owner about every insert and removal.
    /// </summary>
    public class OwnedCollection<T> : Collection<T>
    {
        internal Action<T> Added;
        internal Action<T> Removing;
        internal Action Changed;

        public void AddRange(T[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            Removing?.Invoke(item);
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            Removing?.Invoke(this[index]);
            base.SetItem(index, item);
            Added?.Invoke(item);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                Removing?.Invoke(item);
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// Text, extra text and image of a Krypton control, kept on the WinForms control itself.
    /// </summary>
    public class LabelValues
    {
        private readonly Control _owner;
        private Image _image;

        internal LabelValues(Control owner)
        {
            _owner = owner;
        }

        public string Text
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        /// <summary>
        /// ExtraText and ImageTransparentColor are only stored in this stub and never reach the
        /// control. Krypton controls draw the extra text and treat that colour as transparent in
        /// the image.
        /// </summary>
        public string ExtraText { get; set; }

        public Color ImageTransparentColor { get; set; }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                var button = _owner as ButtonBase;
                if (button != null)
                {
                    button.Image = value;
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                else
                {
                    _owner.PerformLayout();
                    _owner.Invalidate();
                }
            }
        }
    }

    public class CaptionValues
    {
        private readonly Control _owner;

        internal CaptionValues(Control owner)
        {
            _owner = owner;
        }

        public string Heading
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }
    }

    /// <summary>
    /// The defaults are Spanish texts. Krypton's ColorButtonStrings defaults are English.
    /// </summary>
    public class ColorButtonStrings
    {
        public string MoreColors { get; set; } = "Más colores...";
        public string NoColor { get; set; } = "Sin color";
        public string RecentColors { get; set; } = "Colores recientes";
        public string StandardColors { get; set; } = "Colores estándar";
        public string ThemeColors { get; set; } = "Colores del tema";
    }

    /// <summary>
    /// One node of a StateCommon tree (Border, Content, Image, ShortText, Panel, Back). Only the
    /// text colour, font and padding of a content node reach the owning control.
    /// </summary>
    public class PaletteValues
    {
        private readonly Action<PaletteValues> _changed;
        private PaletteValues _border, _content, _image, _shortText, _panel, _back;
        private Color _color1;
        private Font _font;
        private Padding _padding;

        internal PaletteValues(Action<PaletteValues> changed)
        {
            _changed = changed;
        }

        public PaletteValues Border { get { return _border ?? (_border = new PaletteValues(_changed)); } }
        public PaletteValues Content { get { return _content ?? (_content = new PaletteValues(_changed)); } }
        public PaletteValues Image { get { return _image ?? (_image = new PaletteValues(_changed)); } }
        public PaletteValues ShortText { get { return _shortText ?? (_shortText = new PaletteValues(_changed)); } }
        public PaletteValues Panel { get { return _panel ?? (_panel = new PaletteValues(_changed)); } }
        public PaletteValues Back { get { return _back ?? (_back = new PaletteValues(_changed)); } }

        /// <summary>
        /// In this stub, DrawBorders and ImageH are only stored: they raise no change and alter
        /// nothing on screen. In Krypton, they choose which borders are drawn and how the image is
        /// aligned.
        /// </summary>
        public PaletteDrawBorders DrawBorders { get; set; }

        public PaletteRelativeAlign ImageH { get; set; }

        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; _changed?.Invoke(this); }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; _changed?.Invoke(this); }
        }

        public Padding Padding
        {
            get { return _padding; }
            set { _padding = value; _changed?.Invoke(this); }
        }
    }

    /// <summary>
    /// A small button shown by its host (text box, ribbon, ribbon combo or text box, page tab).
    /// </summary>
    [ToolboxItem(false)]
    public class ButtonSpecAny : Component
    {
        private ButtonEnabled _enabled = ButtonEnabled.Container;
        private bool _visible = true;
        internal event EventHandler StateChanged;
        internal Control View;

        public string Text { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public string ToolTipBody { get; set; } = "";
        public string UniqueName { get; set; } = Guid.NewGuid().ToString("N");
        public PaletteButtonSpecStyle Type { get; set; }
        public KryptonContextMenu KryptonContextMenu { get; set; }

        public Image Image
        {
            get { return _image; }
            set { _image = value; StateChanged?.Invoke(this, EventArgs.Empty); }
        }
        private Image _image;

        public ButtonEnabled Enabled
        {
            get { return _enabled; }
            set { _enabled = value; StateChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; StateChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler Click;

        internal bool IsEnabled(bool hostEnabled)
        {
            return _enabled == ButtonEnabled.True || (_enabled == ButtonEnabled.Container && hostEnabled);
        }

        internal string Caption
        {
            get { return Type == PaletteButtonSpecStyle.Close ? "×" : (Image == null ? Text : ""); }
        }

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            if (KryptonContextMenu != null)
            {
                var at = View != null && View.IsHandleCreated
                    ? View.PointToScreen(new Point(0, View.Height))
                    : Cursor.Position;
                KryptonContextMenu.Show(View, at);
            }
        }

        /// <summary>
        /// A flat WinForms button that draws this spec and clicks it.
        /// </summary>
        internal Button CreateView(Control host)
        {
            var b = new Button
            {
                FlatStyle = FlatStyle.Flat,
                Image = Image,
                Text = Caption,
                Width = 22,
                Dock = DockStyle.Right,
                Cursor = Cursors.Default,
                TabStop = false,
                BackColor = SystemColors.Control,
                ForeColor = Color.FromArgb(21, 66, 139),
                Padding = Padding.Empty,
                TextAlign = ContentAlignment.MiddleCenter
            };
            b.FlatAppearance.BorderSize = 0;
            if (b.Image == null && b.Text.Length > 0)
                b.Width = Math.Max(22, TextRenderer.MeasureText(b.Text, b.Font).Width + 8);
            b.Click += (s, e) => PerformClick();
            EventHandler update = (s, e) =>
            {
                b.Visible = Visible;
                b.Enabled = IsEnabled(host.Enabled);
                b.Image = Image;
                b.Text = Caption;
            };
            StateChanged += update;
            host.EnabledChanged += update;
            b.Disposed += (s, e) =>
            {
                StateChanged -= update;
                host.EnabledChanged -= update;
            };
            update(null, EventArgs.Empty);
            if (!string.IsNullOrEmpty(ToolTipTitle) || !string.IsNullOrEmpty(ToolTipBody))
                new ToolTip().SetToolTip(b, (ToolTipTitle + "\n" + ToolTipBody).Trim());
            View = b;
            return b;
        }
    }

    /// <summary>
    /// A command shared by ribbon and QAT buttons: they follow Enabled and raise Execute.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonCommand : Component
    {
        private bool _enabled = true;
        private bool _checked;
        internal event EventHandler StateChanged;

        public string Text { get; set; } = "";
        public string TextLine1 { get; set; } = "";
        public Image ImageSmall { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler Execute;

        internal void PerformExecute()
        {
            if (_enabled)
                Execute?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The colours and fonts the program asks the current palette for.
    /// </summary>
    public interface IPalette
    {
        /// <summary>
        /// Declares five members, a small part of Krypton's IPalette, which also covers borders,
        /// images and many more styles.
        /// </summary>
        ProfessionalColorTable ColorTable { get; }
        Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state);
        Color GetContentLongTextColor1(PaletteContentStyle style, PaletteState state);
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);
        Color GetBackColor2(PaletteBackStyle style, PaletteState state);
    }

    internal class StandInPalette : IPalette
    {
        private readonly StandInColorTable _table;

        public StandInPalette(PaletteModeManager mode)
        {
            Color baseColor;
            // Each mode maps to one base colour here, with both professional modes using the
            // system control colour. Krypton's palettes each give a full set of colours for every
            // style and state.
            switch (mode)
            {
                case PaletteModeManager.Office2007Silver:
                case PaletteModeManager.Office2010Silver:
                    baseColor = Color.FromArgb(208, 212, 221);
                    break;
                case PaletteModeManager.Office2007Black:
                case PaletteModeManager.Office2010Black:
                    baseColor = Color.FromArgb(83, 83, 83);
                    break;
                case PaletteModeManager.SparkleOrange:
                    baseColor = Color.FromArgb(250, 215, 170);
                    break;
                case PaletteModeManager.SparklePurple:
                    baseColor = Color.FromArgb(210, 200, 235);
                    break;
                case PaletteModeManager.ProfessionalSystem:
                case PaletteModeManager.ProfessionalOffice2003:
                    baseColor = SystemColors.Control;
                    break;
                default:
                    baseColor = Color.FromArgb(187, 206, 230);
                    break;
            }
            _table = new StandInColorTable(baseColor);
        }

        public ProfessionalColorTable ColorTable { get { return _table; } }

        /// <summary>
        /// The state argument is ignored in this stub, and only HeaderForm differs, so every other
        /// style gets the same 8.25pt font. A new Font is created on each call.
        /// </summary>
        public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state)
        {
            return style == PaletteContentStyle.HeaderForm
                ? new Font(SystemFonts.MessageBoxFont.FontFamily, 12f, FontStyle.Bold)
                : new Font(SystemFonts.MessageBoxFont.FontFamily, 8.25f);
        }

        public Color GetContentLongTextColor1(PaletteContentStyle style, PaletteState state)
        {
            return style == PaletteContentStyle.HeaderForm ? Color.FromArgb(21, 66, 139) : SystemColors.ControlText;
        }

        public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
        {
            return style == PaletteBackStyle.InputControlStandalone || style == PaletteBackStyle.InputControlRibbon
                ? SystemColors.Window
                : ControlPaint.Light(_table.ToolStripContentPanelGradientBegin, 0.5f);
        }

        public Color GetBackColor2(PaletteBackStyle style, PaletteState state)
        {
            return style == PaletteBackStyle.InputControlStandalone || style == PaletteBackStyle.InputControlRibbon
                ? SystemColors.Window
                : _table.ToolStripContentPanelGradientBegin;
        }
    }

    internal class StandInColorTable : ProfessionalColorTable
    {
        private readonly Color _base;

        public StandInColorTable(Color baseColor)
        {
            _base = baseColor;
        }

        public override Color ToolStripContentPanelGradientBegin { get { return _base; } }
        public override Color MenuItemSelectedGradientBegin { get { return Color.FromArgb(255, 244, 204); } }
        public override Color MenuItemSelectedGradientEnd { get { return Color.FromArgb(255, 214, 154); } }
        public override Color MenuItemBorder { get { return Color.FromArgb(229, 195, 101); } }
    }

    /// <summary>
    /// Holds the global palette mode; CurrentGlobalPalette follows it.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonManager : Component
    {
        private static PaletteModeManager _mode = PaletteModeManager.Office2007Blue;
        private static IPalette _palette = new StandInPalette(_mode);

        public KryptonManager()
        {
        }

        public KryptonManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public PaletteModeManager GlobalPaletteMode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    _palette = new StandInPalette(value);
                    GlobalPaletteChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        public static IPalette CurrentGlobalPalette
        {
            get { return _palette; }
        }

        public static event EventHandler GlobalPaletteChanged;
    }
}
