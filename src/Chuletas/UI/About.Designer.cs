using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MultiLang;
using System.ComponentModel;

namespace Chuletas.UI
{
    partial class About
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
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

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.linkProgramUrl = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            this.titleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labelVersion = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel nhunspellLink = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel kryptonLink = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            System.Windows.Forms.ReflectionPicture programLogo = new System.Windows.Forms.ReflectionPicture();
            System.Windows.Forms.PictureBox imageFacebook = new System.Windows.Forms.PictureBox();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel kryptonUrlLinkLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            System.Windows.Forms.FlowLayoutPanel panelSocialNetworks = new System.Windows.Forms.FlowLayoutPanel();
            this.imageTuenti = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox imageTwitter = new System.Windows.Forms.PictureBox();
            this.linkMail = new ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(imageFacebook)).BeginInit();
            panelSocialNetworks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageTuenti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageTwitter)).BeginInit();
            this.SuspendLayout();
            // 
            // nhunspellLink
            // 
            resources.ApplyResources(nhunspellLink, "nhunspellLink");
            nhunspellLink.Name = "nhunspellLink";
            nhunspellLink.ShowIcon = true;
            nhunspellLink.Url = "http://nhunspell.sourceforge.net/";
            // 
            // kryptonLabel4
            // 
            resources.ApplyResources(kryptonLabel4, "kryptonLabel4");
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.Values.Text = resources.GetString("kryptonLabel4.Values.Text");
            // 
            // kryptonLabel3
            // 
            resources.ApplyResources(kryptonLabel3, "kryptonLabel3");
            kryptonLabel3.Name = "kryptonLabel3";
            kryptonLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
            // 
            // kryptonLink
            // 
            resources.ApplyResources(kryptonLink, "kryptonLink");
            kryptonLink.Name = "kryptonLink";
            kryptonLink.ShowIcon = true;
            kryptonLink.Url = "http://www.componentfactory.com/";
            // 
            // kryptonLabel2
            // 
            resources.ApplyResources(kryptonLabel2, "kryptonLabel2");
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
            // 
            // programLogo
            // 
            programLogo.BackColor = System.Drawing.Color.Transparent;
            programLogo.Image = global::Chuletas.Properties.Resources.program_logo;
            resources.ApplyResources(programLogo, "programLogo");
            programLogo.Name = "programLogo";
            // 
            // imageFacebook
            // 
            imageFacebook.Cursor = System.Windows.Forms.Cursors.Hand;
            imageFacebook.Image = global::Chuletas.Properties.Resources.about_facebook;
            resources.ApplyResources(imageFacebook, "imageFacebook");
            imageFacebook.Name = "imageFacebook";
            imageFacebook.TabStop = false;
            imageFacebook.Click += new System.EventHandler(this.imageFacebook_Click);
            // 
            // kryptonLabel5
            // 
            panelSocialNetworks.SetFlowBreak(kryptonLabel5, true);
            kryptonLabel5.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            resources.ApplyResources(kryptonLabel5, "kryptonLabel5");
            kryptonLabel5.Name = "kryptonLabel5";
            kryptonLabel5.Values.Text = resources.GetString("kryptonLabel5.Values.Text");
            // 
            // kryptonUrlLinkLabel1
            // 
            resources.ApplyResources(kryptonUrlLinkLabel1, "kryptonUrlLinkLabel1");
            kryptonUrlLinkLabel1.Name = "kryptonUrlLinkLabel1";
            kryptonUrlLinkLabel1.ShowIcon = true;
            kryptonUrlLinkLabel1.Url = "http://code.google.com/p/googlechartsharp/";
            // 
            // panelSocialNetworks
            // 
            panelSocialNetworks.BackColor = System.Drawing.Color.Transparent;
            panelSocialNetworks.Controls.Add(kryptonLabel5);
            panelSocialNetworks.Controls.Add(imageFacebook);
            panelSocialNetworks.Controls.Add(this.imageTuenti);
            panelSocialNetworks.Controls.Add(imageTwitter);
            resources.ApplyResources(panelSocialNetworks, "panelSocialNetworks");
            panelSocialNetworks.Name = "panelSocialNetworks";
            // 
            // imageTuenti
            // 
            this.imageTuenti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imageTuenti.Image = global::Chuletas.Properties.Resources.about_tuenti;
            resources.ApplyResources(this.imageTuenti, "imageTuenti");
            this.imageTuenti.Name = "imageTuenti";
            this.imageTuenti.TabStop = false;
            // 
            // imageTwitter
            // 
            imageTwitter.Cursor = System.Windows.Forms.Cursors.Hand;
            imageTwitter.Image = global::Chuletas.Properties.Resources.about_twitter;
            resources.ApplyResources(imageTwitter, "imageTwitter");
            imageTwitter.Name = "imageTwitter";
            imageTwitter.TabStop = false;
            imageTwitter.Click += new System.EventHandler(this.imageTwitter_Click);
            // 
            // linkMail
            // 
            resources.ApplyResources(this.linkMail, "linkMail");
            this.linkMail.Name = "linkMail";
            this.linkMail.ShowIcon = false;
            this.linkMail.Url = null;
            this.linkMail.LinkClicked += new System.EventHandler(this.SendMail);
            // 
            // titleLabel
            // 
            this.titleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Values.Text = resources.GetString("titleLabel.Values.Text");
            // 
            // linkProgramUrl
            // 
            resources.ApplyResources(this.linkProgramUrl, "linkProgramUrl");
            this.linkProgramUrl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            this.linkProgramUrl.Name = "linkProgramUrl";
            this.linkProgramUrl.ShowIcon = false;
            this.linkProgramUrl.Url = null;
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Values.Text = resources.GetString("labelVersion.Values.Text");
            // 
            // About
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panelSocialNetworks);
            this.Controls.Add(kryptonUrlLinkLabel1);
            this.Controls.Add(this.linkMail);
            this.Controls.Add(nhunspellLink);
            this.Controls.Add(kryptonLabel4);
            this.Controls.Add(kryptonLabel3);
            this.Controls.Add(kryptonLink);
            this.Controls.Add(kryptonLabel2);
            this.Controls.Add(this.linkProgramUrl);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(programLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "About";
            ((System.ComponentModel.ISupportInitialize)(imageFacebook)).EndInit();
            panelSocialNetworks.ResumeLayout(false);
            panelSocialNetworks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageTuenti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageTwitter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel linkProgramUrl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelVersion;
        private PictureBox imageTuenti;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel titleLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonUrlLinkLabel linkMail;

    }
}
