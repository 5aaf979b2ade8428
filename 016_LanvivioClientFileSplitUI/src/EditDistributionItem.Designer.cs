namespace Lanvivio.Client.FileSplit.UI
{
    partial class EditDistributionItem
    {
        private System.ComponentModel.IContainer components = null;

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
            this.editDistributionItemLayout = new DevExpress.XtraLayout.LayoutControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.uniqueIdentifierName = new DevExpress.XtraEditors.LabelControl();
            this.itemsDataNavigator = new DevExpress.XtraEditors.DataNavigator();
            this.editDistribItemLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.dataNavigatorLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.bottomEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.itemSettingsControl = new Lanvivio.Client.FileSplit.UI.Controls.EditDistributionItemSettingsControl();
            this.itemFieldsControl = new Lanvivio.Client.FileSplit.UI.Controls.EditDistributionItemFieldsControl();
            this.fieldslayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsLayout = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.editDistributionItemLayout)).BeginInit();
            this.editDistributionItemLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editDistribItemLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNavigatorLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButtonLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldslayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // editDistributionItemLayout
            // 
            this.editDistributionItemLayout.Controls.Add(this.cancelButton);
            this.editDistributionItemLayout.Controls.Add(this.saveButton);
            this.editDistributionItemLayout.Controls.Add(this.itemSettingsControl);
            this.editDistributionItemLayout.Controls.Add(this.itemFieldsControl);
            this.editDistributionItemLayout.Controls.Add(this.uniqueIdentifierName);
            this.editDistributionItemLayout.Controls.Add(this.itemsDataNavigator);
            this.editDistributionItemLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editDistributionItemLayout.Location = new System.Drawing.Point(0, 0);
            this.editDistributionItemLayout.Name = "editDistributionItemLayout";
            this.editDistributionItemLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(803, 432, 650, 400);
            this.editDistributionItemLayout.Root = this.editDistribItemLayoutGroup;
            this.editDistributionItemLayout.Size = new System.Drawing.Size(749, 727);
            this.editDistributionItemLayout.TabIndex = 1;
            this.editDistributionItemLayout.Text = "layoutControl1";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(669, 693);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(68, 22);
            this.cancelButton.StyleController = this.editDistributionItemLayout;
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(595, 693);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(70, 22);
            this.saveButton.StyleController = this.editDistributionItemLayout;
            this.saveButton.TabIndex = 10;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // uniqueIdentifierName
            // 
            this.uniqueIdentifierName.AutoEllipsis = true;
            this.uniqueIdentifierName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.uniqueIdentifierName.Location = new System.Drawing.Point(12, 12);
            this.uniqueIdentifierName.Name = "uniqueIdentifierName";
            this.uniqueIdentifierName.Size = new System.Drawing.Size(725, 13);
            this.uniqueIdentifierName.StyleController = this.editDistributionItemLayout;
            this.uniqueIdentifierName.TabIndex = 7;
            this.uniqueIdentifierName.TextChanged += new System.EventHandler(this.uniqueIdentifierName_TextChanged);
            // 
            // itemsDataNavigator
            // 
            this.itemsDataNavigator.Buttons.Append.Visible = false;
            this.itemsDataNavigator.Buttons.CancelEdit.Visible = false;
            this.itemsDataNavigator.Buttons.EndEdit.Visible = false;
            this.itemsDataNavigator.Buttons.NextPage.Visible = false;
            this.itemsDataNavigator.Buttons.PrevPage.Visible = false;
            this.itemsDataNavigator.Buttons.Remove.Visible = false;
            this.itemsDataNavigator.Location = new System.Drawing.Point(12, 670);
            this.itemsDataNavigator.Name = "itemsDataNavigator";
            this.itemsDataNavigator.Size = new System.Drawing.Size(178, 19);
            this.itemsDataNavigator.StyleController = this.editDistributionItemLayout;
            this.itemsDataNavigator.TabIndex = 6;
            this.itemsDataNavigator.Text = "dataNavigator1";
            this.itemsDataNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            this.itemsDataNavigator.TextStringFormat = "Item {0} of {1}";
            this.itemsDataNavigator.Visible = false;
            this.itemsDataNavigator.PositionChanged += new System.EventHandler(this.itemsDataNavigator_PositionChanged);
            this.itemsDataNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.itemsDataNavigator_ButtonClick);
            // 
            // editDistribItemLayoutGroup
            // 
            this.editDistribItemLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.editDistribItemLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.dataNavigatorLayout,
            this.layoutControlItem1,
            this.fieldslayout,
            this.settingsLayout,
            this.saveButtonLayout,
            this.cancelButtonLayout,
            this.bottomEmptySpace});
            this.editDistribItemLayoutGroup.Name = "Root";
            this.editDistribItemLayoutGroup.Size = new System.Drawing.Size(749, 727);
            this.editDistribItemLayoutGroup.TextVisible = false;
            // 
            // dataNavigatorLayout
            // 
            this.dataNavigatorLayout.Control = this.itemsDataNavigator;
            this.dataNavigatorLayout.CustomizationFormText = "layoutControlItem3";
            this.dataNavigatorLayout.Location = new System.Drawing.Point(0, 658);
            this.dataNavigatorLayout.Name = "dataNavigatorLayout";
            this.dataNavigatorLayout.Size = new System.Drawing.Size(729, 23);
            this.dataNavigatorLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.dataNavigatorLayout.TextSize = new System.Drawing.Size(0, 0);
            this.dataNavigatorLayout.TextVisible = false;
            this.dataNavigatorLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uniqueIdentifierName;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(729, 17);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // saveButtonLayout
            // 
            this.saveButtonLayout.Control = this.saveButton;
            this.saveButtonLayout.CustomizationFormText = "saveButtonLayout";
            this.saveButtonLayout.Location = new System.Drawing.Point(583, 681);
            this.saveButtonLayout.MaxSize = new System.Drawing.Size(74, 26);
            this.saveButtonLayout.MinSize = new System.Drawing.Size(74, 26);
            this.saveButtonLayout.Name = "saveButtonLayout";
            this.saveButtonLayout.Size = new System.Drawing.Size(74, 26);
            this.saveButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.saveButtonLayout.TextVisible = false;
            // 
            // cancelButtonLayout
            // 
            this.cancelButtonLayout.Control = this.cancelButton;
            this.cancelButtonLayout.CustomizationFormText = "cancelButtonLayout";
            this.cancelButtonLayout.Location = new System.Drawing.Point(657, 681);
            this.cancelButtonLayout.MaxSize = new System.Drawing.Size(72, 26);
            this.cancelButtonLayout.MinSize = new System.Drawing.Size(72, 26);
            this.cancelButtonLayout.Name = "cancelButtonLayout";
            this.cancelButtonLayout.Size = new System.Drawing.Size(72, 26);
            this.cancelButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonLayout.TextVisible = false;
            // 
            // bottomEmptySpace
            // 
            this.bottomEmptySpace.AllowHotTrack = false;
            this.bottomEmptySpace.CustomizationFormText = "bottomEmptySpace";
            this.bottomEmptySpace.Location = new System.Drawing.Point(0, 681);
            this.bottomEmptySpace.Name = "bottomEmptySpace";
            this.bottomEmptySpace.Size = new System.Drawing.Size(583, 26);
            this.bottomEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // itemSettingsControl
            // 
            this.itemSettingsControl.Location = new System.Drawing.Point(311, 29);
            this.itemSettingsControl.MinimumSize = new System.Drawing.Size(325, 347);
            this.itemSettingsControl.Name = "itemSettingsControl";
            this.itemSettingsControl.Size = new System.Drawing.Size(426, 637);
            this.itemSettingsControl.TabIndex = 9;
            // 
            // itemFieldsControl
            // 
            this.itemFieldsControl.Location = new System.Drawing.Point(12, 29);
            this.itemFieldsControl.Name = "itemFieldsControl";
            this.itemFieldsControl.Size = new System.Drawing.Size(295, 637);
            this.itemFieldsControl.TabIndex = 8;
            // 
            // fieldslayout
            // 
            this.fieldslayout.Control = this.itemFieldsControl;
            this.fieldslayout.CustomizationFormText = "layoutControlItem2";
            this.fieldslayout.Location = new System.Drawing.Point(0, 17);
            this.fieldslayout.Name = "fieldslayout";
            this.fieldslayout.Size = new System.Drawing.Size(299, 641);
            this.fieldslayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.fieldslayout.TextSize = new System.Drawing.Size(0, 0);
            this.fieldslayout.TextVisible = false;
            // 
            // settingsLayout
            // 
            this.settingsLayout.Control = this.itemSettingsControl;
            this.settingsLayout.CustomizationFormText = "layoutControlItem3";
            this.settingsLayout.Location = new System.Drawing.Point(299, 17);
            this.settingsLayout.Name = "settingsLayout";
            this.settingsLayout.Size = new System.Drawing.Size(430, 641);
            this.settingsLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.settingsLayout.TextSize = new System.Drawing.Size(0, 0);
            this.settingsLayout.TextVisible = false;
            // 
            // EditDistributionItem
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(749, 727);
            this.Controls.Add(this.editDistributionItemLayout);
            this.IconOptions.Icon = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.MinimumSize = new System.Drawing.Size(751, 759);
            this.Name = "EditDistributionItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Posting Item";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditDistributionItem_FormClosing);
            this.Load += new System.EventHandler(this.EditDistributionItem_Load);
            this.Shown += new System.EventHandler(this.EditDistributionItem_Shown);
            this.EnabledChanged += new System.EventHandler(this.EditDistributionItem_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.editDistributionItemLayout)).EndInit();
            this.editDistributionItemLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDistribItemLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNavigatorLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButtonLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldslayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLayout)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl editDistributionItemLayout;
        private DevExpress.XtraLayout.LayoutControlGroup editDistribItemLayoutGroup;
        private DevExpress.XtraEditors.DataNavigator itemsDataNavigator;
        private DevExpress.XtraLayout.LayoutControlItem dataNavigatorLayout;
        private DevExpress.XtraEditors.LabelControl uniqueIdentifierName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private Lanvivio.Client.FileSplit.UI.Controls.EditDistributionItemFieldsControl itemFieldsControl;
        private DevExpress.XtraLayout.LayoutControlItem fieldslayout;
        private Lanvivio.Client.FileSplit.UI.Controls.EditDistributionItemSettingsControl itemSettingsControl;
        private DevExpress.XtraLayout.LayoutControlItem settingsLayout;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraLayout.LayoutControlItem saveButtonLayout;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayout;
        private DevExpress.XtraLayout.EmptySpaceItem bottomEmptySpace;
    }
}
