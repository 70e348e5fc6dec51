/*
 * Overlays a parent control with a themed panel showing a title, an optional image with a
 * reflection, and a marquee progress bar that also shows in the taskbar. ShowAnimation or the
 * constructor plus Show adds it on top of the parent's controls. Remove hides the taskbar
 * progress, detaches the control and disposes it. When no image is given, the picture control is
 * disposed and the label and bar take over its space.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Toolkit
{
    internal class KryptonLoadingAnimation : UserControl
    {
        #region Variables

        private System.ComponentModel.IContainer components;

        private Windows7ProgressBar loadProgress;
        private System.Windows.Forms.ReflectionPicture reflectionPicture;
        private KryptonLabel labelTitle;
        private KryptonPanel backPanel;
        #endregion

        #region Constructors

        public KryptonLoadingAnimation(string text, Image image = null)
        {
            InitializeComponent();

            labelTitle.Text = text;
            if (image != null)
            {
                reflectionPicture.Image = image;
            }
            else
            {
                // The label and bar move left by the picture's width, and the bar widens by the
                // same amount. A 48-pixel picture shifts both 48 pixels left and makes the bar 48
                // pixels wider.
                labelTitle.Left -= reflectionPicture.Width;
                loadProgress.Left -= reflectionPicture.Width;
                loadProgress.Width += reflectionPicture.Width;
                reflectionPicture.Dispose();
            }
        }
        
        #endregion

        public PaletteBackStyle BackStyle {
            get { return this.backPanel.PanelBackStyle; }
            set { this.backPanel.PanelBackStyle = value;  }
        }
        #region Functions

        public void Show(Control parent)
        {
            // Fill makes the overlay cover the whole parent client area.
            this.Dock = DockStyle.Fill;


            parent.Controls.Add(this);
            this.BringToFront();
        }

        public void Show(Control parent, Rectangle position)
        {

            this.Location = position.Location;
            this.Size = position.Size;
            // Anchored on all four sides so the overlay stretches with the parent after placement.
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

            parent.Controls.Add(this);
            this.BringToFront();
        }


        public void Remove()
        {
            // Taskbar progress is switched off first, and only while the bar is not yet disposed.
            if (!loadProgress.IsDisposed)
                loadProgress.ShowInTaskbar = false;
            if (this.Parent != null)
                this.Parent.Controls.Remove(this);
            if (!this.IsDisposed)
                base.Dispose();
        }

        /// <summary>
        /// Creates the overlay and shows it filling the parent. The caller keeps the result to call
        /// Remove later.
        /// </summary>
        public static KryptonLoadingAnimation ShowAnimation(Control parent, string text, Image image = null)
        {
            KryptonLoadingAnimation animation = new KryptonLoadingAnimation(text, image);
            animation.Show(parent);
            return animation;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it has been assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout, sizes and texts come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KryptonLoadingAnimation));
            this.backPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.loadProgress = new ComponentFactory.Krypton.Toolkit.Windows7ProgressBar();
            this.reflectionPicture = new System.Windows.Forms.ReflectionPicture();
            this.labelTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).BeginInit();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            resources.ApplyResources(this.backPanel, "backPanel");
            this.backPanel.Controls.Add(this.loadProgress);
            this.backPanel.Controls.Add(this.reflectionPicture);
            this.backPanel.Controls.Add(this.labelTitle);
            this.backPanel.Name = "backPanel";
            this.backPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.HeaderSecondary;
            // 
            // loadProgress
            // 
            resources.ApplyResources(this.loadProgress, "loadProgress");
            this.loadProgress.ContainerControl = this;
            this.loadProgress.Name = "loadProgress";
            this.loadProgress.ShowInTaskbar = true;
            this.loadProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // reflectionPicture
            // 
            resources.ApplyResources(this.reflectionPicture, "reflectionPicture");
            this.reflectionPicture.BackColor = System.Drawing.Color.Transparent;
            this.reflectionPicture.Name = "reflectionPicture";
            this.reflectionPicture.Opacity = ((byte)(120));
            this.reflectionPicture.ReflectionDistance = 0;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitlePanel;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Values.Text = resources.GetString("labelTitle.Values.Text");
            // 
            // KryptonLoadingAnimation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backPanel);
            this.Name = "KryptonLoadingAnimation";
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
