namespace Chuletas.UI
{
    partial class TemplateEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditor));
            this.templateImage = new System.Windows.Forms.PictureBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.templateName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.bOpenImage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.labelInfo = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.bSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.kryptonGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.imageLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup)).BeginInit();
            this.kryptonGroup.Panel.SuspendLayout();
            this.kryptonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateImage)).BeginInit();
            this.SuspendLayout();
            // 
            // templateImage
            // 
            resources.ApplyResources(this.templateImage, "templateImage");
            this.templateImage.Name = "templateImage";
            this.templateImage.TabStop = false;
            this.templateImage.Paint += new System.Windows.Forms.PaintEventHandler(this.templateImage_Paint);
            this.templateImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateImage_MouseDown);
            this.templateImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateImage_MouseMove);
            this.templateImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateImage_MouseUp);
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "nameLabel");
            this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.kryptonLabel1.Name = "nameLabel";
            this.kryptonLabel1.Values.ExtraText = resources.GetString("nameLabel.Values.ExtraText");
            this.kryptonLabel1.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("nameLabel.Values.ImageTransparentColor")));
            this.kryptonLabel1.Values.Text = resources.GetString("nameLabel.Values.Text");
            // 
            // imageLabel
            // 
            resources.ApplyResources(this.imageLabel, "imageLabel");
            this.imageLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.imageLabel.Name = "imageLabel";
            this.imageLabel.Values.ExtraText = resources.GetString("imageLabel.Values.ExtraText");
            this.imageLabel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("imageLabel.Values.ImageTransparentColor")));
            this.imageLabel.Values.Text = resources.GetString("imageLabel.Values.Text");
            // 
            // templateName
            // 
            resources.ApplyResources(this.templateName, "templateName");
            this.templateName.Name = "templateName";
            // 
            // bOpenImage
            // 
            resources.ApplyResources(this.bOpenImage, "bOpenImage");
            this.bOpenImage.Name = "bOpenImage";
            this.bOpenImage.Values.ExtraText = resources.GetString("bOpenImage.Values.ExtraText");
            this.bOpenImage.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bOpenImage.Values.ImageTransparentColor")));
            this.bOpenImage.Values.Text = resources.GetString("bOpenImage.Values.Text");
            this.bOpenImage.Click += new System.EventHandler(this.bOpenImage_Click);
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelInfo.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.labelInfo.Name = "labelInfo";
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
            this.bCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor")));
            this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Name = "bSave";
            this.bSave.Values.ExtraText = resources.GetString("bSave.Values.ExtraText");
            this.bSave.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bSave.Values.ImageTransparentColor")));
            this.bSave.Values.Text = resources.GetString("bSave.Values.Text");
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // kryptonGroup
            // 
            resources.ApplyResources(this.kryptonGroup, "kryptonGroup");
            this.kryptonGroup.Name = "kryptonGroup";
            // 
            // kryptonGroup.Panel
            // 
            resources.ApplyResources(this.kryptonGroup.Panel, "kryptonGroup.Panel");
            this.kryptonGroup.Panel.Controls.Add(this.templateImage);
            // 
            // TemplateEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonGroup);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.templateName);
            this.Controls.Add(this.bOpenImage);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.imageLabel);
            this.Name = "TemplateEditor";
            this.TitleImage = Chuletas.Properties.Resources.doc_template;
            this.UseGlass = true;
            this.kryptonGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup)).EndInit();
            this.kryptonGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.templateImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox templateImage;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox templateName;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bOpenImage;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel labelInfo;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel imageLabel;
    }
}
