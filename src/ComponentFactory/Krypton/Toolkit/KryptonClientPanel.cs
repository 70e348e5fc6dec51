/*
 * Paints a panel background: a vertical three-stop gradient taken from a base colour, an optional
 * glossy image at the origin, and soft shadows behind chosen controls. The base colour follows
 * Krypton's global palette through a static event. That event is hooked in the constructor and
 * unhooked in Dispose. The gradient brush is cached, dropped on resize or base-colour change, and
 * rebuilt lazily on the next background paint. Shadowed controls are registered through the
 * DrawShadow extender property, which the designer offers for any descendant control. Each shadow
 * is four rotated corner bitmaps, four gradient edge strips and a solid fill under the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Properties;
using MultiLang;
using System.Drawing.Imaging;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Represents a Windows panel.
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [Description("Enables you to group collections of controls.")]
    [Docking(DockingBehavior.Ask)]
    [DefaultEvent("Paint")]
    [DefaultProperty("PanelStyle")]
    [ProvideProperty("DrawShadow", typeof(Control))]
    [ToolboxBitmap(typeof(KryptonPanel), "ToolboxBitmaps.KryptonPanel.bmp")]
    public class KryptonClientPanel : Panel, IExtenderProvider
    {
        #region Instance Fields
        private bool _drawGlossy = true;
        private bool _drawShadows = true;
        /// <summary>
        /// Alpha channel (0-255) of the black shadow colour.
        /// </summary>
        private byte _shadowOpacity = 60;
        /// <summary>
        /// Pixel width of each corner bitmap and edge strip around a shadowed control.
        /// </summary>
        private int _shadowSize = 10;
        /// <summary>
        /// Replaced at construction by the palette colour, so this value holds only until
        /// GlobalPaletteChanged runs.
        /// </summary>
        private Color _baseColor = Color.FromArgb(191, 219, 254);
        #endregion

        #region Static Fields

        /// <summary>
        /// Sized to ClientRectangle when built. Null means the next OnPaintBackground must rebuild
        /// it.
        /// </summary>
        private LinearGradientBrush _backgroundGradient;
        #endregion

        /// <summary>
        /// Null until the first SetDrawShadow call. Shadows are painted in insertion order.
        /// </summary>
        private List<Control> _shadowedControls;

        /// <summary>
        /// Initializes a new instance of the <see cref="KryptonClientPanel"/> class
        /// </summary>
        public KryptonClientPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The cached brush is bound to the old client rectangle, so a resize must drop it.
            Resize += SizeChangedHandler;
            KryptonManager.GlobalPaletteChanged += GlobalPaletteChanged;
            // Applies the palette at once, so the first paint already uses the current palette
            // rather than the field default.
            GlobalPaletteChanged(this, EventArgs.Empty);
        }

        private void GlobalPaletteChanged(object sender, System.EventArgs e)
        {
            // Goes through the BaseColor setter, which also drops the cached gradient and
            // repaints.
            this.BaseColor = KryptonManager.CurrentGlobalPalette.ColorTable.ToolStripContentPanelGradientBegin;
        }

        /// <summary>
        /// Unhooks the static palette event, which would otherwise keep the panel alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            KryptonManager.GlobalPaletteChanged -= GlobalPaletteChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Base color
        /// </summary>
        [DefaultValue(typeof(Color), "191; 219; 254")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }

            set
            {
                _baseColor = value;
                // Reuses the resize handler only to dispose and null the cached gradient. The
                // handler ignores its arguments, so nulls are fine.
                SizeChangedHandler(null, null);
                this.Refresh();
            }
        }
        /// <summary>
        /// Indicates whether the glossy effect is draw.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether the glossy effect is draw.")]
        public bool DrawGlossy
        {
            get { return this._drawGlossy; }
            set
            {
                this._drawGlossy = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Indicates if shadows are draw.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates if shadows are draw.")]
        public bool DrawShadows
        {
            get { return this._drawShadows; }
            set
            {
                this._drawShadows = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Indicates the shadow size.
        /// </summary>
        [DefaultValue(10)]
        [Description("Indicates the shadow size.")]
        public int ShadowSize
        {
            get { return this._shadowSize; }
            set
            {
                // No validation here. Zero or negative sizes just skip shadow drawing, because
                // OnPaintBackground requires ShadowSize > 0.
                this._shadowSize = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Indicates the shadow opacity.
        /// </summary>
        [DefaultValue((byte)60)]
        [Description("Indicates the shadow opacity.")]
        public byte ShadowOpacity
        {
            get { return this._shadowOpacity; }
            set
            {
                this._shadowOpacity = value;
                this.Refresh();
            }
        }
        private void SizeChangedHandler(object sender, System.EventArgs e)
        {
            // The GDI+ brush is disposed before the reference is dropped, so its handle is
            // released.
            if (this._backgroundGradient != null) { this._backgroundGradient.Dispose(); }
            this._backgroundGradient = null;
            this.Refresh();
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle clientRectangle = this.ClientRectangle;
            // Ensures the gradient brush is only ever built from a non-empty rectangle.
            if (clientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0) { return; } // can happen when the window is minimized for example
            if (this._backgroundGradient == null)
            {
                // Black and White are placeholders. The InterpolationColors blend set below
                // replaces them.
                this._backgroundGradient = new LinearGradientBrush(this.ClientRectangle, Color.Black, Color.White, LinearGradientMode.Vertical);
                var colorBlend = new ColorBlend(3);
                colorBlend.Positions[0] = 0.00f;
                colorBlend.Colors[0] = this.BaseColor;
                colorBlend.Positions[1] = 0.75f;
                // Darkens each channel with a floor of 0. With the default (191,219,254), the 75%
                // stop is (94,130,176) and the end stop is (129,170,225). A red of 50 would clamp
                // to 0.
                colorBlend.Colors[1] = Color.FromArgb(Math.Max(_baseColor.R - 97, 0), Math.Max(_baseColor.G - 89, 0), Math.Max(_baseColor.B - 78, 0));
                colorBlend.Positions[2] = 1f;
                colorBlend.Colors[2] = Color.FromArgb(Math.Max(_baseColor.R - 62, 0), Math.Max(_baseColor.G - 49, 0), Math.Max(_baseColor.B - 29, 0));
                this._backgroundGradient.InterpolationColors = colorBlend;
            }
            // Fills only the clip rectangle, but the brush is anchored to the whole client area,
            // so partial repaints line up with the full gradient.
            e.Graphics.FillRectangle(this._backgroundGradient, e.ClipRectangle);

            if (this._drawGlossy)
            {
                // Drawn unscaled at the origin, under any shadows painted next.
                e.Graphics.DrawImage(Resources.BackgroundGlossy, 0, 0);
            }
            // Shadows are painted in the background pass, so they sit beneath the child controls
            // they surround.
            if (this._drawShadows && this._shadowedControls != null && this.ShadowSize > 0)
            {
                foreach (var control in this._shadowedControls)
                {
                    if (control.Visible && !control.IsDisposed)
                    {
                        // Direct children already have Bounds in this panel's coordinates. Deeper
                        // descendants map their origin through screen coordinates into this
                        // panel's client space.
                        var position = this.Controls.Contains(control) ?
                            control.Bounds :
                            new Rectangle(this.PointToClient(control.PointToScreen(new Point(0, 0))), control.Size);
                        // Skips shadows that lie outside the area being repainted.
                        if (position.IntersectsWith(e.ClipRectangle))
                        {
                            // Shrinks by one pixel per side and then shifts down-right. Bounds
                            // (10,10,100,50) become (11,11,98,48), then (12,12,98,48).
                            position.Inflate(-1, -1);
                            position.Offset(1, 1);
                            this.DrawShadow(e.Graphics, position);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lays the size-by-size corners just outside each corner of bounds, edge strips along each
        /// side, and a solid fill inside. Nothing is drawn for an empty rectangle.
        /// </summary>
        private void DrawShadow(Graphics graphics, Rectangle bounds)
        {
            Color shadowColor = Color.FromArgb(this._shadowOpacity, Color.Black);
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // The generated bitmap fits the top-left corner. Each following 90° clockwise turn
                // builds on the previous one, orienting it for top-right, bottom-right and
                // bottom-left in that order. The bitmap is disposed after the four draws.
                using (Bitmap corner = KryptonClientPanel.GenerateCorner(this._shadowSize, shadowColor))
                {
                    // Top left
                    graphics.DrawImage(corner, bounds.X - _shadowSize, bounds.Y - _shadowSize);
                    // Top right
                    corner.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    graphics.DrawImage(corner, bounds.Right, bounds.Y - _shadowSize);
                    // Bottom right
                    corner.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    graphics.DrawImage(corner, bounds.Right, bounds.Bottom);
                    // Bottom left
                    corner.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    graphics.DrawImage(corner, bounds.X - _shadowSize, bounds.Bottom);
                }
                {
                    // Top
                    Rectangle gradientRegion = new Rectangle(bounds.X, bounds.Y - _shadowSize, bounds.Width, _shadowSize);
                    // Top strip fades from transparent at its outer edge to the shadow colour
                    // where it meets the control.
                    using (LinearGradientBrush gradient = new LinearGradientBrush(gradientRegion, Color.Transparent, shadowColor, LinearGradientMode.Vertical))
                    {
                        graphics.FillRectangle(gradient, gradientRegion);
                    }
                    // Bottom
                    gradientRegion.Offset(0, bounds.Height + _shadowSize);
                    // Moving down by Height + size lands the strip just below bounds. Its colours
                    // are reversed so the opaque end still touches the control.
                    using (LinearGradientBrush gradient = new LinearGradientBrush(gradientRegion, shadowColor, Color.Transparent, LinearGradientMode.Vertical))
                    {
                        graphics.FillRectangle(gradient, gradientRegion);
                    }
                    // Left
                    gradientRegion = new Rectangle(bounds.X - _shadowSize, bounds.Y, _shadowSize, bounds.Height);
                    // Left strip fades horizontally toward the control. The right strip is the
                    // same strip moved by Width + size, with its colours reversed.
                    using (LinearGradientBrush gradient = new LinearGradientBrush(gradientRegion, Color.Transparent, shadowColor, LinearGradientMode.Horizontal))
                    {
                        graphics.FillRectangle(gradient, gradientRegion);
                    }
                    // Right
                    gradientRegion.Offset(bounds.Width + _shadowSize, 0);
                    using (LinearGradientBrush gradient = new LinearGradientBrush(gradientRegion, shadowColor, Color.Transparent, LinearGradientMode.Horizontal))
                    {
                        graphics.FillRectangle(gradient, gradientRegion);
                    }
                    using (SolidBrush brush = new SolidBrush(shadowColor))
                    {
                        // Fills the area under the control itself, so the shadow is continuous
                        // with the edge strips.
                        graphics.FillRectangle(brush, bounds);
                    }
                }
            }
        }
        /// <summary>
        /// An ellipse of radius size centred at (size,size) gets a path gradient from the given
        /// colour at its centre to transparent at its rim. Only the top-left size-by-size square is
        /// painted, so the corner is opaque at its bottom-right and fades outward. The caller owns
        /// and disposes the bitmap.
        /// </summary>
        private static Bitmap GenerateCorner(int size, Color color)
        {
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddEllipse(new Rectangle(0, 0, size * 2, size * 2));
                    using (PathGradientBrush pgb = new PathGradientBrush(gp))
                    {
                        pgb.CenterColor = color;
                        pgb.SurroundColors = new Color[] { Color.Transparent };
                        graphics.FillRectangle(pgb, new Rectangle(0, 0, size, size));
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Gets a value indicating whether the specified control can be extended.
        /// </summary>
        /// <param name="extendee">The control to be extended.</param>
        /// <returns>True if the specified object can be extended; otherwise, false.</returns>
        public bool CanExtend(object extendee)
        {
            // Offers DrawShadow only for controls nested at any depth inside this panel.
            return extendee is Control && IsChild(this, extendee as Control);
        }

        /// <summary>
        /// Paired with SetDrawShadow as the getter and setter of the DrawShadow property declared
        /// by ProvideProperty.
        /// </summary>
        [DefaultValue(false)]
        public bool GetDrawShadow(Control control)
        {
            // Returns false for a null control or an empty registry.
            return this._shadowedControls == null ? false : control != null && this._shadowedControls.Contains(control);
        }
        /// <summary>
        /// Establece el valor de la propiedad DrawShadow.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="draw"></param>
        public void SetDrawShadow(Control control, bool draw)
        {
            // A null control is ignored without creating the list.
            if (control == null) { return; }
            if (this._shadowedControls == null)
            {
                this._shadowedControls = new List<Control>();
            }
            // Adding an existing control or removing a missing one is a no-op, so the list holds
            // no duplicates.
            if (draw && !this._shadowedControls.Contains(control))
            {
                this._shadowedControls.Add(control);
            }
            else if (!draw && this._shadowedControls.Contains(control))
            {
                this._shadowedControls.Remove(control);
            }
            // Repaints at once only in the designer. At run time the change shows at the next
            // repaint.
            if (this.DesignMode) { this.Refresh(); }
        }
        /// <summary>
        /// Depth-first search: checks direct children first, then recurses into each child. A
        /// control without children yields false.
        /// </summary>
        private static bool IsChild(Control parent, Control child)
        {
            if (parent.Controls.Count > 0)
            {
                if (parent.Controls.Contains(child))
                {
                    return true;
                }
                foreach (Control childControl in parent.Controls)
                {
                    if (IsChild(childControl, child))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
