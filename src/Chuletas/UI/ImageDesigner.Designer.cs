namespace Chuletas.UI
{
    partial class ImageDesigner {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chuletas.UI.ImageDesigner));
            this.imagePositionInlineGallery = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuImageSelect();
            this.imagePositionFloatGallery = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuImageSelect();
            this.bRotate = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bSaveImage = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bRestore = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.bOpen = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.alternativeText = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox();
            this.borderSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            this.borderType = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.bBorderColor = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupColorButton();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupEquation = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.sizeGroup = new Chuletas.UI.SizeRibbonGroup();
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup groupImageOrganize;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx bImagePosition;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenu kryptonContextMenu1;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading imagePositionInlineHeading;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading imagePositionFloatHeading;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bReplaceImage;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenu kryptonContextMenu2;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading rotateMenuHeading;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems rotateMenuItems;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem rotate90r;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem rotate90l;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem rotateVerticalFlip;
            ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem rotateHorizontalFlip;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines1;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bDelete;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup groupInfo;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines3;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel alternativeTextLabel;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup groupBorder;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines2;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel labelBorderSize;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel labelBorderType;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
            ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bEditEquation;
            groupImageOrganize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            kryptonRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            bImagePosition = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButtonEx();
            kryptonContextMenu1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            imagePositionInlineHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            imagePositionFloatHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            bReplaceImage = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            kryptonContextMenu2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            rotateMenuHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
            rotateMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            rotate90r = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            rotate90l = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            rotateVerticalFlip = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            rotateHorizontalFlip = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            kryptonRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            kryptonRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            bDelete = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            groupInfo = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            kryptonRibbonGroupLines3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            alternativeTextLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            groupBorder = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            kryptonRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            labelBorderSize = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            labelBorderType = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            kryptonRibbonGroupTriple4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            bEditEquation = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // contextualTab
            // 
            this.contextualTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            groupImageOrganize,
            this.sizeGroup,
            groupInfo,
            groupBorder,
            this.groupEquation});
            resources.ApplyResources(this.contextualTab, "contextualTab");
            // 
            // ribbon
            // 
            this.ribbon.InDesignHelperMode = false;
            this.ribbon.RibbonAppButton.AppButtonVisible = false;
            resources.ApplyResources(this.ribbon, "ribbon");
            // 
            // groupImageOrganize
            // 
            groupImageOrganize.DialogBoxLauncher = false;
            groupImageOrganize.Image = global::Chuletas.Properties.Resources.image_position;
            groupImageOrganize.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupTriple2,
            kryptonRibbonGroupLines1,
            kryptonRibbonGroupTriple3});
            resources.ApplyResources(groupImageOrganize, "groupImageOrganize");
            // 
            // kryptonRibbonGroupTriple2
            // 
            kryptonRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            bImagePosition,
            bReplaceImage,
            this.bRotate});
            // 
            // bImagePosition
            // 
            bImagePosition.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            bImagePosition.ImageLarge = global::Chuletas.Properties.Resources.image_position;
            bImagePosition.ImageSmall = global::Chuletas.Properties.Resources.image_position;
            resources.ApplyResources(bImagePosition, "bImagePosition");
            bImagePosition.KryptonContextMenu = kryptonContextMenu1;
            // 
            // kryptonContextMenu1
            // 
            kryptonContextMenu1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            imagePositionInlineHeading,
            this.imagePositionInlineGallery,
            imagePositionFloatHeading,
            this.imagePositionFloatGallery});
            // 
            // imagePositionInlineHeading
            // 
            resources.ApplyResources(imagePositionInlineHeading, "imagePositionInlineHeading");
            // 
            // imagePositionInlineGallery
            // 
            this.imagePositionInlineGallery.ImageIndexEnd = 0;
            this.imagePositionInlineGallery.ImageIndexStart = 0;
            this.imagePositionInlineGallery.LineItems = 2;
            this.imagePositionInlineGallery.SelectedIndexChanged += new System.EventHandler(this.imagePositionInlineGallery_SelectedIndexChanged);
            // 
            // imagePositionFloatHeading
            // 
            resources.ApplyResources(imagePositionFloatHeading, "imagePositionFloatHeading");
            // 
            // imagePositionFloatGallery
            // 
            this.imagePositionFloatGallery.ImageIndexEnd = 2;
            this.imagePositionFloatGallery.ImageIndexStart = 1;
            this.imagePositionFloatGallery.LineItems = 2;
            this.imagePositionFloatGallery.SelectedIndexChanged += new System.EventHandler(this.imagePositionFloatGallery_SelectedIndexChanged);
            // 
            // bReplaceImage
            // 
            bReplaceImage.ImageLarge = global::Chuletas.Properties.Resources.image_replace;
            bReplaceImage.ImageSmall = global::Chuletas.Properties.Resources.image_replace;
            resources.ApplyResources(bReplaceImage, "bReplaceImage");
            bReplaceImage.Click += new System.EventHandler(this.bReplaceImage_Click);
            // 
            // bRotate
            // 
            this.bRotate.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.bRotate.ImageLarge = global::Chuletas.Properties.Resources.image_rotate;
            this.bRotate.ImageSmall = global::Chuletas.Properties.Resources.image_rotate;
            resources.ApplyResources(this.bRotate, "bRotate");
            this.bRotate.KryptonContextMenu = kryptonContextMenu2;
            // 
            // kryptonContextMenu2
            // 
            kryptonContextMenu2.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            rotateMenuHeading,
            rotateMenuItems});
            // 
            // rotateMenuHeading
            // 
            resources.ApplyResources(rotateMenuHeading, "rotateMenuHeading");
            // 
            // rotateMenuItems
            // 
            rotateMenuItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            rotate90r,
            rotate90l,
            rotateVerticalFlip,
            rotateHorizontalFlip});
            // 
            // rotate90r
            // 
            rotate90r.Image = Chuletas.Properties.Resources.image_rotate_90right;
            resources.ApplyResources(rotate90r, "rotate90r");
            rotate90r.Click += new System.EventHandler(this.rotate90r_Click);
            // 
            // rotate90l
            // 
            rotate90l.Image = Chuletas.Properties.Resources.image_rotate_90left;
            resources.ApplyResources(rotate90l, "rotate90l");
            rotate90l.Click += new System.EventHandler(this.rotate90l_Click);
            // 
            // rotateVerticalFlip
            // 
            rotateVerticalFlip.Image = Chuletas.Properties.Resources.image_rotate_vertical_flip;
            resources.ApplyResources(rotateVerticalFlip, "rotateVerticalFlip");
            rotateVerticalFlip.Click += new System.EventHandler(this.rotateVerticalFlip_Click);
            // 
            // rotateHorizontalFlip
            // 
            rotateHorizontalFlip.Image = Chuletas.Properties.Resources.image_rotate_horizontal_flip;
            resources.ApplyResources(rotateHorizontalFlip, "rotateHorizontalFlip");
            rotateHorizontalFlip.Click += new System.EventHandler(this.rotateHorizontalFlip_Click);
            // 
            // kryptonRibbonGroupLines1
            // 
            kryptonRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.bSaveImage,
            this.bRestore});
            // 
            // bSaveImage
            // 
            this.bSaveImage.ImageSmall = global::Chuletas.Properties.Resources.image_save;
            resources.ApplyResources(this.bSaveImage, "bSaveImage");
            this.bSaveImage.Click += new System.EventHandler(this.bSaveImage_Click);
            // 
            // bRestore
            // 
            this.bRestore.ImageSmall = global::Chuletas.Properties.Resources.image_restore;
            resources.ApplyResources(this.bRestore, "bRestore");
            this.bRestore.Click += new System.EventHandler(this.bRestore_Click);
            // 
            // kryptonRibbonGroupTriple3
            // 
            kryptonRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            bDelete,
            this.bOpen});
            // 
            // bDelete
            // 
            bDelete.ImageLarge = global::Chuletas.Properties.Resources.image_delete;
            bDelete.ImageSmall = global::Chuletas.Properties.Resources.image_delete;
            resources.ApplyResources(bDelete, "bDelete");
            bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bOpen
            // 
            this.bOpen.ImageLarge = global::Chuletas.Properties.Resources.image_open;
            this.bOpen.ImageSmall = global::Chuletas.Properties.Resources.image_open;
            resources.ApplyResources(this.bOpen, "bOpen");
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // groupInfo
            // 
            groupInfo.DialogBoxLauncher = false;
            groupInfo.Image = Chuletas.Properties.Resources.doc_properties;
            groupInfo.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupLines3});
            resources.ApplyResources(groupInfo, "groupInfo");
            // 
            // kryptonRibbonGroupLines3
            // 
            kryptonRibbonGroupLines3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            alternativeTextLabel,
            this.alternativeText});
            // 
            // alternativeTextLabel
            // 
            resources.ApplyResources(alternativeTextLabel, "alternativeTextLabel");
            // 
            // alternativeText
            // 
            resources.ApplyResources(this.alternativeText, "alternativeText");
            this.alternativeText.MaximumSize = new System.Drawing.Size(175, 0);
            this.alternativeText.Text = "";
            this.alternativeText.TextChanged += new System.EventHandler(this.alternativeText_TextChanged);
            // 
            // groupBorder
            // 
            groupBorder.DialogBoxLauncher = false;
            groupBorder.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            kryptonRibbonGroupLines2,
            kryptonRibbonGroupTriple4});
            resources.ApplyResources(groupBorder, "groupBorder");
            // 
            // kryptonRibbonGroupLines2
            // 
            kryptonRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            labelBorderSize,
            this.borderSize,
            labelBorderType,
            this.borderType});
            // 
            // labelBorderSize
            // 
            resources.ApplyResources(labelBorderSize, "labelBorderSize");
            // 
            // borderSize
            // 
            resources.ApplyResources(this.borderSize, "borderSize");
            this.borderSize.MaximumSize = new System.Drawing.Size(75, 0);
            this.borderSize.MinimumSize = new System.Drawing.Size(50, 0);
            this.borderSize.ValueChanged += new System.EventHandler(this.borderSize_ValueChanged);
            // 
            // labelBorderType
            // 
            resources.ApplyResources(labelBorderType, "labelBorderType");
            // 
            // borderType
            // 
            this.borderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderType.DropDownWidth = 75;
            this.borderType.FormattingEnabled = false;
            resources.ApplyResources(this.borderType, "borderType");
            this.borderType.MaximumSize = new System.Drawing.Size(78, 0);
            this.borderType.MinimumSize = new System.Drawing.Size(50, 0);
            this.borderType.Text = "";
            this.borderType.SelectedIndexChanged += new System.EventHandler(this.borderType_SelectedIndexChanged);
            // 
            // kryptonRibbonGroupTriple4
            // 
            kryptonRibbonGroupTriple4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.bBorderColor});
            // 
            // bBorderColor
            // 
            this.bBorderColor.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.bBorderColor.ImageLarge = global::Chuletas.Properties.Resources.table_border_color;
            this.bBorderColor.ImageSmall = global::Chuletas.Properties.Resources.table_border_color;
            resources.ApplyResources(this.bBorderColor, "bBorderColor");
            this.bBorderColor.RecentColors = new System.Drawing.Color[0];
            this.bBorderColor.SelectedRectLarge = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bBorderColor.SelectedRectSmall = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bBorderColor.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.bBorderColor_SelectedColorChanged);
            // 
            // bEditEquation
            // 
            bEditEquation.ImageLarge = global::Chuletas.Properties.Resources.insert_formula;
            bEditEquation.ImageSmall = global::Chuletas.Properties.Resources.insert_formula;
            resources.ApplyResources(bEditEquation, "bEditEquation");
            bEditEquation.Click += new System.EventHandler(this.bEditEquation_Click);
            // 
            // groupEquation
            // 
            this.groupEquation.DialogBoxLauncher = false;
            this.groupEquation.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple1});
            resources.ApplyResources(this.groupEquation, "groupEquation");
            // 
            // kryptonRibbonGroupTriple1
            // 
            this.kryptonRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            bEditEquation});
            // 
            // sizeGroup
            // 
            this.sizeGroup.HtmlObject = null;
            resources.ApplyResources(this.sizeGroup, "sizeGroup");
            this.sizeGroup.ElementSizeChanged += new System.EventHandler(this.sizeGroup_ElementSizeChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImageDesigner";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bRestore;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTextBox alternativeText;
        private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private System.Windows.Forms.OpenFileDialog openImageDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuImageSelect imagePositionInlineGallery;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuImageSelect imagePositionFloatGallery;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bRotate;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bSaveImage;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton bOpen;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown borderSize;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox borderType;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupColorButton bBorderColor;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup groupEquation;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
        private SizeRibbonGroup sizeGroup;
    }
}
