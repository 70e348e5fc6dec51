/*
 * Shows a delayed tooltip for the gallery image under the mouse, using that image's key in the
 * image list as the text. Each tracking event records the index and enables a timer. When the
 * timer fires, the tooltip is placed below the cursor if the gallery's drop-down menu is open, or
 * just below the ribbon otherwise. Closing the drop-down, or the mouse leaving the gallery, stops
 * the timer and disposes the tooltip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    [DesignerCategory("code")]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [DefaultProperty("Visible")]
    [ToolboxBitmap(typeof(KryptonRibbonGroupGallery), "ToolboxBitmaps.KryptonGallery.bmp")]
    public class KryptonRibbonGroupTooltipGallery : KryptonRibbonGroupGallery
    {
        /// <summary>
        /// Index of the last tracked image. ShowTooltip reads it when the timer fires, so the
        /// tooltip reflects the most recent hover.
        /// </summary>
        private int _currentIndex;
        private Timer _timer;
        private ToolTip _toolTip;

        public KryptonRibbonGroupTooltipGallery()
        {
            Gallery.MouseLeave += OnMouseLeave;
            TooltipTimerDelay = 500;
            DropDownVisible = false;
        }

        public int TooltipTimerDelay { get; set; }

        public bool DropDownVisible { get; set; }

        protected override void OnTrackingImage(ImageSelectEventArgs e)
        {
            base.OnTrackingImage(e);
            _currentIndex = e.ImageIndex;
            // An out-of-range index, such as a negative one, does not stop a timer that is already
            // running; ShowTooltip then returns early for a negative index.
            if (_currentIndex >= 0 && _currentIndex < ImageList.Images.Count)
            {
                if (_timer == null)
                {
                    _timer = new Timer { Interval = TooltipTimerDelay };
                    _timer.Tick += ShowTooltip;
                }
                // Interval is reapplied on every hover, so a changed TooltipTimerDelay takes
                // effect for the next tooltip.
                _timer.Interval = TooltipTimerDelay;
                _timer.Enabled = true;
            }
        }

        private void ShowTooltip(object sender, System.EventArgs eventArgs)
        {
            // Each tick disables the timer, so it fires once per hover and is re-enabled only by
            // new tracking.
            _timer.Enabled = false;
            if (_currentIndex < 0)
                return;

            string tooltip = ImageList.Images.Keys[_currentIndex];

            Point p;
            
			// In the drop-down, the point is 5 pixels below the cursor's height. For example, a
			// cursor at (400, 120) with a height of 32 gives the point (400, 157).
			if (DropDownVisible)
                p = new Point(Cursor.Position.X, Cursor.Position.Y + Cursor.Current.Size.Height + 5);
            else
            {
				// The ribbon's bounds are taken in screen coordinates, so the tooltip sits 5
				// pixels below the ribbon's bottom edge, at the cursor's X.
				var screenRect = Ribbon.RectangleToScreen(Ribbon.ClientRectangle);
				
                p = new Point(Cursor.Position.X, screenRect.Bottom + 5);
            }
            
			if (_toolTip == null)
                _toolTip = new ToolTip();
            
			// p is in screen coordinates and Show takes them relative to the ribbon.
			_toolTip.Show(tooltip, Ribbon, Ribbon.PointToClient(p));
        }

        protected override void OnGalleryDropMenu(GalleryDropMenuEventArgs e)
        {
            base.OnGalleryDropMenu(e);
            DropDownVisible = true;
            e.KryptonContextMenu.Closed += DropDownClosed;
        }

        private void DropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            DropDownVisible = false;
            HideTooltip();
        }

        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            HideTooltip();
        }

        private void HideTooltip()
        {
			// Inhabilitamos el temporizador.
            if (_timer != null)
                _timer.Enabled = false;
            
			// Cerramos el tooltip.
            if (_toolTip != null)
            {
                // Disposing the tooltip hides it; ShowTooltip creates a new one on the next tick.
                _toolTip.Dispose();
                _toolTip = null;
            }
        }
    }
}
