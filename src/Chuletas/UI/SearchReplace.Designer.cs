namespace Chuletas.UI
{
    partial class SearchReplace
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchReplace));
            this.cCaseInsensitive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cOnlyWholeWords = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ComponentFactory.Krypton.Toolkit.KryptonButton bReplaceAll = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonButton bReplace = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonButton bFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelSearch = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ComponentFactory.Krypton.Toolkit.KryptonLabel labelReplace = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.searchText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.replaceText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ComponentFactory.Krypton.Toolkit.KryptonGroupBox groupSettings = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).BeginInit();
            this.backPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupSettings)).BeginInit();
            groupSettings.Panel.SuspendLayout();
            groupSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.Controls.Add(groupSettings);
            this.backPanel.Controls.Add(bReplaceAll);
            this.backPanel.Controls.Add(bReplace);
            this.backPanel.Controls.Add(bFind);
            this.backPanel.Controls.Add(labelSearch);
            this.backPanel.Controls.Add(this.searchText);
            this.backPanel.Controls.Add(this.replaceText);
            this.backPanel.Controls.Add(labelReplace);
            resources.ApplyResources(this.backPanel, "backPanel");
            // 
            // bReplaceAll
            // 
            resources.ApplyResources(bReplaceAll, "bReplaceAll");
            bReplaceAll.Name = "bReplaceAll";
            bReplaceAll.Values.Text = resources.GetString("bReplaceAll.Values.Text");
            bReplaceAll.Click += new System.EventHandler(this.bReplaceAll_Click);
            // 
            // bReplace
            // 
            resources.ApplyResources(bReplace, "bReplace");
            bReplace.Name = "bReplace";
            bReplace.Values.Text = resources.GetString("bReplace.Values.Text");
            bReplace.Click += new System.EventHandler(this.bReplace_Click);
            // 
            // bFind
            // 
            resources.ApplyResources(bFind, "bFind");
            bFind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bFind.Name = "bFind";
            bFind.Values.Text = resources.GetString("bFind.Values.Text");
            bFind.Click += new System.EventHandler(this.bFind_Click);
            // 
            // labelSearch
            // 
            resources.ApplyResources(labelSearch, "labelSearch");
            labelSearch.Name = "labelSearch";
            labelSearch.Values.Text = resources.GetString("labelSearch.Values.Text");
            // 
            // labelReplace
            // 
            resources.ApplyResources(labelReplace, "labelReplace");
            labelReplace.Name = "labelReplace";
            labelReplace.Values.Text = resources.GetString("labelReplace.Values.Text");
            // 
            // groupSettings
            // 
            resources.ApplyResources(groupSettings, "groupSettings");
            groupSettings.Name = "groupSettings";
            // 
            // groupSettings.Panel
            // 
            groupSettings.Panel.Controls.Add(this.cCaseInsensitive);
            groupSettings.Panel.Controls.Add(this.cOnlyWholeWords);
            groupSettings.Values.Heading = resources.GetString("groupSettings.Values.Heading");
            // 
            // cCaseInsensitive
            // 
            this.cCaseInsensitive.Checked = true;
            this.cCaseInsensitive.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cCaseInsensitive, "cCaseInsensitive");
            this.cCaseInsensitive.Name = "cCaseInsensitive";
            this.cCaseInsensitive.Values.Text = resources.GetString("cCaseInsensitive.Values.Text");
            // 
            // cOnlyWholeWords
            // 
            resources.ApplyResources(this.cOnlyWholeWords, "cOnlyWholeWords");
            this.cOnlyWholeWords.Name = "cOnlyWholeWords";
            this.cOnlyWholeWords.Values.Text = resources.GetString("cOnlyWholeWords.Values.Text");
            // 
            // searchText
            // 
            resources.ApplyResources(this.searchText, "searchText");
            this.searchText.Name = "searchText";
            // 
            // replaceText
            // 
            resources.ApplyResources(this.replaceText, "replaceText");
            this.replaceText.Name = "replaceText";
            // 
            // SearchReplace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DockIcon = global::Chuletas.Properties.Resources.edit_find;
            this.MinimumSize = new System.Drawing.Size(300, 230);
            this.Name = "SearchReplace";
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            groupSettings.Panel.ResumeLayout(false);
            groupSettings.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(groupSettings)).EndInit();
            groupSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cOnlyWholeWords;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cCaseInsensitive;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox searchText;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox replaceText;
    }
}
