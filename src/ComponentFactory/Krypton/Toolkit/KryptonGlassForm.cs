/*
 * A Krypton form that can extend glass into the client area by GlassMargin, turning off the
 * Krypton chrome while glass is on. Painting fills the margin strips with a solid colour and fills
 * the inner ClientArea with a vertical gradient from the palette's ClientAreaBackStyle. The text
 * helpers draw glowing text on glass and ordinary text otherwise. WndProc changes the answer to
 * message 0x84 from 1 to 2 when the cursor lies on the glass margin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonGlassForm : KryptonForm
    {
        private PaletteBackStyle _clientBackStyle;
        private Padding _glassMargin;
        private bool _useGlass;

        public KryptonGlassForm()
        {
            _glassMargin = new Padding(0, 40, 0, 0);
            _clientBackStyle = PaletteBackStyle.FormMainClient;
        }

        [DefaultValue(false)]
        public bool UseGlass
        {
            get
            {
                return _useGlass;
            }
            set
            {
                // Glass is turned on only while GlassUtilities.IsCompositionEnabled is true;
                // otherwise the property stays false and the form chrome returns.
                if (value && GlassUtilities.IsCompositionEnabled)
                {
                    _useGlass = true;
                    base.AllowFormChrome = false;

                    // Reassigning the stored margin runs the setter, which extends the glass now
                    // that _useGlass is true.
                    GlassMargin = _glassMargin;
                }
                else
                {
                    _useGlass = false;
                    base.AllowFormChrome = true;
                }
            }
        }

        public Padding GlassMargin
        {
            get { return _glassMargin; }
            set
            {
                _glassMargin = value;
                // The margin is stored even without glass and takes effect when UseGlass is later
                // turned on.
                if (_useGlass)
                    GlassUtilities.ExtendGlassIntoClientArea(this, value.Left, value.Top, value.Right, value.Bottom);

                Refresh();
            }
        }

        public PaletteBackStyle ClientAreaBackStyle
        {
            get { return _clientBackStyle; }
            set
            {
                _clientBackStyle = value;
                Refresh();
            }
        }

        public new bool AllowFormChrome { get { return base.AllowFormChrome; } set { base.AllowFormChrome = value; } }

        /// <summary>
        /// Gets the <see cref="Rectangle"/> that represents the actual client area of the <see cref="KryptonForm"/>.
        /// </summary>
        /// <returns>A <see cref="Rectangle"/> that represents the client area of the <see cref="KryptonForm"/>.</returns>
        public Rectangle ClientArea
        {
            get
            {
                Rectangle bounds;

                if (UseGlass)
                {
                    // A negative margin on any side leaves no client area, the same case in which
                    // OnPaintBackground clears the whole surface. Otherwise a 400 × 300 client
                    // with a top margin of 40 gives (0, 40, 400, 260).
                    if (_glassMargin.Top < 0 || _glassMargin.Bottom < 0 || _glassMargin.Left < 0 || _glassMargin.Right < 0)
                        bounds = Rectangle.Empty;

                    else
                        bounds = new Rectangle(_glassMargin.Left, _glassMargin.Top,
                            ClientSize.Width - _glassMargin.Left - _glassMargin.Right,
                            ClientSize.Height - _glassMargin.Top - _glassMargin.Bottom);
                }
                else
                    bounds = ClientRectangle;

                return bounds;
            }
        }

        public void DrawText(Graphics graphics, string text, Font font, Rectangle bounds, Color color,
            TextFormatFlags flags = TextFormatFlags.Default)
        {
            // Glowing text is used only at run time with glass on; the designer always gets plain
            // TextRenderer output.
            if (!DesignMode && _useGlass)
                GlassUtilities.DrawGlowingText(graphics, text, font, bounds, color, flags);
            else
                TextRenderer.DrawText(graphics, text, font, bounds, color, flags);
        }

        public void DrawText(string text, Font font, Rectangle bounds, Color color,
            TextFormatFlags flags = TextFormatFlags.Default)
        {
            // The temporary Graphics is disposed after drawing.
            using (var graphics = CreateGraphics())
                DrawText(graphics, text, font, bounds, color, flags);
        }

        public void DrawTitle(Graphics graphics, string text, Rectangle bounds, TextFormatFlags flags = TextFormatFlags.Default)
        {
            Font font;

            try
            {
                if (!DesignMode && _useGlass)
                {
                    // On glass, the box moves 5 pixels up and left while its right and bottom
                    // edges stay put.
                    bounds.X -= 5;
                    bounds.Y -= 5;
                    bounds.Height += 5;
                    bounds.Width += 5;

                    font = new Font("Arial", 15, FontStyle.Bold);
                }
                else
                {
                    // A copy is made because the palette font is disposed at the end of the using
                    // block, while the copy is disposed after drawing.
                    using (var baseFont = KryptonManager.CurrentGlobalPalette.GetContentShortTextFont(PaletteContentStyle.HeaderForm, PaletteState.Tracking))
                        font = new Font(baseFont.Name, baseFont.Size, baseFont.Style);
                }
            }
            catch
            {
                // Any failure while choosing the font falls back to a 15-point generic sans serif.
                font = new Font(FontFamily.GenericSansSerif, 15);
            }

            var color = KryptonManager.CurrentGlobalPalette.GetContentLongTextColor1(PaletteContentStyle.HeaderForm, PaletteState.Tracking);
            DrawText(graphics, text, font, bounds, color, flags);
            font.Dispose();
        }

        public void DrawThemeText(Graphics graphics, string text, float? size, Rectangle bounds, TextFormatFlags flags = TextFormatFlags.Default)
        {
            Font font;
            try
            {
                // Without a size, glass text is 10-point Arial and themed text keeps the palette's
                // size.
                if (!DesignMode && _useGlass)
                    font = new Font("Arial", size.HasValue ? size.Value : 10);
                else
                {
                    using (var baseFont = KryptonManager.CurrentGlobalPalette.GetContentShortTextFont(PaletteContentStyle.HeaderForm, PaletteState.Tracking))
                        font = new Font(baseFont.Name, size.HasValue ? size.Value : baseFont.Size, baseFont.Style);
                }
            }
            catch (ArgumentException)
            {
                // Uses a copy of the form's own Font, which is disposed below like a font created
                // here.
                font = (Font)Font.Clone();
            }

            var color = KryptonManager.CurrentGlobalPalette.GetContentLongTextColor1(PaletteContentStyle.LabelNormalControl, PaletteState.Tracking);
            DrawText(graphics, text, font, bounds, color, flags);
            font.Dispose();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // On glass, the four margin strips are filled with solid black, or with light blue in
            // the designer.
            if (UseGlass)
            {
                using (var brush = new SolidBrush(DesignMode ? Color.FromArgb(189, 221, 254) : Color.Black))
                {
                    if (_glassMargin.Top < 0 || _glassMargin.Bottom < 0 || _glassMargin.Left < 0 || _glassMargin.Right < 0)
                        e.Graphics.Clear(brush.Color);
                    else
                    {
                        var clientRect = ClientRectangle;

                        e.Graphics.FillRectangle(brush, 0, 0, clientRect.Width, _glassMargin.Top);
                        e.Graphics.FillRectangle(brush, 0, 0, _glassMargin.Left, clientRect.Height);
                        e.Graphics.FillRectangle(brush, clientRect.Width - _glassMargin.Right, 0,
                            _glassMargin.Right, clientRect.Height);
                        e.Graphics.FillRectangle(brush, 0, clientRect.Height - _glassMargin.Bottom,
                            clientRect.Width, _glassMargin.Bottom);
                    }
                }
            }

            var clientArea = ClientArea;

            if (clientArea != Rectangle.Empty)
            {
                var color1 = KryptonManager.CurrentGlobalPalette.GetBackColor1(_clientBackStyle, PaletteState.Tracking);
                var color2 = KryptonManager.CurrentGlobalPalette.GetBackColor2(_clientBackStyle, PaletteState.Tracking);

                // The gradient runs top to bottom over the client area only, from the palette's
                // first back colour to its second.
                using (var backBrush = new LinearGradientBrush(new Point(0, clientArea.Top), new Point(0, clientArea.Bottom), color1, color2))
                    e.Graphics.FillRectangle(backBrush, clientArea);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Base processing runs first, so m.Result holds the normal answer before it is
            // inspected.
            base.WndProc(ref m);

            //https://msdn.microsoft.com/en-us/library/windows/desktop/aa969508.aspx
            if (UseGlass && m.Msg == 0x84)
            {
                // Only a result of 1 on the glass margin is changed, to 2; every other result is
                // left as the base class returned it.
                if (m.Result.ToInt32() == 1)
                {
                    // Shifting left then right by 16 sign-extends the low word, so negative
                    // positions survive: a low word of 0xFFF6 gives x = -10, and the plain right
                    // shift likewise keeps the high word's sign for y.
                    int x = m.LParam.ToInt32() << 16 >> 16; // Horizontal position of the cursor
                    int y = m.LParam.ToInt32() >> 16; // Vertical position of the cursor

                    if (GlassUtilities.IsOnGlass(x, y, this, _glassMargin))
                        m.Result = new IntPtr(2);
                }
            }
        }
    }
}
