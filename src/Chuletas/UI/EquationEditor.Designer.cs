namespace Chuletas.UI
{
    partial class EquationEditor
    {
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup panelEditor;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bItalic;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bBold;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown fontSize;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton fontColor;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems menuExamplesItems;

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
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquationEditor));
            this.menuExamplesItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.panelEditor = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.bItalic = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.bBold = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.fontSize = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.fontColor = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            kryptonContextMenuHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            ComponentFactory.Krypton.Toolkit.KryptonButton bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonButton bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelFontSize = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonDropButton bEquationExamples = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenu menuExamples = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            ((System.ComponentModel.ISupportInitialize)(this.panelEditor)).BeginInit();
            this.panelEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonContextMenuHeading
            // 
            resources.ApplyResources(kryptonContextMenuHeading, "kryptonContextMenuHeading");
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bAccept
            // 
            resources.ApplyResources(bAccept, "bAccept");
            bAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            bAccept.Name = "bAccept";
            bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // labelFontSize
            // 
            resources.ApplyResources(labelFontSize, "labelFontSize");
            labelFontSize.Name = "labelFontSize";
            labelFontSize.Values.Text = resources.GetString("labelFontSize.Values.Text");
            // 
            // bEquationExamples
            // 
            resources.ApplyResources(bEquationExamples, "bEquationExamples");
            bEquationExamples.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            bEquationExamples.KryptonContextMenu = menuExamples;
            bEquationExamples.Name = "bEquationExamples";
            bEquationExamples.Splitter = false;
            bEquationExamples.Values.Text = resources.GetString("bEquationExamples.Values.Text");
            // 
            // menuExamples
            // 
            menuExamples.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            kryptonContextMenuHeading,
            this.menuExamplesItems});
            // 
            // panelEditor
            // 
            resources.ApplyResources(this.panelEditor, "panelEditor");
            this.panelEditor.Name = "panelEditor";
            // 
            // bItalic
            // 
            resources.ApplyResources(this.bItalic, "bItalic");
            this.bItalic.Name = "bItalic";
            this.bItalic.Values.Image = global::Chuletas.Properties.Resources.text_italic;
            this.bItalic.Values.Text = resources.GetString("bItalic.Values.Text");
            this.bItalic.Click += new System.EventHandler(this.ItalicSelection);
            // 
            // bBold
            // 
            resources.ApplyResources(this.bBold, "bBold");
            this.bBold.Name = "bBold";
            this.bBold.Values.Image = global::Chuletas.Properties.Resources.text_bold;
            this.bBold.Values.Text = resources.GetString("bBold.Values.Text");
            this.bBold.Click += new System.EventHandler(this.BoldSelection);
            // 
            // fontSize
            // 
            resources.ApplyResources(this.fontSize, "fontSize");
            this.fontSize.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.fontSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fontSize.Name = "fontSize";
            this.fontSize.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.fontSize.ValueChanged += new System.EventHandler(this.FontSizeChanged);
            // 
            // fontColor
            // 
            resources.ApplyResources(this.fontColor, "fontColor");
            this.fontColor.Name = "fontColor";
            this.fontColor.SelectedColor = System.Drawing.Color.Black;
            this.fontColor.Splitter = false;
            this.fontColor.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorChanged);
            // 
            // EquationEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(bEquationExamples);
            this.Controls.Add(this.bItalic);
            this.Controls.Add(this.bBold);
            this.Controls.Add(this.fontSize);
            this.Controls.Add(this.fontColor);
            this.Controls.Add(labelFontSize);
            this.Controls.Add(bCancel);
            this.Controls.Add(bAccept);
            this.Controls.Add(this.panelEditor);
            this.Name = "EquationEditor";
            ((System.ComponentModel.ISupportInitialize)(this.panelEditor)).EndInit();
            this.panelEditor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
