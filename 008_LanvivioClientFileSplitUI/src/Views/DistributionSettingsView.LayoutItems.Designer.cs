namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, Lanvivio.Client.FileSplit.UI.Interface.IDistributionSettingsView, Lanvivio.Client.FileSplit.UI.Interface.IValueSetBase, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Initializes the component part3.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.txtBeforeFolderNameLookUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtBeforeFolderNameLookUp.Name = "txtBeforeFolderNameLookUp";
            this.txtBeforeFolderNameLookUp.Size = new System.Drawing.Size(165, 26);
            this.txtBeforeFolderNameLookUp.TabIndex = 13;
            // 
            // txtBeforeFileNameasPdf
            // 
            this.txtBeforeFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FileNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FileNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFileNameasPdf.Location = new System.Drawing.Point(116, 413);
            this.txtBeforeFileNameasPdf.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtBeforeFileNameasPdf.Name = "txtBeforeFileNameasPdf";
            this.txtBeforeFileNameasPdf.Size = new System.Drawing.Size(252, 26);
            this.txtBeforeFileNameasPdf.TabIndex = 12;
            // 
            // SaveasSetButton
            // 
            this.SaveasSetButton.Location = new System.Drawing.Point(496, 34);
            this.SaveasSetButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SaveasSetButton.Name = "SaveasSetButton";
            this.SaveasSetButton.Size = new System.Drawing.Size(139, 28);
            this.SaveasSetButton.TabIndex = 7;
            this.SaveasSetButton.Text = "Save as set...";
            this.SaveasSetButton.Click += new System.EventHandler(this.btnSaveasDefault_Click);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Appearance.Options.UseFont = true;
            this.TitleLabel.Location = new System.Drawing.Point(345, 6);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(174, 19);
            this.TitleLabel.TabIndex = 4;
            this.TitleLabel.Text = "Distribution Settings";
            // 
            // ManageSettingsButton
            // 
            this.ManageSettingsButton.Location = new System.Drawing.Point(640, 34);
            this.ManageSettingsButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ManageSettingsButton.Name = "ManageSettingsButton";
            this.ManageSettingsButton.Size = new System.Drawing.Size(100, 28);
            this.ManageSettingsButton.TabIndex = 7;
            this.ManageSettingsButton.Text = "Manage...";
            this.ManageSettingsButton.Click += new System.EventHandler(this.ManageSettingsButton_Click);
            // 
            // CustomAlertSubjectTextEdit
            // 
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "AlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.EditValue = "Use default Message text";
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(244, 1315);
            this.CustomAlertSubjectTextEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(650, 26);
            this.CustomAlertSubjectTextEdit.TabIndex = 12;
            // 
            // SaveSetting
            // 
            this.SaveSetting.Location = new System.Drawing.Point(394, 34);
            this.SaveSetting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SaveSetting.Name = "SaveSetting";
            this.SaveSetting.Size = new System.Drawing.Size(97, 28);
            this.SaveSetting.TabIndex = 7;
            this.SaveSetting.Text = "Save";
            this.SaveSetting.Click += new System.EventHandler(this.SaveSetting_Click);
            // 
            // ItemForTitle
            // 
            this.ItemForTitle.Control = this.TitleLabel;
            this.ItemForTitle.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ItemForTitle.CustomizationFormText = "layoutControlItem1";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForTitle.Size = new System.Drawing.Size(578, 18);
            this.ItemForTitle.Text = "ItemForTitle";
            this.ItemForTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForTitle.TextToControlDistance = 0;
            this.ItemForTitle.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.txtBeforeFolderNameLookUp;
            this.layoutControlItem10.CustomizationFormText = "Folder Name Lookup";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem10.Size = new System.Drawing.Size(226, 25);
            this.layoutControlItem10.Text = "Folder:";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(106, 20);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.chkMappingColumn1;
            this.layoutControlItem21.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(37, 24);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem21.Size = new System.Drawing.Size(28, 24);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.txtAfterFolderNameLookUp;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem14.Size = new System.Drawing.Size(225, 25);
            this.layoutControlItem14.Text = "layoutControlItem14";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextToControlDistance = 0;
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup6,
            this.GroupItemForSettings,
            this.ItemGroupForNamingConventions,
            this.ItemGroupForAttributes,
            this.ItemForNamingConventions,
            this.ItemForNamingConventionHelp,
            this.emptySpaceItem14,
            this.layoutControlItem27});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 1462);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSettings,
            this.emptySpaceItemSettingsLabel,
            this.ItemForDefaultButton,
            this.ItemForLineSeparatorOne,
            this.NoSavedSetsGroup,
            this.SavedSetsGroup});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(898, 137);
            this.layoutControlGroup6.Text = "layoutControlGroup6";
            this.layoutControlGroup6.TextVisible = false;
            // 
            // ItemForSettings
            // 
            this.ItemForSettings.Control = this.SettingsLabel;
            this.ItemForSettings.CustomizationFormText = "ItemForSettings";
            this.ItemForSettings.Location = new System.Drawing.Point(0, 111);
            this.ItemForSettings.Name = "ItemForSettings";
            this.ItemForSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSettings.Size = new System.Drawing.Size(144, 26);
            this.ItemForSettings.Text = "ItemForSettings";
            this.ItemForSettings.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSettings.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSettings.TextToControlDistance = 0;
            this.ItemForSettings.TextVisible = false;
            // 
            // emptySpaceItemSettingsLabel
            // 
            this.emptySpaceItemSettingsLabel.CustomizationFormText = "emptySpaceItemSettingsLabel";
            this.emptySpaceItemSettingsLabel.Location = new System.Drawing.Point(144, 111);
            this.emptySpaceItemSettingsLabel.Name = "emptySpaceItemSettingsLabel";
            this.emptySpaceItemSettingsLabel.Size = new System.Drawing.Size(754, 26);
            this.emptySpaceItemSettingsLabel.Text = "emptySpaceItemSettingsLabel";
            this.emptySpaceItemSettingsLabel.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForDefaultButton
            // 
            this.ItemForDefaultButton.Control = this.chkDefault;
            this.ItemForDefaultButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ItemForDefaultButton.CustomizationFormText = "Default";
            this.ItemForDefaultButton.Location = new System.Drawing.Point(0, 63);
            this.ItemForDefaultButton.Name = "ItemForDefaultButton";
            this.ItemForDefaultButton.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 0);
            this.ItemForDefaultButton.Size = new System.Drawing.Size(898, 27);
            this.ItemForDefaultButton.Text = "Default";
            this.ItemForDefaultButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDefaultButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDefaultButton.TextToControlDistance = 0;
            this.ItemForDefaultButton.TextVisible = false;
            // 
            // ItemForLineSeparatorOne
            // 
            this.ItemForLineSeparatorOne.Control = this.LineSeparatorPictureBox;
            this.ItemForLineSeparatorOne.CustomizationFormText = "layoutControlItem17";
            this.ItemForLineSeparatorOne.Location = new System.Drawing.Point(0, 90);
            this.ItemForLineSeparatorOne.MaxSize = new System.Drawing.Size(0, 21);
            this.ItemForLineSeparatorOne.MinSize = new System.Drawing.Size(101, 21);
            this.ItemForLineSeparatorOne.Name = "ItemForLineSeparatorOne";
            this.ItemForLineSeparatorOne.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForLineSeparatorOne.Size = new System.Drawing.Size(898, 21);
            this.ItemForLineSeparatorOne.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForLineSeparatorOne.Text = "ItemForLineSeparatorOne";
            this.ItemForLineSeparatorOne.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLineSeparatorOne.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLineSeparatorOne.TextToControlDistance = 0;
            this.ItemForLineSeparatorOne.TextVisible = false;
            // 
            // NoSavedSetsGroup
            // 
            this.NoSavedSetsGroup.CustomizationFormText = "NoSavedSetsGroup";
            this.NoSavedSetsGroup.GroupBordersVisible = false;
            this.NoSavedSetsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFormCompleteLabel,
            this.ItemForNoSettingsSaveButton,
            this.ItemForSettingHelpLink,
            this.EmptyItemNextToHelpLink});
            this.NoSavedSetsGroup.Location = new System.Drawing.Point(0, 0);
            this.NoSavedSetsGroup.Name = "NoSavedSetsGroup";
            this.NoSavedSetsGroup.Size = new System.Drawing.Size(898, 30);
            this.NoSavedSetsGroup.Text = "NoSavedSetsGroup";
            // 
            // ItemForFormCompleteLabel
            // 
            this.ItemForFormCompleteLabel.Control = this.CompleteFormLabel;
            this.ItemForFormCompleteLabel.CustomizationFormText = "layoutControlItem3";
            this.ItemForFormCompleteLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForFormCompleteLabel.Name = "ItemForFormCompleteLabel";
            this.ItemForFormCompleteLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 5, 5);
            this.ItemForFormCompleteLabel.Size = new System.Drawing.Size(596, 30);
            this.ItemForFormCompleteLabel.Text = "ItemForFormCompleteLabel";
            this.ItemForFormCompleteLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFormCompleteLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFormCompleteLabel.TextToControlDistance = 0;
            this.ItemForFormCompleteLabel.TextVisible = false;
            // 
            // ItemForNoSettingsSaveButton
            // 
            this.ItemForNoSettingsSaveButton.Control = this.SaveButton;
            this.ItemForNoSettingsSaveButton.CustomizationFormText = "Complete the form below. If you want to use these settings for future postings, " +
    "click";
            this.ItemForNoSettingsSaveButton.Location = new System.Drawing.Point(596, 0);
            this.ItemForNoSettingsSaveButton.MaxSize = new System.Drawing.Size(63, 25);
            this.ItemForNoSettingsSaveButton.MinSize = new System.Drawing.Size(63, 25);
            this.ItemForNoSettingsSaveButton.Name = "ItemForNoSettingsSaveButton";
            this.ItemForNoSettingsSaveButton.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.ItemForNoSettingsSaveButton.Size = new System.Drawing.Size(63, 30);
            this.ItemForNoSettingsSaveButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNoSettingsSaveButton.Text = "ItemForNoSettingsSaveButton";
            this.ItemForNoSettingsSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoSettingsSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoSettingsSaveButton.TextToControlDistance = 0;
            this.ItemForNoSettingsSaveButton.TextVisible = false;
            // 
            // ItemForSettingHelpLink
            // 
            this.ItemForSettingHelpLink.Control = this.SettingsHelpLinkEdit;
            this.ItemForSettingHelpLink.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.ItemForSettingHelpLink.CustomizationFormText = "layoutControlItem27";
            this.ItemForSettingHelpLink.Location = new System.Drawing.Point(659, 0);
            this.ItemForSettingHelpLink.Name = "ItemForSettingHelpLink";
            this.ItemForSettingHelpLink.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.ItemForSettingHelpLink.Size = new System.Drawing.Size(179, 30);
            this.ItemForSettingHelpLink.Text = "ItemForSettingHelpLink";
            this.ItemForSettingHelpLink.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSettingHelpLink.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSettingHelpLink.TextToControlDistance = 0;
            this.ItemForSettingHelpLink.TextVisible = false;
            // 
            // EmptyItemNextToHelpLink
            // 
            this.EmptyItemNextToHelpLink.CustomizationFormText = "emptySpaceItem12";
            this.EmptyItemNextToHelpLink.Location = new System.Drawing.Point(838, 0);
            this.EmptyItemNextToHelpLink.Name = "EmptyItemNextToHelpLink";
            this.EmptyItemNextToHelpLink.Size = new System.Drawing.Size(60, 30);
            this.EmptyItemNextToHelpLink.Text = "EmptyItemNextToHelpLink";
            this.EmptyItemNextToHelpLink.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SavedSetsGroup
            // 
            this.SavedSetsGroup.CustomizationFormText = "SavedSetsGroup";
            this.SavedSetsGroup.GroupBordersVisible = false;
            this.SavedSetsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFillOutFormLabel,
            this.ItemForValueSets,
            this.ItemForSaveButton,
            this.ItemForSaveAsButton,
            this.ItemForManageButton,
            this.EmptyItemNextToManage});
            this.SavedSetsGroup.Location = new System.Drawing.Point(0, 30);
            this.SavedSetsGroup.Name = "SavedSetsGroup";
            this.SavedSetsGroup.Size = new System.Drawing.Size(898, 33);
            this.SavedSetsGroup.Text = "SavedSetsGroup";
            // 
            // ItemForFillOutFormLabel
            // 
            this.ItemForFillOutFormLabel.Control = this.FillOutFormLabel;
            this.ItemForFillOutFormLabel.CustomizationFormText = "layoutControlItem4";
            this.ItemForFillOutFormLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForFillOutFormLabel.Name = "ItemForFillOutFormLabel";
            this.ItemForFillOutFormLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 5, 5);
            this.ItemForFillOutFormLabel.Size = new System.Drawing.Size(171, 33);
            this.ItemForFillOutFormLabel.Text = "ItemForFillOutFormLabel";
            this.ItemForFillOutFormLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFillOutFormLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFillOutFormLabel.TextToControlDistance = 0;
            this.ItemForFillOutFormLabel.TextVisible = false;
            // 
            // ItemForValueSets
            // 
            this.ItemForValueSets.Control = this.imagecmbSavedDefaultValue;
            this.ItemForValueSets.CustomizationFormText = ".";
            this.ItemForValueSets.Location = new System.Drawing.Point(171, 0);
            this.ItemForValueSets.MinSize = new System.Drawing.Size(55, 25);
            this.ItemForValueSets.Name = "ItemForValueSets";
            this.ItemForValueSets.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 0);
            this.ItemForValueSets.Size = new System.Drawing.Size(219, 33);
            this.ItemForValueSets.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForValueSets.Text = "ItemForValueSets";
            this.ItemForValueSets.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForValueSets.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForValueSets.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForValueSets.TextToControlDistance = 0;
            this.ItemForValueSets.TextVisible = false;
            // 
            // ItemForSaveButton
            // 
            this.ItemForSaveButton.Control = this.SaveSetting;
            this.ItemForSaveButton.CustomizationFormText = "layoutControlItem31";
            this.ItemForSaveButton.Location = new System.Drawing.Point(390, 0);
            this.ItemForSaveButton.Name = "ItemForSaveButton";
            this.ItemForSaveButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSaveButton.Size = new System.Drawing.Size(102, 33);
            this.ItemForSaveButton.Text = "ItemForSaveButton";
            this.ItemForSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveButton.TextToControlDistance = 0;
            this.ItemForSaveButton.TextVisible = false;
            // 
            // ItemForSaveAsButton
            // 
            this.ItemForSaveAsButton.Control = this.SaveasSetButton;
            this.ItemForSaveAsButton.CustomizationFormText = "layoutControlItem4";
            this.ItemForSaveAsButton.Location = new System.Drawing.Point(492, 0);
            this.ItemForSaveAsButton.Name = "ItemForSaveAsButton";
            this.ItemForSaveAsButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSaveAsButton.Size = new System.Drawing.Size(144, 33);
            this.ItemForSaveAsButton.Text = "ItemForSaveAsButton";
            this.ItemForSaveAsButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveAsButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveAsButton.TextToControlDistance = 0;
            this.ItemForSaveAsButton.TextVisible = false;
            // 
            // ItemForManageButton
            // 
            this.ItemForManageButton.Control = this.ManageSettingsButton;
            this.ItemForManageButton.CustomizationFormText = "layoutControlItem30";
            this.ItemForManageButton.Location = new System.Drawing.Point(636, 0);
            this.ItemForManageButton.Name = "ItemForManageButton";
            this.ItemForManageButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForManageButton.Size = new System.Drawing.Size(105, 33);
            this.ItemForManageButton.Text = "ItemForManageButton";
            this.ItemForManageButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForManageButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForManageButton.TextToControlDistance = 0;
            this.ItemForManageButton.TextVisible = false;
            // 
            // EmptyItemNextToManage
            // 
            this.EmptyItemNextToManage.CustomizationFormText = "emptySpaceItem2";
            this.EmptyItemNextToManage.Location = new System.Drawing.Point(741, 0);
            this.EmptyItemNextToManage.Name = "EmptyItemNextToManage";
            this.EmptyItemNextToManage.Size = new System.Drawing.Size(157, 33);
            this.EmptyItemNextToManage.Text = "EmptyItemNextToManage";
            this.EmptyItemNextToManage.TextSize = new System.Drawing.Size(0, 0);
            // 
            // GroupItemForSettings
            // 
            this.GroupItemForSettings.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupItemForSettings.AppearanceGroup.Options.UseFont = true;
            this.GroupItemForSettings.CustomizationFormText = "Settings";
            this.GroupItemForSettings.GroupBordersVisible = false;
            this.GroupItemForSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5});
            this.GroupItemForSettings.Location = new System.Drawing.Point(0, 137);
            this.GroupItemForSettings.Name = "GroupItemForSettings";
            this.GroupItemForSettings.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.GroupItemForSettings.Size = new System.Drawing.Size(898, 118);
            this.GroupItemForSettings.Text = "Posting location";
            this.GroupItemForSettings.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.layoutControlGroup5.AppearanceGroup.Options.UseBorderColor = true;
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemUploadCheckEdit,
            this.ItemForExchangeImageCombo,
            this.emptySpaceItemExchangeList,
            this.ItemForDestinationFolder,
            this.ItemForNameMatch,
            this.ItemForSelectFolder,
            this.ItemForExampleFolder,
            this.EmptyItemForSavePDFCopy,
            this.ItemForSavePdfCopyCheck,
            this.ItemForLocalFilePath,
            this.ItemForBrowseButton,
            this.emptySpaceItem2,
            this.emptySpaceItem17,
            this.emptySpaceItem4,
            this.layoutControlItem12});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(898, 118);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // ItemUploadCheckEdit
            // 
            this.ItemUploadCheckEdit.Control = this.UploadCheckEdit;
            this.ItemUploadCheckEdit.CustomizationFormText = "* Upload";
            this.ItemUploadCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.ItemUploadCheckEdit.MaxSize = new System.Drawing.Size(145, 25);
            this.ItemUploadCheckEdit.MinSize = new System.Drawing.Size(145, 25);
            this.ItemUploadCheckEdit.Name = "ItemUploadCheckEdit";
            this.ItemUploadCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.ItemUploadCheckEdit.Size = new System.Drawing.Size(145, 25);
            this.ItemUploadCheckEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemUploadCheckEdit.Text = "Upload to Exchange*:";
            this.ItemUploadCheckEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemUploadCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemUploadCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemUploadCheckEdit.TextToControlDistance = 0;
            this.ItemUploadCheckEdit.TextVisible = false;
            // 
            // ItemForExchangeImageCombo
            // 
            this.ItemForExchangeImageCombo.Control = this.workspaceImageCombo;
            this.ItemForExchangeImageCombo.CustomizationFormText = "* Workspace";
            this.ItemForExchangeImageCombo.Location = new System.Drawing.Point(145, 0);
            this.ItemForExchangeImageCombo.MaxSize = new System.Drawing.Size(273, 25);
            this.ItemForExchangeImageCombo.MinSize = new System.Drawing.Size(273, 25);
            this.ItemForExchangeImageCombo.Name = "ItemForExchangeImageCombo";
            this.ItemForExchangeImageCombo.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForExchangeImageCombo.Size = new System.Drawing.Size(273, 25);
            this.ItemForExchangeImageCombo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExchangeImageCombo.Text = "* Exchange:";
            this.ItemForExchangeImageCombo.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeImageCombo.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeImageCombo.TextToControlDistance = 0;
            this.ItemForExchangeImageCombo.TextVisible = false;
            // 
            // emptySpaceItemExchangeList
            // 
            this.emptySpaceItemExchangeList.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItemExchangeList.Location = new System.Drawing.Point(418, 0);
            this.emptySpaceItemExchangeList.MaxSize = new System.Drawing.Size(129, 25);
            this.emptySpaceItemExchangeList.MinSize = new System.Drawing.Size(129, 25);
            this.emptySpaceItemExchangeList.Name = "emptySpaceItemExchangeList";
            this.emptySpaceItemExchangeList.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.emptySpaceItemExchangeList.Size = new System.Drawing.Size(129, 25);
            this.emptySpaceItemExchangeList.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemExchangeList.Text = "emptySpaceItemExchangeList";
            this.emptySpaceItemExchangeList.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForDestinationFolder
            // 
            this.ItemForDestinationFolder.Control = this.txtFolder;
            this.ItemForDestinationFolder.CustomizationFormText = "Folder (Example)";
            this.ItemForDestinationFolder.Location = new System.Drawing.Point(0, 25);
            this.ItemForDestinationFolder.MaxSize = new System.Drawing.Size(419, 27);
            this.ItemForDestinationFolder.MinSize = new System.Drawing.Size(419, 27);
            this.ItemForDestinationFolder.Name = "ItemForDestinationFolder";
            this.ItemForDestinationFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForDestinationFolder.Size = new System.Drawing.Size(419, 31);
            this.ItemForDestinationFolder.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDestinationFolder.Text = "Destination folder (example):";
            this.ItemForDestinationFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDestinationFolder.TextSize = new System.Drawing.Size(207, 19);
            // 
            // ItemForNameMatch
            // 
            this.ItemForNameMatch.Control = this.cmbFolderColumn;
            this.ItemForNameMatch.CustomizationFormText = "Name Match:";
            this.ItemForNameMatch.Location = new System.Drawing.Point(0, 56);
            this.ItemForNameMatch.MaxSize = new System.Drawing.Size(420, 25);
            this.ItemForNameMatch.MinSize = new System.Drawing.Size(420, 25);
            this.ItemForNameMatch.Name = "ItemForNameMatch";
            this.ItemForNameMatch.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForNameMatch.Size = new System.Drawing.Size(420, 35);
            this.ItemForNameMatch.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNameMatch.Text = "Name Match: ";
            this.ItemForNameMatch.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNameMatch.TextSize = new System.Drawing.Size(207, 19);
            // 
            // ItemForSelectFolder
            // 
            this.ItemForSelectFolder.Control = this.btnSelectFolder;
            this.ItemForSelectFolder.CustomizationFormText = "layoutControlItem44";
            this.ItemForSelectFolder.Location = new System.Drawing.Point(419, 25);
            this.ItemForSelectFolder.MaxSize = new System.Drawing.Size(95, 27);
            this.ItemForSelectFolder.MinSize = new System.Drawing.Size(95, 27);
            this.ItemForSelectFolder.Name = "ItemForSelectFolder";
            this.ItemForSelectFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSelectFolder.Size = new System.Drawing.Size(95, 31);
            this.ItemForSelectFolder.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSelectFolder.Text = "ItemForSelectFolder";
            this.ItemForSelectFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectFolder.TextToControlDistance = 0;
            this.ItemForSelectFolder.TextVisible = false;
            // 
            // ItemForExampleFolder
            // 
            this.ItemForExampleFolder.Control = this.ExampleFolderHyperLinkEdit;
            this.ItemForExampleFolder.CustomizationFormText = "ItemForExampleFolder";
            this.ItemForExampleFolder.Location = new System.Drawing.Point(514, 25);
            this.ItemForExampleFolder.Name = "ItemForExampleFolder";
            this.ItemForExampleFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 2);
            this.ItemForExampleFolder.Size = new System.Drawing.Size(338, 31);
            this.ItemForExampleFolder.Text = "ItemForExampleFolder";
            this.ItemForExampleFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExampleFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExampleFolder.TextToControlDistance = 0;
            this.ItemForExampleFolder.TextVisible = false;
            // 
            // EmptyItemForSavePDFCopy
            // 
            this.EmptyItemForSavePDFCopy.CustomizationFormText = "EmptyItemForSavePDFCopy";
            this.EmptyItemForSavePDFCopy.Location = new System.Drawing.Point(0, 91);
            this.EmptyItemForSavePDFCopy.MaxSize = new System.Drawing.Size(142, 27);
            this.EmptyItemForSavePDFCopy.MinSize = new System.Drawing.Size(142, 27);
            this.EmptyItemForSavePDFCopy.Name = "EmptyItemForSavePDFCopy";
            this.EmptyItemForSavePDFCopy.Size = new System.Drawing.Size(142, 27);
            this.EmptyItemForSavePDFCopy.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.EmptyItemForSavePDFCopy.Text = "EmptyItemForSavePDFCopy";
            this.EmptyItemForSavePDFCopy.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForSavePdfCopyCheck
            // 
            this.ItemForSavePdfCopyCheck.Control = this.chkStorePdf;
            this.ItemForSavePdfCopyCheck.CustomizationFormText = "Save a local copy of PDFs :";
            this.ItemForSavePdfCopyCheck.Location = new System.Drawing.Point(142, 91);
            this.ItemForSavePdfCopyCheck.MaxSize = new System.Drawing.Size(157, 27);
            this.ItemForSavePdfCopyCheck.MinSize = new System.Drawing.Size(157, 27);
            this.ItemForSavePdfCopyCheck.Name = "ItemForSavePdfCopyCheck";
            this.ItemForSavePdfCopyCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSavePdfCopyCheck.Size = new System.Drawing.Size(157, 27);
            this.ItemForSavePdfCopyCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSavePdfCopyCheck.Text = "Save a local copy of PDFs";
            this.ItemForSavePdfCopyCheck.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSavePdfCopyCheck.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSavePdfCopyCheck.TextToControlDistance = 0;
            this.ItemForSavePdfCopyCheck.TextVisible = false;
            // 
            // ItemForLocalFilePath
            // 
            this.ItemForLocalFilePath.Control = this.txtPath;
            this.ItemForLocalFilePath.CustomizationFormText = "Local File Path";
            this.ItemForLocalFilePath.Location = new System.Drawing.Point(299, 91);
            this.ItemForLocalFilePath.MaxSize = new System.Drawing.Size(176, 27);
            this.ItemForLocalFilePath.MinSize = new System.Drawing.Size(176, 27);
            this.ItemForLocalFilePath.Name = "ItemForLocalFilePath";
            this.ItemForLocalFilePath.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForLocalFilePath.Size = new System.Drawing.Size(176, 27);
            this.ItemForLocalFilePath.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForLocalFilePath.Text = "Location:";
            this.ItemForLocalFilePath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForLocalFilePath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLocalFilePath.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLocalFilePath.TextToControlDistance = 0;
            this.ItemForLocalFilePath.TextVisible = false;
            // 
            // ItemForBrowseButton
            // 
            this.ItemForBrowseButton.Control = this.btnBrowse;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem47";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(475, 91);
            this.ItemForBrowseButton.MaxSize = new System.Drawing.Size(72, 27);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(72, 27);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForBrowseButton.Size = new System.Drawing.Size(72, 27);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.Text = "ItemForBrowseButton";
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextToControlDistance = 0;
            this.ItemForBrowseButton.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(547, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(351, 25);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem17
            // 
            this.emptySpaceItem17.CustomizationFormText = "emptySpaceItem17";
            this.emptySpaceItem17.Location = new System.Drawing.Point(547, 56);
            this.emptySpaceItem17.Name = "emptySpaceItem17";
            this.emptySpaceItem17.Size = new System.Drawing.Size(351, 62);
            this.emptySpaceItem17.Text = "emptySpaceItem17";
            this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(852, 25);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(46, 31);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.CheckExactMatch;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(420, 56);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(127, 35);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // ItemGroupForNamingConventions
            // 
            this.ItemGroupForNamingConventions.CustomizationFormText = "Naming Conventions";
            this.ItemGroupForNamingConventions.GroupBordersVisible = false;
            this.ItemGroupForNamingConventions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ExchangeGroupNameGroup,
            this.PublicationNameGroup,
            this.NamingHeaderControlsGroup,
            this.OutputPDFNameGroup,
            this.CreateFolderControlsGroup,
            this.CreateGroupsContolGroup});
            this.ItemGroupForNamingConventions.Location = new System.Drawing.Point(0, 305);
            this.ItemGroupForNamingConventions.Name = "ItemGroupForNamingConventions";
            this.ItemGroupForNamingConventions.Size = new System.Drawing.Size(898, 222);
            this.ItemGroupForNamingConventions.Text = "Naming conventions";
            this.ItemGroupForNamingConventions.TextVisible = false;
            // 
            // ExchangeGroupNameGroup
            // 
            this.ExchangeGroupNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.ExchangeGroupNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.ExchangeGroupNameGroup.CustomizationFormText = "ExchangeGroupNameGroup";
            this.ExchangeGroupNameGroup.GroupBordersVisible = false;
            this.ExchangeGroupNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForExchangeGroup,
            this.layoutControlItem11,
            this.layoutControlItem22,
            this.ItemforGroupSuffix});
            this.ExchangeGroupNameGroup.Location = new System.Drawing.Point(0, 135);
            this.ExchangeGroupNameGroup.Name = "ExchangeGroupNameGroup";
            this.ExchangeGroupNameGroup.Size = new System.Drawing.Size(898, 31);
            this.ExchangeGroupNameGroup.Text = "ExchangeGroupNameGroup";
            this.ExchangeGroupNameGroup.TextVisible = false;
            // 
            // ItemForExchangeGroup
            // 
            this.ItemForExchangeGroup.CustomizationFormText = "Exchange group:";
            this.ItemForExchangeGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForExchangeGroup.MaxSize = new System.Drawing.Size(112, 26);
            this.ItemForExchangeGroup.MinSize = new System.Drawing.Size(112, 26);
            this.ItemForExchangeGroup.Name = "ItemForExchangeGroup";
            this.ItemForExchangeGroup.Size = new System.Drawing.Size(112, 31);
            this.ItemForExchangeGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExchangeGroup.Text = "Exchange group:";
            this.ItemForExchangeGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeGroup.TextVisible = true;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.txtBeforeGroupLookup;
            this.layoutControlItem11.CustomizationFormText = "Group Lookup";
            this.layoutControlItem11.Location = new System.Drawing.Point(112, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem11.Size = new System.Drawing.Size(257, 31);
            this.layoutControlItem11.Text = "Exchange group:";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.cmbGroupColumn;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(369, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem22.Size = new System.Drawing.Size(223, 31);
        }
    }
}
