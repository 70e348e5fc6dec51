namespace Chuletas.UI
{
    partial class FontSelector
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label exampleLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox fontList;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox sizeList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentFactory.Krypton.Toolkit.KryptonButton bAccept;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontSelector));
            this.exampleLabel = new System.Windows.Forms.Label();
            this.fontList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.sizeList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelFont = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonButton bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.SuspendLayout();
            // 
            // bAccept
            // 
            resources.ApplyResources(bAccept, "bAccept");
            bAccept.Name = "bAccept";
            bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // labelFont
            // 
            resources.ApplyResources(labelFont, "labelFont");
            labelFont.Name = "labelFont";
            labelFont.Values.Text = resources.GetString("labelFont.Values.Text");
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(kryptonLabel1, "kryptonLabel1");
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // labelSize
            // 
            resources.ApplyResources(labelSize, "labelSize");
            labelSize.Name = "labelSize";
            labelSize.Values.Text = resources.GetString("labelSize.Values.Text");
            // 
            // exampleLabel
            // 
            resources.ApplyResources(this.exampleLabel, "exampleLabel");
            this.exampleLabel.BackColor = System.Drawing.Color.Transparent;
            this.exampleLabel.Name = "exampleLabel";
            // 
            // fontList
            // 
            resources.ApplyResources(this.fontList, "fontList");
            this.fontList.Name = "fontList";
            this.fontList.SelectedIndexChanged += new System.EventHandler(this.UpdatePreview);
            // 
            // sizeList
            // 
            resources.ApplyResources(this.sizeList, "sizeList");
            this.sizeList.Name = "sizeList";
            this.sizeList.SelectedIndexChanged += new System.EventHandler(this.UpdatePreview);
            // 
            // FontSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = bCancel;
            this.Controls.Add(bAccept);
            this.Controls.Add(labelFont);
            this.Controls.Add(bCancel);
            this.Controls.Add(kryptonLabel1);
            this.Controls.Add(this.exampleLabel);
            this.Controls.Add(this.fontList);
            this.Controls.Add(this.sizeList);
            this.Controls.Add(labelSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FontSelector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
