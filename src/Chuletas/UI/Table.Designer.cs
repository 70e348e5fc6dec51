namespace Chuletas.UI
{
    partial class Table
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table));
            this.bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.labelSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labelFormat = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cCreateHeader = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.bBorderColor = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.tableSize = new Chuletas.UI.TableSize();
            this.labelTableSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tableTitle = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
            this.bCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor")));
            this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bAccept
            // 
            resources.ApplyResources(this.bAccept, "bAccept");
            this.bAccept.Name = "bAccept";
            this.bAccept.Values.ExtraText = resources.GetString("bAccept.Values.ExtraText");
            this.bAccept.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bAccept.Values.ImageTransparentColor")));
            this.bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // labelSize
            // 
            resources.ApplyResources(this.labelSize, "labelSize");
            this.labelSize.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.labelSize.Name = "labelSize";
            this.labelSize.Values.ExtraText = resources.GetString("labelSize.Values.ExtraText");
            this.labelSize.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelSize.Values.ImageTransparentColor")));
            this.labelSize.Values.Text = resources.GetString("labelSize.Values.Text");
            // 
            // labelFormat
            // 
            resources.ApplyResources(this.labelFormat, "labelFormat");
            this.labelFormat.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Values.ExtraText = resources.GetString("labelFormat.Values.ExtraText");
            this.labelFormat.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelFormat.Values.ImageTransparentColor")));
            this.labelFormat.Values.Text = resources.GetString("labelFormat.Values.Text");
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.ExtraText = resources.GetString("kryptonLabel1.Values.ExtraText");
            this.kryptonLabel1.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonLabel1.Values.ImageTransparentColor")));
            this.kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // cCreateHeader
            // 
            resources.ApplyResources(this.cCreateHeader, "cCreateHeader");
            this.cCreateHeader.Checked = true;
            this.cCreateHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cCreateHeader.Name = "cCreateHeader";
            this.cCreateHeader.Values.ExtraText = resources.GetString("cCreateHeader.Values.ExtraText");
            this.cCreateHeader.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cCreateHeader.Values.ImageTransparentColor")));
            this.cCreateHeader.Values.Text = resources.GetString("cCreateHeader.Values.Text");
            // 
            // bBorderColor
            // 
            resources.ApplyResources(this.bBorderColor, "bBorderColor");
            this.bBorderColor.Name = "bBorderColor";
            this.bBorderColor.SelectedColor = System.Drawing.Color.Black;
            this.bBorderColor.Strings.MoreColors = resources.GetString("bBorderColor.Strings.MoreColors");
            this.bBorderColor.Strings.NoColor = resources.GetString("bBorderColor.Strings.NoColor");
            this.bBorderColor.Strings.RecentColors = resources.GetString("bBorderColor.Strings.RecentColors");
            this.bBorderColor.Strings.StandardColors = resources.GetString("bBorderColor.Strings.StandardColors");
            this.bBorderColor.Strings.ThemeColors = resources.GetString("bBorderColor.Strings.ThemeColors");
            this.bBorderColor.Values.ExtraText = resources.GetString("bBorderColor.Values.ExtraText");
            this.bBorderColor.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bBorderColor.Values.ImageTransparentColor")));
            this.bBorderColor.Values.Text = resources.GetString("bBorderColor.Values.Text");
            // 
            // tableSize
            // 
            resources.ApplyResources(this.tableSize, "tableSize");
            this.tableSize.BackColor = System.Drawing.Color.Transparent;
            this.tableSize.MaxSize = new System.Drawing.Size(10, 10);
            this.tableSize.Name = "tableSize";
            this.tableSize.SelectedSize = new System.Drawing.Size(-1, -1);
            this.tableSize.SelectedSizeChanged += new System.EventHandler(this.TableSizeChanged);
            // 
            // labelTableSize
            // 
            resources.ApplyResources(this.labelTableSize, "labelTableSize");
            this.labelTableSize.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.labelTableSize.Name = "labelTableSize";
            this.labelTableSize.Values.ExtraText = resources.GetString("labelTableSize.Values.ExtraText");
            this.labelTableSize.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelTableSize.Values.ImageTransparentColor")));
            this.labelTableSize.Values.Text = resources.GetString("labelTableSize.Values.Text");
            // 
            // tableTitle
            // 
            resources.ApplyResources(this.tableTitle, "tableTitle");
            this.tableTitle.Name = "tableTitle";
            // 
            // Table
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.tableTitle);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.labelTableSize);
            this.Controls.Add(this.tableSize);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.bBorderColor);
            this.Controls.Add(this.cCreateHeader);
            this.Controls.Add(this.bAccept);
            this.Controls.Add(this.bCancel);
            this.Name = "Table";
            this.TitleImage = Chuletas.Properties.Resources.insert_table;
            this.UseGlass = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bAccept;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelSize;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelFormat;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cCreateHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton bBorderColor;
        private Chuletas.UI.TableSize tableSize;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelTableSize;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tableTitle;
    }
}
