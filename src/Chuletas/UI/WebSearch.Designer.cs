using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Chuletas.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace Chuletas.UI
{
    partial class WebSearch
    {
        private IContainer components;
        private KryptonUrlLinkLabel linkWebResult;
        private KryptonGroup resultPanel;
        private PictureBox loadImage;
        private KryptonCueTextBox searchText;
        private ButtonSpecAny buttonSearch;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WebSearch));
            resultPanel = new KryptonGroup();
            buttonSearch = new ButtonSpecAny();
            searchText = new KryptonCueTextBox();
            loadImage = new PictureBox();
            linkWebResult = new KryptonUrlLinkLabel();
            ((ISupportInitialize)(backPanel)).BeginInit();
            backPanel.SuspendLayout();
            ((ISupportInitialize)(resultPanel)).BeginInit();
            resultPanel.SuspendLayout();
            ((ISupportInitialize)(loadImage)).BeginInit();
            SuspendLayout();
            // 
            // backPanel
            // 
            backPanel.Controls.Add(searchText);
            backPanel.Controls.Add(resultPanel);
            backPanel.Controls.Add(linkWebResult);
            backPanel.Controls.Add(loadImage);
            resources.ApplyResources(backPanel, "backPanel");
            // 
            // resultPanel
            // 
            resources.ApplyResources(resultPanel, "resultPanel");
            resultPanel.GroupBackStyle = PaletteBackStyle.InputControlStandalone;
            resultPanel.GroupBorderStyle = PaletteBorderStyle.InputControlStandalone;
            resultPanel.Name = "resultPanel";
            // 
            // resultPanel.Panel
            // 
            resources.ApplyResources(resultPanel.Panel, "resultPanel.Panel");
            // 
            // buttonSearch
            // 
            buttonSearch.Image = Resources.search_search;
            buttonSearch.UniqueName = "18630039095A43762297BDFCFA069AB6";
            buttonSearch.Click += DoSearch;
            // 
            // searchText
            // 
            resources.ApplyResources(searchText, "searchText");
            searchText.ButtonSpecs.AddRange(new[] { buttonSearch });
            searchText.Name = "searchText";
            searchText.StateCommon.Content.Color1 = Color.FromArgb(109, 109, 109);
            searchText.StateCommon.Content.Padding = new Padding(5, 4, 0, 0);
            searchText.TextChanged += searchText_TextChanged;
            searchText.KeyPress += searchText_KeyPress;
            // 
            // loadImage
            // 
            resources.ApplyResources(loadImage, "loadImage");
            loadImage.BackColor = Color.Transparent;
            loadImage.Image = Resources.progress_circle;
            loadImage.Name = "loadImage";
            loadImage.TabStop = false;
            // 
            // linkWebResult
            // 
            resources.ApplyResources(linkWebResult, "linkWebResult");
            linkWebResult.Name = "linkWebResult";
            linkWebResult.ShowIcon = true;
            linkWebResult.Url = null;
            // 
            // WebSearch
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            DockIcon = Resources.tools_web_search;
            Name = "WebSearch";
            ((ISupportInitialize)(backPanel)).EndInit();
            backPanel.ResumeLayout(false);
            backPanel.PerformLayout();
            ((ISupportInitialize)(resultPanel)).EndInit();
            resultPanel.ResumeLayout(false);
            ((ISupportInitialize)(loadImage)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
