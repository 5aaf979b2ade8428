namespace Lanvivio.Client.WSBClientV2.WorkspaceToolbar
{
    partial class WorkspaceToolbarView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceToolbarView));
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.ExchangeListImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.PermissionNewContentButton = new DevExpress.XtraEditors.SimpleButton();
            this.LabelUserItems = new DevExpress.XtraEditors.LabelControl();
            this.UserItemsFilterImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.LabelExchange = new DevExpress.XtraEditors.LabelControl();
            this.AddToQueueButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForExchangeList = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForLabelExchange = new DevExpress.XtraLayout.LayoutControlItem();
            this.UserItemsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLabelUserItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSetPermissionToNewContent = new DevExpress.XtraLayout.LayoutControlItem();
            this.exchangeNameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeListImageComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserItemsFilterImageComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLabelExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserItemsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLabelUserItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSetPermissionToNewContent)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // ExchangeListImageComboEdit
            // 
            this.ExchangeListImageComboEdit.AllowDrop = true;
            this.ExchangeListImageComboEdit.Location = new System.Drawing.Point(215, 4);
            this.ExchangeListImageComboEdit.Name = "ExchangeListImageComboEdit";
            this.ExchangeListImageComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ExchangeListImageComboEdit.Properties.SmallImages = this.imageCollection1;
            this.ExchangeListImageComboEdit.Size = new System.Drawing.Size(162, 20);
            this.ExchangeListImageComboEdit.StyleController = this.layoutControl1;
            this.ExchangeListImageComboEdit.TabIndex = 4;
            this.ExchangeListImageComboEdit.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.imageComboBoxEdit1_DrawItem);
            this.ExchangeListImageComboEdit.SelectedValueChanged += new System.EventHandler(this.imageComboBoxEdit1_SelectedValueChanged);
            this.ExchangeListImageComboEdit.Popup += new System.EventHandler(this.imageComboBoxEdit1_Popup);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.PermissionNewContentButton);
            this.layoutControl1.Controls.Add(this.LabelUserItems);
            this.layoutControl1.Controls.Add(this.UserItemsFilterImageComboEdit);
            this.layoutControl1.Controls.Add(this.ExchangeListImageComboEdit);
            this.layoutControl1.Controls.Add(this.LabelExchange);
            this.layoutControl1.Controls.Add(this.AddToQueueButton);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1050, 28);
            this.layoutControl1.TabIndex = 13;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // PermissionNewContentButton
            // 
            this.PermissionNewContentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PermissionNewContentButton.Appearance.Options.UseTextOptions = true;
            this.PermissionNewContentButton.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.PermissionNewContentButton.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.permissionNewContent;
            this.PermissionNewContentButton.Location = new System.Drawing.Point(739, 2);
            this.PermissionNewContentButton.Name = "PermissionNewContentButton";
            this.PermissionNewContentButton.Size = new System.Drawing.Size(160, 25);
            this.PermissionNewContentButton.StyleController = this.layoutControl1;
            this.PermissionNewContentButton.TabIndex = 17;
            this.PermissionNewContentButton.Text = "permission new content";
            this.PermissionNewContentButton.Click += new System.EventHandler(this.PermissionNewContentButton_Click);
            // 
            // LabelUserItems
            // 
            this.LabelUserItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelUserItems.Location = new System.Drawing.Point(7, 7);
            this.LabelUserItems.Name = "LabelUserItems";
            this.LabelUserItems.Size = new System.Drawing.Size(26, 13);
            this.LabelUserItems.StyleController = this.layoutControl1;
            this.LabelUserItems.TabIndex = 16;
            this.LabelUserItems.Text = "view:";
            // 
            // UserItemsFilterImageComboEdit
            // 
            this.UserItemsFilterImageComboEdit.Location = new System.Drawing.Point(44, 4);
            this.UserItemsFilterImageComboEdit.Name = "UserItemsFilterImageComboEdit";
            this.UserItemsFilterImageComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UserItemsFilterImageComboEdit.Size = new System.Drawing.Size(98, 20);
            this.UserItemsFilterImageComboEdit.StyleController = this.layoutControl1;
            this.UserItemsFilterImageComboEdit.TabIndex = 15;
            this.UserItemsFilterImageComboEdit.SelectedIndexChanged += new System.EventHandler(this.UserItemsFilterImageComboEdit_SelectedIndexChanged);
            // 
            // LabelExchange
            // 
            this.LabelExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelExchange.Location = new System.Drawing.Point(153, 7);
            this.LabelExchange.Name = "LabelExchange";
            this.LabelExchange.Size = new System.Drawing.Size(51, 13);
            this.LabelExchange.StyleController = this.layoutControl1;
            this.LabelExchange.TabIndex = 11;
            this.LabelExchange.Text = "exchange:";
            // 
            // AddToQueueButton
            // 
            this.AddToQueueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddToQueueButton.Appearance.Options.UseTextOptions = true;
            this.AddToQueueButton.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.AddToQueueButton.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.addToQueue;
            this.AddToQueueButton.Location = new System.Drawing.Point(950, 2);
            this.AddToQueueButton.Name = "AddToQueueButton";
            this.AddToQueueButton.Size = new System.Drawing.Size(200, 24);
            this.AddToQueueButton.StyleController = this.layoutControl1;
            this.AddToQueueButton.TabIndex = 12;
            this.AddToQueueButton.Text = "add changes to queue";
            this.AddToQueueButton.Click += new System.EventHandler(this.AddToQueueButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForExchangeList,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.ItemForLabelExchange,
            this.UserItemsLayoutItem,
            this.ItemForLabelUserItems,
            this.ItemForSetPermissionToNewContent});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1050, 28);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForExchangeList
            // 
            this.ItemForExchangeList.Control = this.ExchangeListImageComboEdit;
            this.ItemForExchangeList.CustomizationFormText = "layoutControlItem1";
            this.ItemForExchangeList.Location = new System.Drawing.Point(208, 0);
            this.ItemForExchangeList.MaxSize = new System.Drawing.Size(173, 25);
            this.ItemForExchangeList.MinSize = new System.Drawing.Size(173, 25);
            this.ItemForExchangeList.Name = "ItemForExchangeList";
            this.ItemForExchangeList.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 0);
            this.ItemForExchangeList.Size = new System.Drawing.Size(173, 26);
            this.ItemForExchangeList.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExchangeList.Text = "ItemForExchangeList";
            this.ItemForExchangeList.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeList.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeList.TextToControlDistance = 0;
            this.ItemForExchangeList.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.AddToQueueButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(950, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(200, 25);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(200, 25);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 5, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(200, 26);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(381, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(356, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForLabelExchange
            // 
            this.ItemForLabelExchange.Control = this.LabelExchange;
            this.ItemForLabelExchange.CustomizationFormText = "layoutControlItem7";
            this.ItemForLabelExchange.Location = new System.Drawing.Point(146, 0);
            this.ItemForLabelExchange.Name = "ItemForLabelExchange";
            this.ItemForLabelExchange.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.ItemForLabelExchange.Size = new System.Drawing.Size(62, 26);
            this.ItemForLabelExchange.Text = "ItemForLabelExchange";
            this.ItemForLabelExchange.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLabelExchange.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLabelExchange.TextToControlDistance = 0;
            this.ItemForLabelExchange.TextVisible = false;
            // 
            // UserItemsLayoutItem
            // 
            this.UserItemsLayoutItem.Control = this.UserItemsFilterImageComboEdit;
            this.UserItemsLayoutItem.CustomizationFormText = "show";
            this.UserItemsLayoutItem.Location = new System.Drawing.Point(37, 0);
            this.UserItemsLayoutItem.MaxSize = new System.Drawing.Size(109, 23);
            this.UserItemsLayoutItem.MinSize = new System.Drawing.Size(109, 23);
            this.UserItemsLayoutItem.Name = "UserItemsLayoutItem";
            this.UserItemsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 0);
            this.UserItemsLayoutItem.Size = new System.Drawing.Size(109, 26);
            this.UserItemsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.UserItemsLayoutItem.Text = "show";
            this.UserItemsLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.UserItemsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.UserItemsLayoutItem.TextToControlDistance = 0;
            this.UserItemsLayoutItem.TextVisible = false;
            // 
            // ItemForLabelUserItems
            // 
            this.ItemForLabelUserItems.Control = this.LabelUserItems;
            this.ItemForLabelUserItems.CustomizationFormText = "ItemForLabelUserItems";
            this.ItemForLabelUserItems.Location = new System.Drawing.Point(0, 0);
            this.ItemForLabelUserItems.Name = "ItemForLabelUserItems";
            this.ItemForLabelUserItems.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.ItemForLabelUserItems.Size = new System.Drawing.Size(37, 26);
            this.ItemForLabelUserItems.Text = "ItemForLabelUserItems";
            this.ItemForLabelUserItems.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLabelUserItems.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLabelUserItems.TextToControlDistance = 0;
            this.ItemForLabelUserItems.TextVisible = false;
            // 
            // ItemForSetPermissionToNewContent
            // 
            this.ItemForSetPermissionToNewContent.Control = this.PermissionNewContentButton;
            this.ItemForSetPermissionToNewContent.CustomizationFormText = "ItemForSetPermissionToNewContent";
            this.ItemForSetPermissionToNewContent.Location = new System.Drawing.Point(737, 0);
            this.ItemForSetPermissionToNewContent.MaxSize = new System.Drawing.Size(160, 26);
            this.ItemForSetPermissionToNewContent.MinSize = new System.Drawing.Size(160, 26);
            this.ItemForSetPermissionToNewContent.Name = "ItemForSetPermissionToNewContent";
            this.ItemForSetPermissionToNewContent.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForSetPermissionToNewContent.Size = new System.Drawing.Size(160, 26);
            this.ItemForSetPermissionToNewContent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSetPermissionToNewContent.Text = "ItemForSetPermissionToNewContent";
            this.ItemForSetPermissionToNewContent.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSetPermissionToNewContent.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSetPermissionToNewContent.TextToControlDistance = 0;
            this.ItemForSetPermissionToNewContent.TextVisible = false;
            this.ItemForSetPermissionToNewContent.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // exchangeNameToolTipController
            // 
            this.exchangeNameToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.exchangeNameToolTipController_GetActiveObjectInfo);
            // 
            // WorkspaceToolbarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.layoutControl1);
            this.Name = "WorkspaceToolbarView";
            this.Size = new System.Drawing.Size(1050, 28);
            this.exchangeNameToolTipController.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeListImageComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserItemsFilterImageComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLabelExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserItemsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLabelUserItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSetPermissionToNewContent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.ImageComboBoxEdit ExchangeListImageComboEdit;
        private DevExpress.Utils.ToolTipController exchangeNameToolTipController;
        private DevExpress.XtraEditors.SimpleButton AddToQueueButton;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeList;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl LabelExchange;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLabelExchange;
        private DevExpress.XtraEditors.ImageComboBoxEdit UserItemsFilterImageComboEdit;
        private DevExpress.XtraLayout.LayoutControlItem UserItemsLayoutItem;
        private DevExpress.XtraEditors.LabelControl LabelUserItems;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLabelUserItems;
        private DevExpress.XtraEditors.SimpleButton PermissionNewContentButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSetPermissionToNewContent;
    }
}
