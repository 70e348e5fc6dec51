using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace Chuletas.UI
{
    /// <summary>
    /// Represents a control that is dockable in a KryptonPage
    /// </summary>
    internal class DockControl : UserControl
    {
        protected readonly DocumentWorkspace _workspace;
        protected readonly KryptonPanel backPanel;
        #region Public properties and methods
        /// <summary>
        /// backPanel fills the control with the palette's client background; subclasses place their
        /// content inside it.
        /// </summary>
        public DockControl()
        {
            backPanel = new KryptonPanel() { PanelBackStyle = PaletteBackStyle.PanelClient, Dock = DockStyle.Fill };
            Controls.Add(backPanel);
            ParentChanged += OnParentChanged;
        }

        /// <summary>
        /// Chaining to this() creates backPanel and the parent hook before _workspace is set.
        /// </summary>
        public DockControl(DocumentWorkspace workspace):this()
        {
            _workspace = workspace;
        }

        /// <summary>
        /// The Icon to display when the control is docked inside a KryptonPage
        /// </summary>
        public Image DockIcon { get; set; }

        /// <summary>
        /// The Title to display when the control is docked inside a KryptonPage
        /// </summary>
        [Localizable(true)]
        public string DockTitle { get; set; }
        #endregion


        /// <summary>
        /// Title and icon are copied only when the control is placed in a KryptonPage, so DockTitle
        /// and DockIcon must be set before that.
        /// </summary>
        void OnParentChanged(object sender, EventArgs e)
        {
            if (Parent is KryptonPage)
            {
                KryptonPage page = (KryptonPage)Parent;
                page.Text = DockTitle;
                page.TextTitle = DockTitle;
                page.ImageSmall = DockIcon == null ? null : GetThumbnail(DockIcon, 16, 16);
            }
        }
        /// <summary>
        /// Scales src to width x height, for example 16x16; the caller owns the new bitmap.
        /// </summary>
        private static Image GetThumbnail(Image src, int width, int height)
        {
            var thumbBitmap = new Bitmap(width, height);
            using (var thumbGraph = Graphics.FromImage(thumbBitmap))
            {
                thumbGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                thumbGraph.DrawImage(src, 0, 0, width, height);
            }

            return thumbBitmap;
        }
    }
}
