/*
 * Shows the program's default settings in a dialog and writes the user's choices back to
 * Properties.Settings.Default when Accept is pressed. The constructor fills the course and
 * language lists, selects the stored values and sets the two checkboxes. Accept also asks
 * loginData to save credentials. Reset wipes every setting, clears the upload queue, closes all
 * open forms and restarts the application.
 */
using System;
using System.Windows.Forms;

using MultiLang;

namespace Chuletas.UI
{
    internal partial class Settings : BaseForm
    {
        /// <summary>
        /// Created and added to the form in InitializeComponent. Accept calls its SaveCredentials.
        /// </summary>
        private LoginData loginData;

        public Settings()
        {
            InitializeComponent();
            // The items are filled before the stored values are selected, so the selection can
            // find them.
            cCourse.Items.AddRange(Web.WebCourse.Available);
            cLanguage.Items.AddRange(Web.WebLanguage.Available);

            UIHelpers.SelectComboBoxItem(cCourse, Web.WebCourse.GetByValue(Properties.Settings.Default.DefaultCourse));
            UIHelpers.SelectComboBoxItem(cLanguage, Web.WebLanguage.GetByValue(Properties.Settings.Default.DefaultLanguage));

            cAnalyzeText.Checked = Properties.Settings.Default.UseDocumentAnalyzer;
            cAutoUpload.Checked = Properties.Settings.Default.UploadDocuments;
            // Setting Checked raises CheckedChanged only when the value changes, so this explicit
            // call makes sure cAnalyzeText's enabled state matches the loaded upload setting.
            cAutoUpload_CheckedChanged(this, EventArgs.Empty);
        }

        private void cAutoUpload_CheckedChanged(object sender, EventArgs e)
        {
            cAnalyzeText.Enabled = cAutoUpload.Checked;
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // With nothing selected, the course is stored as 0 and the language as null.
            Properties.Settings.Default.DefaultCourse   = ((cCourse.SelectedItem    != null) ? ((Web.WebCourse)cCourse.SelectedItem).Value : 0);
            Properties.Settings.Default.DefaultLanguage = ((cLanguage.SelectedItem  != null) ? ((Web.WebLanguage)cLanguage.SelectedItem).Value : null);
            
            loginData.SaveCredentials();
            Properties.Settings.Default.UploadDocuments         = cAutoUpload.Checked;
            Properties.Settings.Default.UseDocumentAnalyzer     = cAnalyzeText.Checked;
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bResetSettings_Click(object sender, EventArgs e)
        {
            if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(this, ml.ml_string(474, "¿Estas seguro de que quieres borrar toda la configuración del programa?\n"+"La aplicación se reiniciará, y al volver a iniciarse será como la primera vez que la ejecutaste."), ml.ml_string(473, "Confirmación"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Properties.Settings.Default.Reset();
                // The flag is set after Reset() so the reset does not wipe it, and Save() then
                // persists it.
                Properties.Settings.Default.ConfigReset = true;
                Properties.Settings.Default.Save();

                Web.UploadQueue.Clear();
                
                // Cerrar todas las ventanas abiertas antes de reiniciar la aplicacion
                try
                {
                    var openForms = Application.OpenForms;
                    // The loop runs backwards because closing a form removes it from OpenForms.
                    // The index check skips positions left past the end when one Close removes
                    // several forms.
                    for (Int32 i = openForms.Count - 1; i >= 0; --i)
                    {
                        if (i >= openForms.Count)
                            continue;
                        openForms[i].Close();
                        Application.DoEvents(); // -> This is allowing the form to repaint itself.
                    }
                    // If closing or restarting throws, the catch tries Restart once more and
                    // ignores a second failure.
                    Application.Restart();
                }
                catch
                {
                    // Restart the application
                    try
                    {
                        Application.Restart();
                    }
                    catch { }
                }


            }
        }
    }
}
