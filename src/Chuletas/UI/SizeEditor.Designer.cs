namespace Chuletas.UI
{
	partial class SizeEditor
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SizeEditor));
			this.bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.widthValue = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.heightValue = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.lockAspect = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.unitType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.autoSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			((System.ComponentModel.ISupportInitialize)(this.unitType)).BeginInit();
			this.SuspendLayout();
			// 
			// kryptonLabel1
			// 
			resources.ApplyResources(kryptonLabel1, "kryptonLabel1");
			kryptonLabel1.Name = "kryptonLabel1";
			kryptonLabel1.Values.ExtraText = resources.GetString("kryptonLabel1.Values.ExtraText");
			kryptonLabel1.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonLabel1.Values.ImageTransparentColor")));
			kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
			// 
			// kryptonLabel2
			// 
			resources.ApplyResources(kryptonLabel2, "kryptonLabel2");
			kryptonLabel2.Name = "kryptonLabel2";
			kryptonLabel2.Values.ExtraText = resources.GetString("kryptonLabel2.Values.ExtraText");
			kryptonLabel2.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonLabel2.Values.ImageTransparentColor")));
			kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
			// 
			// kryptonLabel3
			// 
			resources.ApplyResources(kryptonLabel3, "kryptonLabel3");
			kryptonLabel3.Name = "kryptonLabel3";
			kryptonLabel3.Values.ExtraText = resources.GetString("kryptonLabel3.Values.ExtraText");
			kryptonLabel3.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonLabel3.Values.ImageTransparentColor")));
			kryptonLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.bCancel, "bCancel");
			this.bCancel.Name = "bCancel";
			this.bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
			this.bCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor")));
			this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bAccept
			// 
			this.bAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.bAccept, "bAccept");
			this.bAccept.Name = "bAccept";
			this.bAccept.Values.ExtraText = resources.GetString("bAccept.Values.ExtraText");
			this.bAccept.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bAccept.Values.ImageTransparentColor")));
			this.bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
			this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
			// 
			// widthValue
			// 
			resources.ApplyResources(this.widthValue, "widthValue");
			this.widthValue.DecimalPlaces = 1;
			this.widthValue.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.widthValue.Name = "widthValue";
			this.widthValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.widthValue.ValueChanged += new System.EventHandler(this.widthChanged);
			// 
			// heightValue
			// 
			resources.ApplyResources(this.heightValue, "heightValue");
			this.heightValue.DecimalPlaces = 1;
			this.heightValue.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.heightValue.Name = "heightValue";
			this.heightValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.heightValue.ValueChanged += new System.EventHandler(this.heightChanged);
			// 
			// lockAspect
			// 
			resources.ApplyResources(this.lockAspect, "lockAspect");
			this.lockAspect.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.lockAspect.Name = "lockAspect";
			this.lockAspect.Values.ExtraText = resources.GetString("lockAspect.Values.ExtraText");
			this.lockAspect.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("lockAspect.Values.ImageTransparentColor")));
			this.lockAspect.Values.Text = resources.GetString("lockAspect.Values.Text");
			this.lockAspect.CheckedChanged += new System.EventHandler(this.lockAspect_CheckedChanged);
			// 
			// unitType
			// 
			resources.ApplyResources(this.unitType, "unitType");
			this.unitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unitType.DropDownWidth = 125;
			this.unitType.Name = "unitType";
			// 
			// autoSizeLabel
			// 
			resources.ApplyResources(this.autoSizeLabel, "autoSizeLabel");
			this.autoSizeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
			this.autoSizeLabel.Name = "autoSizeLabel";
			// 
			// SizeEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.Controls.Add(this.autoSizeLabel);
			this.Controls.Add(this.unitType);
			this.Controls.Add(kryptonLabel3);
			this.Controls.Add(this.lockAspect);
			this.Controls.Add(this.heightValue);
			this.Controls.Add(kryptonLabel2);
			this.Controls.Add(this.widthValue);
			this.Controls.Add(kryptonLabel1);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bAccept);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "SizeEditor";
			this.TitleImage = global::Chuletas.Properties.Resources.element_size;
			this.UseGlass = true;
			((System.ComponentModel.ISupportInitialize)(this.unitType)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bAccept;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown widthValue;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown heightValue;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox lockAspect;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox unitType;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel autoSizeLabel;
    }
}
