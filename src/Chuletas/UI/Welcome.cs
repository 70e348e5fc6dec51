/*
 * Shows the first-run settings window: courses, languages and layouts are loaded into three
 * drop-down lists, a layout and a language are preselected, and picking a layout rewrites its
 * description label through the SelectedIndexChanged handler. On accept, each non-empty choice is
 * copied into Properties.Settings.Default, the chosen language is applied to LanguageManager,
 * LoginData stores its credentials and the settings are saved once before the form closes. Closing
 * the window any other way applies the shown language only when no default language has been
 * stored yet.
 */
namespace Chuletas.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using Web;
    using MultiLang;
    using Properties;

    /// <summary>
    /// Ventana de bienvenida.
    /// </summary>
    internal class Welcome : BaseForm
    {
        /// <summary>
        /// Variable que alberga aquellos componentes definidos por el usuario o por el Diseñador (<see langword="null"/>
        /// en caso de que no se esté usando el Diseñador).
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Variable que almacena la lista de idiomas que pueden ser elegidos por el usuario (GUI).
        /// </summary>
        private KryptonComboBox cLanguage;

        /// <summary>
        /// Variable que almacena la lista de cursos que pueden ser elegidos por el usuario (GUI).
        /// </summary>
        private KryptonComboBox cCourse;

        /// <summary>
        /// Variable que almacena la lista de distribuciones de la interfaz que pueden ser elegidas por el usuario (GUI).
        /// </summary>
        private KryptonComboBox cLayout;

        /// <summary>
        /// Variable que almacena la etiqueta descriptiva del tipo de distribución elegido (GUI).
        /// </summary>
        private KryptonWrapLabel labelLayoutDescription;

        /// <summary>
        /// Variable principal del componente que permite que el usuario se registre o inicie sesión (GUI).
        /// </summary>
        private LoginData loginData;

        /// <summary>
        /// Variable que almacena la etiqueta enlace a la página guía de uso del programa.
        /// </summary>
        private KryptonUrlLinkLabel userGuide;

        /// <summary>
        ///  Inicializa una nueva instancia de la clase <see cref="Welcome"/>.
        /// </summary>
        public Welcome()
        {
            // The designer controls must exist before the lists, label and title below can be
            // filled.
            this.InitializeComponent();

            this.userGuide.Url = "http://cheatsheets.example/guia-de-uso/";
            this.Text = this.Title = string.Format(ml.ml_string(859, "¡Bienvenid@ a {0}!"), UIHelpers.AppName);

            // No course is preselected, so cCourse.SelectedItem can still be null when Accept is
            // pressed.
            cCourse.Items.AddRange(NameValueCollection<int, WebCourse>.Available);
            cLanguage.Items.AddRange(NameValueCollection<string, WebLanguage>.Available);
            cLayout.Items.AddRange(NameCollection<Layout>.Available);

            string language = Properties.Settings.Default.ProgramLanguage;
            // If this selection changes the index, UpdateLayoutDescription runs at once and the
            // description matches the preselected layout.
            UIHelpers.SelectComboBoxItem(cLayout, Chuletas.UI.Layout.GetByType(LayoutType.Chuletas6));
            // An empty or null ProgramLanguage falls back to the system culture's two-letter code,
            // so a Spanish system looks up "es".
            UIHelpers.SelectComboBoxItem(cLanguage, NameValueCollection<string, WebLanguage>.GetByValue(string.IsNullOrEmpty(language) ? CultureInfo.CurrentCulture.TwoLetterISOLanguageName : language));
        }

        /// <summary>
        /// Guarda las preferencias y entra en el programa.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e">Datos del suceso.</param>
        private void bAccept_Click(object sender, EventArgs e)
        {
            // Each setting is only overwritten when its list has a selection; otherwise its
            // previous stored value is kept.
            if (cCourse.SelectedItem != null)
            {
                Properties.Settings.Default.DefaultCourse = ((WebCourse)cCourse.SelectedItem).Value;
            }

            if (cLanguage.SelectedItem != null)
            {
                Properties.Settings.Default.DefaultLanguage = ((WebLanguage)cLanguage.SelectedItem).Value;
                // The stored value is looked up again among the language managers; when nothing
                // matches, the interface language stays as it is, although DefaultLanguage has
                // already been changed.
                var language = NameValueCollection<string, LanguageManager>.GetByValue(Properties.Settings.Default.DefaultLanguage);
                if (language != null)
                {
                    // The default has to be set before LoadDefault so that the newly chosen
                    // language is the one loaded.
                    LanguageManager.SetDefaultLanguage(language.Value);
                    LanguageManager.LoadDefault();
                }
            }

            if (cLayout.SelectedItem != null)
            {
                 // The layout is stored by the integer value of its LayoutType, not by its name.
                 Properties.Settings.Default.LastLayout = (int)((Layout)cLayout.SelectedItem).Type;
            }

            this.loginData.SaveCredentials();
            // Save runs once, after all the values above have been assigned and after the
            // credentials step.
            Properties.Settings.Default.Save();

            this.Close();
        }

        /// <summary>
        /// Actualiza la descripción del tipo de distribución.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e">Datos del suceso.</param>
        private void UpdateLayoutDescription(object sender, EventArgs e)
        {
            // The as cast turns an empty selection, or an item that is not a Layout, into null,
            // and the label is then left unchanged.
            var currentLayout = cLayout.SelectedItem as Layout;
            if (currentLayout == null)
            {
                return;
            }

            // With no default branch, any other layout type keeps the text that was already in the
            // label.
            switch (currentLayout.Type)
            {
                case LayoutType.Chuletas6:
                    labelLayoutDescription.Text = string.Format(ml.ml_string(854, "Interfaz por defecto de {0}. Usa esta opción si no sabes cual escoger."), UIHelpers.AppName);
                    break;
                case LayoutType.Chuletas5:
                     labelLayoutDescription.Text = ml.ml_string(817, "Interfaz empleada en la anterior versión, en la que todas las ventanas son flotantes.");
                    break;
                case LayoutType.Chuletator:
                    labelLayoutDescription.Text = ml.ml_string(816, "Interfaz similar al antiguo Chuletator: solamente el editor de texto, la previsualización de la chuleta y un botón para añadir texto de colores.");
                    break;
                case LayoutType.TextEditor:
                    labelLayoutDescription.Text = string.Format(ml.ml_string(855, "Utiliza este modo de trabajo si vas a usar {0} como un editor de texto normal. Oculta todos los botones relacionados con chuletas."), UIHelpers.AppName);
                    break;
            }
        }

        /// <summary>
        /// Al cerrar la ventana sin idioma guardado, establece como idioma por defecto el seleccionado.
        /// </summary>
        /// <param name="sender">Control que provocó el suceso.</param>
        /// <param name="e">Datos del suceso.</param>
        private void Welcome_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close in bAccept_Click also raises this event, but by then a selected language has
            // usually filled DefaultLanguage and this step is skipped. This path only changes
            // LanguageManager's default: it neither calls LoadDefault nor saves the settings.
            if (string.IsNullOrEmpty(Properties.Settings.Default.DefaultLanguage) && cLanguage.SelectedItem != null)
            {
                LanguageManager.SetDefaultLanguage(((WebLanguage)cLanguage.SelectedItem).Value);
            }
        }

        /// <summary>
        /// Libera los recursos que esté utilizando este componente.
        /// </summary>
        /// <param name="disposing">Indica si se ha de liberar tanto los recursos administrados como no administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer code never assigns components, so it can be null and is only disposed
            // when set.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ReflectionPicture reflectionPicture;
            KryptonWrapLabel windowDescriptionLabel;
            KryptonWrapLabel languageLabel;
            KryptonWrapLabel courseLabel;
            KryptonLabel helpLabel;
            KryptonLabel userInfoLabel;
            KryptonLabel layoutLabel;
            KryptonWrapLabel kryptonWrapLabel1;
            KryptonLabel kryptonLabel4;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Welcome));
            this.labelLayoutDescription = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cLanguage = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cCourse = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cLayout = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.loginData = new Chuletas.UI.LoginData();
            this.userGuide = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            reflectionPicture = new System.Windows.Forms.ReflectionPicture();
            windowDescriptionLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            languageLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            courseLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            helpLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            userInfoLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            layoutLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            KryptonButton bAccept = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.cLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCourse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // reflectionPicture
            // 
            resources.ApplyResources(reflectionPicture, "reflectionPicture");
            reflectionPicture.BackColor = System.Drawing.Color.Transparent;
            reflectionPicture.Image = global::Chuletas.Properties.Resources.program_logo;
            reflectionPicture.Name = "reflectionPicture";
            // 
            // windowDescriptionLabel
            // 
            resources.ApplyResources(windowDescriptionLabel, "windowDescriptionLabel");
            windowDescriptionLabel.AutoEllipsis = true;
            windowDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            windowDescriptionLabel.Name = "windowDescriptionLabel";
            // 
            // languageLabel
            // 
            resources.ApplyResources(languageLabel, "languageLabel");
            languageLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            languageLabel.Name = "languageLabel";
            // 
            // courseLabel
            // 
            resources.ApplyResources(courseLabel, "courseLabel");
            courseLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            courseLabel.Name = "courseLabel";
            // 
            // helpLabel
            // 
            resources.ApplyResources(helpLabel, "helpLabel");
            helpLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            helpLabel.Name = "helpLabel";
            helpLabel.Values.ExtraText = resources.GetString("helpLabel.Values.ExtraText");
            helpLabel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("helpLabel.Values.ImageTransparentColor")));
            helpLabel.Values.Text = resources.GetString("helpLabel.Values.Text");
            // 
            // userInfoLabel
            // 
            resources.ApplyResources(userInfoLabel, "userInfoLabel");
            userInfoLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            userInfoLabel.Name = "userInfoLabel";
            userInfoLabel.Values.ExtraText = resources.GetString("userInfoLabel.Values.ExtraText");
            userInfoLabel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("userInfoLabel.Values.ImageTransparentColor")));
            userInfoLabel.Values.Text = resources.GetString("userInfoLabel.Values.Text");
            // 
            // layoutLabel
            // 
            resources.ApplyResources(layoutLabel, "layoutLabel");
            layoutLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            layoutLabel.Name = "layoutLabel";
            layoutLabel.Values.ExtraText = resources.GetString("layoutLabel.Values.ExtraText");
            layoutLabel.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("layoutLabel.Values.ImageTransparentColor")));
            layoutLabel.Values.Text = resources.GetString("layoutLabel.Values.Text");
            // 
            // kryptonWrapLabel1
            // 
            resources.ApplyResources(kryptonWrapLabel1, "kryptonWrapLabel1");
            kryptonWrapLabel1.AutoEllipsis = true;
            kryptonWrapLabel1.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            // 
            // kryptonLabel4
            // 
            resources.ApplyResources(kryptonLabel4, "kryptonLabel4");
            kryptonLabel4.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.Values.ExtraText = resources.GetString("kryptonLabel4.Values.ExtraText");
            kryptonLabel4.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonLabel4.Values.ImageTransparentColor")));
            kryptonLabel4.Values.Text = resources.GetString("kryptonLabel4.Values.Text");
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
            // labelLayoutDescription
            // 
            resources.ApplyResources(this.labelLayoutDescription, "labelLayoutDescription");
            this.labelLayoutDescription.AutoEllipsis = true;
            this.labelLayoutDescription.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.labelLayoutDescription.Name = "labelLayoutDescription";
            // 
            // cLanguage
            // 
            resources.ApplyResources(this.cLanguage, "cLanguage");
            this.cLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cLanguage.DropDownWidth = 121;
            this.cLanguage.Name = "cLanguage";
            // 
            // cCourse
            // 
            resources.ApplyResources(this.cCourse, "cCourse");
            this.cCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cCourse.DropDownWidth = 121;
            this.cCourse.Name = "cCourse";
            // 
            // cLayout
            // 
            resources.ApplyResources(this.cLayout, "cLayout");
            this.cLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cLayout.DropDownWidth = 121;
            this.cLayout.Name = "cLayout";
            this.cLayout.SelectedIndexChanged += new System.EventHandler(this.UpdateLayoutDescription);
            // 
            // loginData
            // 
            resources.ApplyResources(this.loginData, "loginData");
            this.loginData.BackColor = System.Drawing.Color.Transparent;
            this.loginData.Name = "loginData";
            // 
            // userGuide
            // 
            resources.ApplyResources(this.userGuide, "userGuide");
            this.userGuide.Name = "userGuide";
            this.userGuide.ShowIcon = true;
            this.userGuide.Url = null;
            // 
            // Welcome
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loginData);
            this.Controls.Add(bAccept);
            this.Controls.Add(kryptonLabel4);
            this.Controls.Add(this.labelLayoutDescription);
            this.Controls.Add(this.cLayout);
            this.Controls.Add(kryptonWrapLabel1);
            this.Controls.Add(layoutLabel);
            this.Controls.Add(userInfoLabel);
            this.Controls.Add(helpLabel);
            this.Controls.Add(this.cLanguage);
            this.Controls.Add(languageLabel);
            this.Controls.Add(this.cCourse);
            this.Controls.Add(courseLabel);
            this.Controls.Add(windowDescriptionLabel);
            this.Controls.Add(reflectionPicture);
            this.Controls.Add(this.userGuide);
            this.GlassMargin = new System.Windows.Forms.Padding(130, 40, 0, 0);
            this.Name = "Welcome";
            this.ShowInTaskbar = true;
            this.UseGlass = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Welcome_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCourse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cLayout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
