/*
 * Shows a live preview of the workspace's current document in a web browser, inside a dockable
 * panel. It follows the workspace's document switches, listens to the document's property changes
 * and to the editor's section changes, and keeps a context menu of document settings in step with
 * them. When the panel floats, the form and the document's pixel size can be made to follow each
 * other. A browser subclass replaces the page's own context menu with that Krypton menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Docking;
using MultiLang;

namespace Chuletas.UI
{
    internal class Preview : DockControl
    {
        /// <summary>
        /// Document and editor currently subscribed to, kept so their handlers can be detached on
        /// the next switch or on dispose.
        /// </summary>
        private Document _document;
        private DocumentEditor _lastEditor;
        public Preview(DocumentWorkspace workspace)
            : base(workspace)
        {
            InitializeComponent();
            Disposed += DisposeControl;

            // Set after InitializeComponent, which sets both of these to false.
            _previewBrowser.DynamicUpdate = true;
            _previewBrowser.ScrollBarsEnabled = true;

            _workspace.DocumentChanged += LoadDocument;
            if (_workspace.CurrentDocument != null)
            {
                // Only bind at construction when the workspace already has a document; later
                // switches arrive through DocumentChanged.
                LoadDocument(this, EventArgs.Empty);
            }
            Load += (a,b)=>
                {
                    // Replays a "Size" change once the control loads, so a floating window resizes
                    // to fit a document that was bound before it existed.
                    if (_previewBrowser.Document != null)
                        DocumentPropertyChanged(this, new PropertyChangedEventArgs("Size"));
                };
        }

        private bool IsFloating
        {
            get { return FindForm() is KryptonFloatingWindow; }
        }
        void Unsubscribe()
        {
            if (_lastEditor != null)
            {
                _lastEditor.SectionChanged -= SectionChanged;
            }
            if (_document != null)
            {
                _document.PropertyChanged -= DocumentPropertyChanged;
            }
        }

        void LoadDocument(object sender, EventArgs e)
        {
            // Detaches from the previous document and editor first, so stale handlers never update
            // this menu.
            Unsubscribe();
            _previewBrowser.Document = _document = _workspace.CurrentDocument;
            _lastEditor = _workspace.CurrentEditor;
            _document.PropertyChanged += DocumentPropertyChanged;
            _lastEditor.SectionChanged += SectionChanged;
            // Pushes every current property value through the handler, so the menu's checks and
            // selections start out matching the new document.
            _document.NotifyAllPropertiesChanged(DocumentPropertyChanged);
        }
        void SectionChanged(object sender, EventArgs e)
        {
            _previewBrowser.CurrentSection = _lastEditor.EditingSection;
        }
        void DocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SizeUnit":
                case "Size":
                    Form frm = FindForm();
                    if (bAutoUpdateSize.Checked && IsFloating && frm != null)
                    {
                        // Resizes the floating form by the gap between the document's pixel size
                        // and the browser's size. For example, with the form 500 px wide, the
                        // browser 480, the document 600 and a 17 px scrollbar, the width becomes
                        // 500 + 120 + 17 = 637.
                        Size pagesSize = _previewBrowser.DocumentSizePx;
                        frm.Size = new Size(frm.Width + (pagesSize.Width - _previewBrowser.Width) + SystemInformation.VerticalScrollBarWidth,
                            frm.Height + (pagesSize.Height - _previewBrowser.Height));
                    }
                    break;
                case "FixedSize":
                    bFixedSize.Checked = _document.FixedSize;
                    break;
                case "ContourBox":
                    bContour.Checked = _document.ContourBox;
                    break;
                case "BackColor":
                    bBackColorSelector.SelectedColor = _document.BackColor;
                    break;
                case "Zoom":
                    // Menu items are built once when the menu first opens; afterwards these cases
                    // move the selection to the document's current value.
                    UIHelpers.SelectMenuItem<float>(bZoom.Items, _document.Zoom);
                    break;
                case "Spacing":
                    UIHelpers.SelectMenuItem<float?>(bSpacing.Items, _document.Spacing);
                    break;
                case "Template":
                    UIHelpers.SelectMenuItem<Template>(bTemplate.Items, _document.Template);
                    break;
            }
        }
        void ControlSizeChanged(object sender, EventArgs e)
        {
            // The reverse direction applies only to pixel sizes. The scrollbar width is subtracted
            // here and added in the handler above, so the two adjustments agree.
            if (IsFloating && _document != null && _document.SizeUnit.CssName == "px" && 
                bAutoUpdateSize.Checked)
            {
                _document.Size = new SizeF(_previewBrowser.Width - SystemInformation.VerticalScrollBarWidth, _previewBrowser.Height);
            }
        }
        void DisposeControl(object sender, EventArgs e)
        {
            // Detaches from the workspace, which outlives this control, so disposed previews stop
            // receiving document switches.
            _workspace.DocumentChanged -= LoadDocument;
            Unsubscribe();
        }

        void LoadContextMenuItems(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The auto-size option only matters in a floating window, so it is hidden when docked.
            floatingSettingsItems.Visible = IsFloating;
            // Submenus are filled on the first opening only, each with the document's current
            // value preselected and, for spacing and template, an extra "none" entry.
            if (bZoom.Items.Count == 0)
            {
                bZoom.Items.Add(UIHelpers.CreateKryptonMenuItems(Constants.ZoomValues, (item, value) => _document.Zoom = value, _document.Zoom));
                bSpacing.Items.Add(UIHelpers.CreateKryptonMenuItems(Constants.SpacingValues, 
                    (item, value) => _document.Spacing = value, _document.Spacing, ml.ml_string(601, "Desactivado")));
                bSize.Items.Add(UIHelpers.CreateKryptonMenuItems(NameCollection<DocumentSize>.Available, (item, value) => _document.ApplySize(value)));
                bTemplate.Items.Add(UIHelpers.CreateKryptonMenuItems<Template>(NameCollection<Template>.Available, (item, value) => _document.Template = value,
                    _document.Template, ml.ml_string(599, "Ninguna")));
            }
        }
        private void bContour_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click fires, so the new state
            // is copied to the document.
            _document.ContourBox = bContour.Checked;
        }

        private void bFixedSize_Click(object sender, EventArgs e)
        {
            _document.FixedSize = bFixedSize.Checked;
        }

        private void bBackColorSelector_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            _document.BackColor = bBackColorSelector.SelectedColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Maquetacion
        private IContainer components;
        private KryptonPreviewWebBrowserEx _previewBrowser;
        private KryptonContextMenuItem bZoom;
        private KryptonContextMenuItem bSpacing;
        private KryptonContextMenuItem bContour;
        private KryptonContextMenuItem bFixedSize;
        private KryptonContextMenuItem bSize;
        private KryptonContextMenuItem bBackColor;
        private KryptonContextMenuColorColumns bBackColorSelector;
        private KryptonContextMenuItem bTemplate;
        private KryptonContextMenu previewContextMenu;
        private KryptonContextMenuHeading kryptonContextMenuHeading1;
        private KryptonContextMenuHeading kryptonContextMenuHeading2;
        private KryptonContextMenuItems floatingSettingsItems;
        private KryptonContextMenuItem bAutoUpdateSize;

        /// <summary>
        /// Designer-built layout. The browser sits in the base class's back panel, the auto-size
        /// option starts checked, the menu's Opening event fills the submenus, and SizeChanged
        /// drives ControlSizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preview));
            this.bContour = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bFixedSize = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bZoom = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bSpacing = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bSize = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bBackColor = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.bBackColorSelector = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.bTemplate = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.previewContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.floatingSettingsItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.bAutoUpdateSize = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this._previewBrowser = new KryptonPreviewWebBrowserEx();
            this.kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuHeading2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator1;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading3;
            kryptonContextMenuHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            kryptonContextMenuSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            kryptonContextMenuHeading3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).BeginInit();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.Controls.Add(this._previewBrowser);
            resources.ApplyResources(this.backPanel, "backPanel");
            // 
            // kryptonContextMenuHeading
            // 
            resources.ApplyResources(kryptonContextMenuHeading, "kryptonContextMenuHeading");
            // 
            // kryptonContextMenuItems1
            // 
            kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.bContour,
            this.bFixedSize,
            kryptonContextMenuSeparator1,
            this.bZoom,
            this.bSpacing,
            this.bSize,
            this.bBackColor,
            this.bTemplate});
            // 
            // bContour
            // 
            this.bContour.CheckOnClick = true;
            resources.ApplyResources(this.bContour, "bContour");
            this.bContour.Click += new System.EventHandler(this.bContour_Click);
            // 
            // bFixedSize
            // 
            this.bFixedSize.CheckOnClick = true;
            resources.ApplyResources(this.bFixedSize, "bFixedSize");
            this.bFixedSize.Click += new System.EventHandler(this.bFixedSize_Click);
            // 
            // bZoom
            // 
            resources.ApplyResources(this.bZoom, "bZoom");
            // 
            // bSpacing
            // 
            resources.ApplyResources(this.bSpacing, "bSpacing");
            // 
            // bSize
            // 
            resources.ApplyResources(this.bSize, "bSize");
            // 
            // bBackColor
            // 
            this.bBackColor.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.bBackColorSelector});
            resources.ApplyResources(this.bBackColor, "bBackColor");
            // 
            // bBackColorSelector
            // 
            this.bBackColorSelector.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.bBackColorSelector_SelectedColorChanged);
            // 
            // bTemplate
            // 
            resources.ApplyResources(this.bTemplate, "bTemplate");
            // 
            // kryptonContextMenuHeading3
            // 
            resources.ApplyResources(kryptonContextMenuHeading3, "floatingSettingsHeading");
            // 
            // previewContextMenu
            // 
            this.previewContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.floatingSettingsItems,
            kryptonContextMenuHeading,
            kryptonContextMenuItems1});
            this.previewContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.LoadContextMenuItems);
            // 
            // floatingSettingsItems
            // 
            this.floatingSettingsItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            kryptonContextMenuHeading3,
            this.bAutoUpdateSize});
            // 
            // bAutoUpdateSize
            // 
            this.bAutoUpdateSize.Checked = true;
            this.bAutoUpdateSize.CheckOnClick = true;
            this.bAutoUpdateSize.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.bAutoUpdateSize, "bAutoUpdateSize");
            // 
            // _previewBrowser
            // 
            this._previewBrowser.AllowNavigation = false;
            this._previewBrowser.AllowWebBrowserDrop = false;
            this._previewBrowser.BodyHTML = null;
            this._previewBrowser.CurrentSection = 0;
            resources.ApplyResources(this._previewBrowser, "_previewBrowser");
            this._previewBrowser.Document = null;
            this._previewBrowser.DynamicUpdate = false;
            this._previewBrowser.KryptonContextMenu = this.previewContextMenu;
            this._previewBrowser.Name = "_previewBrowser";
            this._previewBrowser.ScriptErrorsSuppressed = true;
            this._previewBrowser.ScrollBarsEnabled = false;
            this._previewBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // kryptonContextMenuHeading1
            // 
            resources.ApplyResources(this.kryptonContextMenuHeading1, "kryptonContextMenuHeading1");
            // 
            // kryptonContextMenuHeading2
            // 
            resources.ApplyResources(this.kryptonContextMenuHeading2, "kryptonContextMenuHeading2");
            // 
            // Preview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DockIcon = Chuletas.Properties.Resources.doc_preview;
            this.Name = "Preview";
            this.SizeChanged += new System.EventHandler(this.ControlSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.backPanel)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Preview browser whose right-click shows the assigned Krypton context menu instead of the
    /// page's own menu.
    /// </summary>
    internal class KryptonPreviewWebBrowserEx : PreviewWebBrowser
    {
        public KryptonPreviewWebBrowserEx():base(GenerationMode.Preview)
        {
            
        }
        public KryptonContextMenu KryptonContextMenu { get; set; }

        protected override void OnInitialize(object sender, WebBrowserDocumentCompletedEventArgs webBrowserDocumentCompletedEventArgs)
        {
            base.OnInitialize(sender, webBrowserDocumentCompletedEventArgs);
            // Hooked after the base initialization, once the DOM document exists.
            DomDocument.ContextMenuShowing += DocumentContextMenuShowing;
        }
        void DocumentContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            if (KryptonContextMenu!=null)
            {
                // The mouse position is relative to this control, so it is converted to screen
                // coordinates for Show.
                KryptonContextMenu.Show(this, PointToScreen(e.MousePosition));
            }
            // Setting ReturnValue to false cancels the browser's native context menu, even when no
            // Krypton menu is set.
            e.ReturnValue = false;
        }
    }
}
