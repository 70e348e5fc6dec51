/*
 * User control for entering the website user name and password, backed by the application
 * settings. The constructor loads the stored user and, when a password hash is stored, shows a
 * placeholder instead of it; SaveCredentials writes the boxes back, hashing only a newly typed
 * password with md5. SaveCredentials changes the in-memory settings only and does not call Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    internal class LoginData : UserControl
    {
        /// <summary>
        /// Placeholder shown in the password box to stand for the stored hash; if the box still
        /// holds it on save, the stored hash is kept.
        /// </summary>
        private const string DefaultPassword = "%default%";

        private IContainer components;
        private KryptonTextBox webPassword;
        private KryptonTextBox webUser;
        private KryptonUrlLinkLabel registerUserLink;

        public LoginData()
        {
            InitializeComponent();
            BackColor = Color.Transparent;

            registerUserLink.Url = "http://www.notes-site.example/registro/";

            webUser.Text = Properties.Settings.Default.WebUser;

            // The stored value is a hash, so it is never put in the box; the placeholder only
            // signals that a password exists.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.WebPassword))
                webPassword.Text = DefaultPassword;
        }

        public static string WebUser
        {
            get { return Properties.Settings.Default.WebUser;}
            set { Properties.Settings.Default.WebUser = value; }
        }

        public static string WebPassword
        {
            get { return Properties.Settings.Default.WebPassword;}
            set { Properties.Settings.Default.WebPassword = value;}
        }

        /// <summary>
        /// Empty user or empty password clears the stored hash; otherwise an unchanged placeholder
        /// keeps the old hash and any other text is hashed and stored.
        /// </summary>
        public void SaveCredentials()
        {
            Properties.Settings.Default.WebUser = webUser.Text;
            
            // If any of the information is empty, reset the password
            if (string.IsNullOrEmpty(webUser.Text) || string.IsNullOrEmpty(webPassword.Text))
                Properties.Settings.Default.WebPassword = string.Empty;
            else // Only save password if it has changed
                if (webPassword.Text != DefaultPassword)
                    Properties.Settings.Default.WebPassword = md5(webPassword.Text);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text and formats each of the 16 hash bytes as two
        /// uppercase hex digits, then lowercases the result, giving a 32-character lowercase hex
        /// string.
        /// </summary>
        public static string md5(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            byte[] hash = md5.ComputeHash(((new UTF8Encoding()).GetBytes(text)));

            string hex = string.Empty;
            foreach (byte b in hash)
                hex += b.ToString("X2");

            return hex.ToLower(); 
        }

        /// <summary>
        /// True only when both the user and the stored password hash are non-empty.
        /// </summary>
        public static bool CredentialsAvailable()
        {
            return !string.IsNullOrEmpty(Properties.Settings.Default.WebUser) && !string.IsNullOrEmpty(Properties.Settings.Default.WebPassword);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginData));
            this.webPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.webUser = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.registerUserLink = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            ComponentFactory.Krypton.Toolkit.KryptonWrapLabel label6 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ComponentFactory.Krypton.Toolkit.KryptonWrapLabel label5 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            label5.Name = "label5";
            // 
            // webPassword
            // 
            resources.ApplyResources(this.webPassword, "webPassword");
            this.webPassword.Name = "webPassword";
            this.webPassword.UseSystemPasswordChar = true;
            // 
            // webUser
            // 
            resources.ApplyResources(this.webUser, "webUser");
            this.webUser.Name = "webUser";
            // 
            // registerUserLink
            // 
            resources.ApplyResources(this.registerUserLink, "registerUserLink");
            this.registerUserLink.Name = "registerUserLink";
            this.registerUserLink.ShowIcon = true;
            this.registerUserLink.Url = null;
            // 
            // LoginData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.registerUserLink);
            this.Controls.Add(this.webPassword);
            this.Controls.Add(label6);
            this.Controls.Add(this.webUser);
            this.Controls.Add(label5);
            this.Name = "LoginData";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
