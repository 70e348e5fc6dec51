/*
 * Fills the about window at runtime with the localized caption, the application name and the
 * version, and wires the link and image clicks to open the web browser.
 */
using System;
using System.Windows.Forms;
using MultiLang;

namespace Chuletas.UI
{
    internal partial class About : BaseForm
    {
        public About()
        {
            InitializeComponent();
            // ml.ml_string supplies the localized format string, and the Spanish text given here
            // is its fallback.
            Text = string.Format(ml.ml_string(890, "Acerca de {0}"), UIHelpers.AppName);
            titleLabel.Text = UIHelpers.AppName;
            labelVersion.Text = string.Format(ml.ml_string(469, "Versión {0} ({1})"), Program.VersionName, Program.Version);
            linkProgramUrl.Text = "http://app.example";
            linkProgramUrl.Url = "http://app.example";
            linkMail.Text = "admin@mail.example";


            // The image is shown and gets its click handler here rather than in the designer code.
            imageTuenti.Visible = true;
            imageTuenti.Click += delegate
            {
                ShellUtils.OpenWebBrowser("http://www.tuenti.com/#m=Profile&func=index&user_id=00000000");
            };
        }

        /// <summary>
        /// The address comes from the clicked label's text, so changing linkMail.Text changes the
        /// mail target.
        /// </summary>
        private void SendMail(object sender, EventArgs e)
        {
            var label = (ComponentFactory.Krypton.Toolkit.KryptonLinkLabel)sender;
            ShellUtils.OpenWebBrowser("mailto:" + label.Text);
        }

        private void imageFacebook_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser("http://www.facebook.com/example.page");
        }

        private void imageTwitter_Click(object sender, EventArgs e)
        {
            ShellUtils.OpenWebBrowser("https://twitter.com/example_page");
        }
    }
}
