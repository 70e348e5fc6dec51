/*
 * Draws a grid of MaxSize cells and lets the user pick a number of columns and rows by pointing
 * and clicking. Mouse moves store the pointer position and repaint, and leaving the control clears
 * it. OnPaint draws the cells and also computes _hoverSize from the stored position. OnClick
 * copies that hover size into SelectedSize and raises SelectedSizeChanged, so a click uses
 * whatever hover size the most recent paint worked out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Chuletas.UI
{
    class TableSize : Control
    {
        public TableSize()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            _mouseLocation = null;
            _maxSize = new Size(10, 10);
            // -1 by -1 matches no cell, so until the pointer or a caller sets a size, no cell gets
            // the hover or selection pen.
            _hoverSize = _selectedSize = new Size(-1, -1);
        }

        public Size MaxSize
        {
            get { return _maxSize; }
            set
            {
                _maxSize = value;
                Refresh();
            }
        }

        public Size SelectedSize
        {
            get { return _selectedSize; }
            set
            {
                _selectedSize = value;
                Refresh();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _mouseLocation = e.Location;
            Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseLocation = null;
            Refresh();
        }

        /// <summary>
        /// Written only inside OnPaint, as the count of columns and rows from the grid origin up to
        /// the pointer.
        /// </summary>
        private Size _hoverSize;
        private Size _maxSize;
        private Point? _mouseLocation;
        private Size _selectedSize;

        public event EventHandler SelectedSizeChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            SelectedSize = _hoverSize;
            if (SelectedSizeChanged != null)
                SelectedSizeChanged(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var pen = new Pen(Color.Black, 1.5f))
            using (var hPen = new Pen(Color.FromArgb(239, 72, 16), 1.5f))
            using (var sPen = new Pen(Color.FromArgb(242, 148, 54), 1.5f))
            {
                var size = ClientSize;
                // sw and sh are the pitch of one cell, and spacing is a tenth of the smaller
                // pitch, trimmed from both sides of every cell. With a 100x100 client area and a
                // 10x10 MaxSize, the pitch is 10, spacing is 1 and each cell is 8x8, drawn at x =
                // 10i + 1.
                float sw = size.Width / (float)_maxSize.Width, sh = size.Height / (float)_maxSize.Height;
                var spacing = Math.Min(sw / 10F, sh / 10F);
                var w = (int)Math.Round(sw - (spacing * 2));
                var h = (int)Math.Round(sh - (spacing * 2));
                for (int i = 0; i < _maxSize.Width; i++)
                {
                    for (int j = 0; j < _maxSize.Height; j++)
                    {
                        int x = (int)Math.Round((sw * i) + spacing);
                        int y = (int)Math.Round((sh * j) + spacing);

                        Pen p;
                        // A cell is hovered when its top-left corner is at or above-left of the
                        // pointer. The loops run upward, so the last match leaves the largest i
                        // and j: with the 10-pixel pitch, a pointer at (25,35) matches i 0..2 and
                        // j 0..3, giving 3 by 4. The hover colour takes precedence over the
                        // selection colour.
                        if (_mouseLocation != null && x <= _mouseLocation.Value.X && y <= _mouseLocation.Value.Y)
                        {
                            p = hPen;
                            _hoverSize.Width = i + 1;
                            _hoverSize.Height = j + 1;
                        }
                        else if (i < SelectedSize.Width && j < SelectedSize.Height)
                            p = sPen;
                        else
                            p = pen;

                        e.Graphics.DrawRectangle(p, x, y, w, h);
                    }
                }
            }
        }
    }
}
