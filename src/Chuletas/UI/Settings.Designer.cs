using MultiLang;
namespace Chuletas.UI
{
    internal partial class Settings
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
            ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            ComponentFactory.Krypton.Toolkit.KryptonButton bAccept;
            this.cAutoUpload = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cAnalyzeText = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cLanguage = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cCourse = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.loginData = new Chuletas.UI.LoginData();
            bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonButton bResetSettings = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelGeneral = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelUserSettings = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelLanguage = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelCourse = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelDefaultSettings = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCourse)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
            bCancel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor")));
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bAccept
            // 
            resources.ApplyResources(bAccept, "bAccept");
            bAccept.Name = "bAccept";
            bAccept.Values.ExtraText = resources.GetString("bAccept.Values.ExtraText");
            bAccept.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bAccept.Values.ImageTransparentColor")));
            bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // cAutoUpload
            // 
            resources.ApplyResources(this.cAutoUpload, "cAutoUpload");
            this.cAutoUpload.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.cAutoUpload.Name = "cAutoUpload";
            this.cAutoUpload.Values.ExtraText = resources.GetString("cAutoUpload.Values.ExtraText");
            this.cAutoUpload.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cAutoUpload.Values.ImageTransparentColor")));
            this.cAutoUpload.Values.Text = resources.GetString("cAutoUpload.Values.Text");
            this.cAutoUpload.CheckedChanged += new System.EventHandler(this.cAutoUpload_CheckedChanged);
            // 
            // cAnalyzeText
            // 
            resources.ApplyResources(this.cAnalyzeText, "cAnalyzeText");
            this.cAnalyzeText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.cAnalyzeText.Name = "cAnalyzeText";
            this.cAnalyzeText.Values.ExtraText = resources.GetString("cAnalyzeText.Values.ExtraText");
            this.cAnalyzeText.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cAnalyzeText.Values.ImageTransparentColor")));
            this.cAnalyzeText.Values.Text = resources.GetString("cAnalyzeText.Values.Text");
            // 
            // bResetSettings
            // 
            resources.ApplyResources(bResetSettings, "bResetSettings");
            bResetSettings.Name = "bResetSettings";
            bResetSettings.Values.ExtraText = resources.GetString("bResetSettings.Values.ExtraText");
            bResetSettings.Values.Image = global::Chuletas.Properties.Resources.settings_reset;
            bResetSettings.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bResetSettings.Values.ImageTransparentColor")));
            bResetSettings.Values.Text = resources.GetString("bResetSettings.Values.Text");
            bResetSettings.Click += new System.EventHandler(this.bResetSettings_Click);
            // 
            // labelGeneral
            // 
            resources.ApplyResources(labelGeneral, "labelGeneral");
            labelGeneral.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            labelGeneral.Name = "labelGeneral";
            labelGeneral.Values.ExtraText = resources.GetString("labelGeneral.Values.ExtraText");
            labelGeneral.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelGeneral.Values.ImageTransparentColor")));
            labelGeneral.Values.Text = resources.GetString("labelGeneral.Values.Text");
            // 
            // labelUserSettings
            // 
            resources.ApplyResources(labelUserSettings, "labelUserSettings");
            labelUserSettings.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            labelUserSettings.Name = "labelUserSettings";
            labelUserSettings.Values.ExtraText = resources.GetString("labelUserSettings.Values.ExtraText");
            labelUserSettings.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelUserSettings.Values.ImageTransparentColor")));
            labelUserSettings.Values.Text = resources.GetString("labelUserSettings.Values.Text");
            // 
            // cLanguage
            // 
            resources.ApplyResources(this.cLanguage, "cLanguage");
            this.cLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cLanguage.DropDownWidth = 121;
            this.cLanguage.Name = "cLanguage";
            // 
            // labelLanguage
            // 
            resources.ApplyResources(labelLanguage, "labelLanguage");
            labelLanguage.Name = "labelLanguage";
            labelLanguage.Values.ExtraText = resources.GetString("labelLanguage.Values.ExtraText");
            labelLanguage.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelLanguage.Values.ImageTransparentColor")));
            labelLanguage.Values.Text = resources.GetString("labelLanguage.Values.Text");
            // 
            // cCourse
            // 
            resources.ApplyResources(this.cCourse, "cCourse");
            this.cCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cCourse.DropDownWidth = 121;
            this.cCourse.Name = "cCourse";
            // 
            // labelCourse
            // 
            resources.ApplyResources(labelCourse, "labelCourse");
            labelCourse.Name = "labelCourse";
            labelCourse.Values.ExtraText = resources.GetString("labelCourse.Values.ExtraText");
            labelCourse.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelCourse.Values.ImageTransparentColor")));
            labelCourse.Values.Text = resources.GetString("labelCourse.Values.Text");
            // 
            // labelDefaultSettings
            // 
            resources.ApplyResources(labelDefaultSettings, "labelDefaultSettings");
            labelDefaultSettings.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            labelDefaultSettings.Name = "labelDefaultSettings";
            labelDefaultSettings.Values.ExtraText = resources.GetString("labelDefaultSettings.Values.ExtraText");
            labelDefaultSettings.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("labelDefaultSettings.Values.ImageTransparentColor")));
            labelDefaultSettings.Values.Text = resources.GetString("labelDefaultSettings.Values.Text");
            // 
            // loginData
            // 
            resources.ApplyResources(this.loginData, "loginData");
            this.loginData.BackColor = System.Drawing.Color.Transparent;
            this.loginData.Name = "loginData";
            // 
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = bCancel;
            this.Controls.Add(this.loginData);
            this.Controls.Add(bResetSettings);
            this.Controls.Add(this.cAutoUpload);
            this.Controls.Add(this.cAnalyzeText);
            this.Controls.Add(labelGeneral);
            this.Controls.Add(labelUserSettings);
            this.Controls.Add(labelLanguage);
            this.Controls.Add(labelCourse);
            this.Controls.Add(this.cLanguage);
            this.Controls.Add(this.cCourse);
            this.Controls.Add(labelDefaultSettings);
            this.Controls.Add(bAccept);
            this.Controls.Add(bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Settings";
            this.TitleImage = global::Chuletas.Properties.Resources.tools_settings;
            this.UseGlass = true;
            ((System.ComponentModel.ISupportInitialize)(this.cLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCourse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cAutoUpload;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cAnalyzeText;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cLanguage;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cCourse;
    }
}
