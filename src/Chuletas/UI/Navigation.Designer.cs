namespace Chuletas.UI
{
    partial class Navigation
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigation));
            this.searchSettingsCaseInsensitive = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.searchSettingsMatchWholeWords = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.searchSettings = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.buttonSearch = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.findResult = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.treeView = new Chuletas.UI.DocumentTreeView();
            this.searchText = new ComponentFactory.Krypton.Toolkit.KryptonCueTextBox();
            this.searchTimer = new System.Windows.Forms.Timer(this.components);
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSpecAny1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).BeginInit();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.Controls.Add(this.findResult);
            this.backPanel.Controls.Add(this.treeView);
            this.backPanel.Controls.Add(kryptonLabel1);
            resources.ApplyResources(this.backPanel, "backPanel");
            // 
            // kryptonContextMenuHeading1
            // 
            resources.ApplyResources(kryptonContextMenuHeading1, "searchSettingsHeading");
            // 
            // kryptonContextMenuItems4
            // 
            kryptonContextMenuItems4.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.searchSettingsCaseInsensitive,
            this.searchSettingsMatchWholeWords});
            // 
            // searchSettingsCaseInsensitive
            // 
            this.searchSettingsCaseInsensitive.Checked = true;
            this.searchSettingsCaseInsensitive.CheckOnClick = true;
            this.searchSettingsCaseInsensitive.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.searchSettingsCaseInsensitive, "searchSettingsCaseInsensitive");
            // 
            // searchSettingsMatchWholeWords
            // 
            this.searchSettingsMatchWholeWords.CheckOnClick = true;
            resources.ApplyResources(this.searchSettingsMatchWholeWords, "searchSettingsMatchWholeWords");
            // 
            // buttonSpecAny1
            // 
            buttonSpecAny1.KryptonContextMenu = this.searchSettings;
            resources.ApplyResources(buttonSpecAny1, "buttonSearchSettings");
            buttonSpecAny1.UniqueName = "6A45FACA9B3E49C82CA09A48E31B8062";
            // 
            // searchSettings
            // 
            this.searchSettings.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            kryptonContextMenuHeading1,
            kryptonContextMenuItems4});
            // 
            // buttonSearch
            // 
            this.buttonSearch.Image = global::Chuletas.Properties.Resources.search_search;
            this.buttonSearch.UniqueName = "18630039095A43762297BDFCFA069AB6";
            this.buttonSearch.Click += new System.EventHandler(this.DoSearch);
            // 
            // findResult
            // 
            resources.ApplyResources(this.findResult, "findResult");
            this.findResult.Name = "findResult";
            this.findResult.Values.Text = resources.GetString("findResult.Values.Text");
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Delay = 500;
            this.treeView.Editor = null;
            this.treeView.HotTracking = true;
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.ElementSelected += new Chuletas.UI.ElementSelectedHandler(this.ElementSelected);
            // 
            // searchText
            // 
            resources.ApplyResources(this.searchText, "searchText");
            this.searchText.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSearch,
            buttonSpecAny1});
            this.searchText.Name = "searchText";
            this.searchText.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.searchText.StateCommon.Content.Padding = new System.Windows.Forms.Padding(5, 4, 0, 0);
            this.searchText.TextChanged += new System.EventHandler(this.searchText_TextChanged);
            this.searchText.Enter += new System.EventHandler(this.searchText_Enter);
            this.searchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchText_KeyPress);
            // 
            // searchTimer
            // 
            this.searchTimer.Interval = 500;
            this.searchTimer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // kryptonLabel1
            // 
            kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            resources.ApplyResources(kryptonLabel1, "labelNavigation");
            kryptonLabel1.Name = "labelNavigation";
            kryptonLabel1.Values.Text = resources.GetString("labelNavigation.Values.Text");
            // 
            // Navigation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchText);
            this.DockIcon = global::Chuletas.Properties.Resources.navigation_icon;
            this.Name = "Navigation";
            this.Controls.SetChildIndex(this.backPanel, 0);
            this.Controls.SetChildIndex(this.searchText, 0);
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCueTextBox searchText;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu searchSettings;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem searchSettingsCaseInsensitive;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem searchSettingsMatchWholeWords;
        private DocumentTreeView treeView;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny buttonSearch;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel findResult;
        private System.Windows.Forms.Timer searchTimer;
    }
}
