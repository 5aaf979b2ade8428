namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class DistributionSettingsView
    {
        private void InitializeComponentPart3()
        {
            this.txtAfterGroupLookup.StyleController = this.settingsControlLayout;
            this.txtAfterGroupLookup.TabIndex = 17;
            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "UseDefaultAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableAlerts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.Location = new System.Drawing.Point(10, 871);
            this.AlertNoteCheckEdit.Name = "AlertNoteCheckEdit";
            this.AlertNoteCheckEdit.Properties.AllowFocused = false;
            this.AlertNoteCheckEdit.Properties.Caption = "";
            this.AlertNoteCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AlertNoteCheckEdit.Size = new System.Drawing.Size(35, 20);
            this.AlertNoteCheckEdit.StyleController = settingsControlLayout;
            this.AlertNoteCheckEdit.TabIndex = 39;
            this.txtAfterFolderNameLookUp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FolderNameAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterFolderNameLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FolderNameAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterFolderNameLookUp.Location = new System.Drawing.Point(354, 205);
            this.txtAfterFolderNameLookUp.Name = "txtAfterFolderNameLookUp";
            this.txtAfterFolderNameLookUp.Size = new System.Drawing.Size(220, 20);
            this.txtAfterFolderNameLookUp.StyleController = this.settingsControlLayout;
            this.txtAfterFolderNameLookUp.TabIndex = 17;
            this.txtAfterFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FileNameAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FileNameAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterFileNameasPdf.Location = new System.Drawing.Point(559, 314);
            this.txtAfterFileNameasPdf.Name = "txtAfterFileNameasPdf";
            this.txtAfterFileNameasPdf.Size = new System.Drawing.Size(179, 20);
            this.txtAfterFileNameasPdf.StyleController = this.settingsControlLayout;
            this.txtAfterFileNameasPdf.TabIndex = 14;
            this.txtBeforePublicationTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "PublicationBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforePublicationTitle.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "PublicationBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforePublicationTitle.Location = new System.Drawing.Point(150, 362);
            this.txtBeforePublicationTitle.Name = "txtBeforePublicationTitle";
            this.txtBeforePublicationTitle.Size = new System.Drawing.Size(191, 20);
            this.txtBeforePublicationTitle.StyleController = this.settingsControlLayout;
            this.txtBeforePublicationTitle.TabIndex = 18;
            this.txtBeforeGroupLookup.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "GroupBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeGroupLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "GroupBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeGroupLookup.Location = new System.Drawing.Point(150, 338);
            this.txtBeforeGroupLookup.Name = "txtBeforeGroupLookup";
            this.txtBeforeGroupLookup.Size = new System.Drawing.Size(191, 20);
            this.txtBeforeGroupLookup.StyleController = this.settingsControlLayout;
            this.txtBeforeGroupLookup.TabIndex = 15;
            this.txtBeforeFolderNameLookUp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FolderNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFolderNameLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FolderNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFolderNameLookUp.Location = new System.Drawing.Point(118, 205);
            this.txtBeforeFolderNameLookUp.Name = "txtBeforeFolderNameLookUp";
            this.txtBeforeFolderNameLookUp.Size = new System.Drawing.Size(110, 20);
            this.txtBeforeFolderNameLookUp.StyleController = this.settingsControlLayout;
            this.txtBeforeFolderNameLookUp.TabIndex = 13;
            this.txtBeforeFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FileNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFileNameasPdf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FileNameBeforeMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeforeFileNameasPdf.Location = new System.Drawing.Point(150, 314);
            this.txtBeforeFileNameasPdf.Name = "txtBeforeFileNameasPdf";
            this.txtBeforeFileNameasPdf.Size = new System.Drawing.Size(191, 20);
            this.txtBeforeFileNameasPdf.StyleController = this.settingsControlLayout;
            this.txtBeforeFileNameasPdf.TabIndex = 12;
            this.SaveasSetButton.Location = new System.Drawing.Point(364, 55);
            this.SaveasSetButton.Name = "SaveasSetButton";
            this.SaveasSetButton.Size = new System.Drawing.Size(89, 22);
            this.SaveasSetButton.StyleController = this.settingsControlLayout;
            this.SaveasSetButton.TabIndex = 7;
            this.SaveasSetButton.Text = "Save as set...";
            this.SaveasSetButton.Click += new System.EventHandler(this.btnSaveasDefault_Click);
            this.TitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Appearance.Options.UseFont = true;
            this.TitleLabel.Location = new System.Drawing.Point(230, 4);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(116, 13);
            this.TitleLabel.StyleController = this.settingsControlLayout;
            this.TitleLabel.TabIndex = 4;
            this.TitleLabel.Text = "Distribution Settings";
            this.ManageSettingsButton.Location = new System.Drawing.Point(467, 55);
            this.ManageSettingsButton.Name = "ManageSettingsButton";
            this.ManageSettingsButton.Size = new System.Drawing.Size(67, 22);
            this.ManageSettingsButton.StyleController = this.settingsControlLayout;
            this.ManageSettingsButton.TabIndex = 7;
            this.ManageSettingsButton.Text = "Manage...";
            this.ManageSettingsButton.Click += new System.EventHandler(this.ManageSettingsButton_Click);
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "AlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.EditValue = "Use default Message text";
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(172, 847);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(566, 20);
            this.CustomAlertSubjectTextEdit.StyleController = this.settingsControlLayout;
            this.CustomAlertSubjectTextEdit.TabIndex = 12;
            this.SaveSetting.Location = new System.Drawing.Point(287, 55);
            this.SaveSetting.Name = "SaveSetting";
            this.SaveSetting.Size = new System.Drawing.Size(63, 22);
            this.SaveSetting.StyleController = this.settingsControlLayout;
            this.SaveSetting.TabIndex = 7;
            this.SaveSetting.Text = "Save";
            this.SaveSetting.Click += new System.EventHandler(this.SaveSetting_Click);
            this.ItemForTitle.Control = this.TitleLabel;
            this.ItemForTitle.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ItemForTitle.CustomizationFormText = "layoutControlItem1";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Size = new System.Drawing.Size(578, 18);
            this.ItemForTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForTitle.TextVisible = false;
            this.layoutControlItem10.Control = this.txtBeforeFolderNameLookUp;
            this.layoutControlItem10.CustomizationFormText = "Folder Name Lookup";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(226, 25);
            this.layoutControlItem10.Text = "Folder:";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(71, 14);
            this.layoutControlItem10.TextToControlDistance = 5;
            layoutControlItem21.Control = this.chkMappingColumn1;
            layoutControlItem21.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            layoutControlItem21.Location = new System.Drawing.Point(37, 24);
            layoutControlItem21.Name = "layoutControlItem21";
            layoutControlItem21.Size = new System.Drawing.Size(28, 24);
            layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem21.TextVisible = false;

            this.layoutControlItem14.Control = this.txtAfterFolderNameLookUp;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(225, 25);
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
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
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(750, 1000);
            this.layoutControlGroup1.TextVisible = false;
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
            this.layoutControlGroup6.Size = new System.Drawing.Size(730, 121);
            this.layoutControlGroup6.TextVisible = false;
            this.ItemForSettings.Control = this.SettingsLabel;
            this.ItemForSettings.CustomizationFormText = "ItemForSettings";
            this.ItemForSettings.Location = new System.Drawing.Point(0, 104);
            this.ItemForSettings.Name = "ItemForSettings";
            this.ItemForSettings.Size = new System.Drawing.Size(94, 17);
            this.ItemForSettings.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSettings.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSettings.TextVisible = false;
            this.emptySpaceItemSettingsLabel.AllowHotTrack = false;
            this.emptySpaceItemSettingsLabel.CustomizationFormText = "emptySpaceItemSettingsLabel";
            this.emptySpaceItemSettingsLabel.Location = new System.Drawing.Point(94, 104);
            this.emptySpaceItemSettingsLabel.Name = "emptySpaceItemSettingsLabel";
            this.emptySpaceItemSettingsLabel.Size = new System.Drawing.Size(636, 17);
            this.emptySpaceItemSettingsLabel.TextSize = new System.Drawing.Size(0, 0);
            //
            // ItemForDefaultButton
            //
            this.ItemForDefaultButton.Control = this.chkDefault;
            this.ItemForDefaultButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ItemForDefaultButton.CustomizationFormText = "Default";
            this.ItemForDefaultButton.Location = new System.Drawing.Point(0, 69);
            this.ItemForDefaultButton.Name = "ItemForDefaultButton";
            this.ItemForDefaultButton.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 1, 1, 0);
            this.ItemForDefaultButton.Size = new System.Drawing.Size(730, 21);
            this.ItemForDefaultButton.Text = "Default";
            this.ItemForDefaultButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDefaultButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDefaultButton.TextVisible = false;

            this.ItemForLineSeparatorOne.Control = this.LineSeparatorPictureBox;
            this.ItemForLineSeparatorOne.CustomizationFormText = "layoutControlItem17";
            this.ItemForLineSeparatorOne.Location = new System.Drawing.Point(0, 90);
            this.ItemForLineSeparatorOne.MaxSize = new System.Drawing.Size(0, 14);
            this.ItemForLineSeparatorOne.MinSize = new System.Drawing.Size(67, 14);
            this.ItemForLineSeparatorOne.Name = "ItemForLineSeparatorOne";
            this.ItemForLineSeparatorOne.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForLineSeparatorOne.Size = new System.Drawing.Size(730, 14);
            this.ItemForLineSeparatorOne.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForLineSeparatorOne.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLineSeparatorOne.TextSize = new System.Drawing.Size(0, 0);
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
            this.EmptyItemNextToHelpLink,
            this.emptySpaceItem7,
            this.emptySpaceItem9,
            this.emptySpaceItem20,
            this.emptySpaceItem26
});
            this.NoSavedSetsGroup.Location = new System.Drawing.Point(0, 0);
            this.NoSavedSetsGroup.Name = "NoSavedSetsGroup";
            this.NoSavedSetsGroup.Size = new System.Drawing.Size(730, 43);
            // 
            // ItemForFormCompleteLabel
            // 
            this.ItemForFormCompleteLabel.Control = this.CompleteFormLabel;
            this.ItemForFormCompleteLabel.CustomizationFormText = "layoutControlItem3";
            this.ItemForFormCompleteLabel.Location = new System.Drawing.Point(0, 10);
            this.ItemForFormCompleteLabel.Name = "ItemForFormCompleteLabel";
            this.ItemForFormCompleteLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 0, 3, 3);
            this.ItemForFormCompleteLabel.Size = new System.Drawing.Size(405, 23);
            this.ItemForFormCompleteLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFormCompleteLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFormCompleteLabel.TextVisible = false;
            // 
            // ItemForNoSettingsSaveButton
            // 
            this.ItemForNoSettingsSaveButton.Control = this.SaveButton;
            this.ItemForNoSettingsSaveButton.CustomizationFormText = "Complete the form below. If you want to use these settings for future postings, click";
            this.ItemForNoSettingsSaveButton.Location = new System.Drawing.Point(416, 10);
            this.ItemForNoSettingsSaveButton.Name = "ItemForNoSettingsSaveButton";
            this.ItemForNoSettingsSaveButton.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 1, 0);
            this.ItemForNoSettingsSaveButton.Size = new System.Drawing.Size(67, 23);
            this.ItemForNoSettingsSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoSettingsSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoSettingsSaveButton.TextVisible = false;
            // 
            // ItemForSettingHelpLink
            // 
            this.ItemForSettingHelpLink.Control = this.SettingsHelpLinkEdit;
            this.ItemForSettingHelpLink.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.ItemForSettingHelpLink.CustomizationFormText = "layoutControlItem27";
            this.ItemForSettingHelpLink.Location = new System.Drawing.Point(494, 10);
            this.ItemForSettingHelpLink.Name = "ItemForSettingHelpLink";
            this.ItemForSettingHelpLink.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.ItemForSettingHelpLink.Size = new System.Drawing.Size(188, 23);
            this.ItemForSettingHelpLink.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSettingHelpLink.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSettingHelpLink.TextVisible = false;
            this.EmptyItemNextToHelpLink.AllowHotTrack = false;
            this.EmptyItemNextToHelpLink.CustomizationFormText = "emptySpaceItem12";
            this.EmptyItemNextToHelpLink.Location = new System.Drawing.Point(682, 10);
            this.EmptyItemNextToHelpLink.Name = "EmptyItemNextToHelpLink";
            this.EmptyItemNextToHelpLink.Size = new System.Drawing.Size(48, 23);
            this.EmptyItemNextToHelpLink.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(405, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(11, 23);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(483, 10);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(11, 23);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem20.AllowHotTrack = false;
            this.emptySpaceItem20.Location = new System.Drawing.Point(0, 33);
            this.emptySpaceItem20.Name = "emptySpaceItem20";
            this.emptySpaceItem20.Size = new System.Drawing.Size(730, 10);
            this.emptySpaceItem20.TextSize = new System.Drawing.Size(0, 0);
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
            this.EmptyItemNextToManage,
            this.emptySpaceItem21,
            this.emptySpaceItem22,
            this.emptySpaceItem23
});
            this.SavedSetsGroup.Location = new System.Drawing.Point(0, 43);
            this.SavedSetsGroup.Name = "SavedSetsGroup";
            this.SavedSetsGroup.Size = new System.Drawing.Size(730, 26);
            // 
            // ItemForFillOutFormLabel
            // 
            this.ItemForFillOutFormLabel.Control = this.FillOutFormLabel;
            this.ItemForFillOutFormLabel.CustomizationFormText = "layoutControlItem4";
            this.ItemForFillOutFormLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForFillOutFormLabel.Name = "ItemForFillOutFormLabel";
            this.ItemForFillOutFormLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 3, 3, 3);
            this.ItemForFillOutFormLabel.Size = new System.Drawing.Size(110, 26);
            this.ItemForFillOutFormLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFillOutFormLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFillOutFormLabel.TextVisible = false;
            // 
            // ItemForValueSets
            // 
            this.ItemForValueSets.Control = this.imagecmbSavedDefaultValue;
            this.ItemForValueSets.CustomizationFormText = ".";
            this.ItemForValueSets.Location = new System.Drawing.Point(110, 0);
            this.ItemForValueSets.Name = "ItemForValueSets";
            this.ItemForValueSets.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 0);
            this.ItemForValueSets.Size = new System.Drawing.Size(155, 26);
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
            this.ItemForSaveButton.Location = new System.Drawing.Point(275, 0);
            this.ItemForSaveButton.Name = "ItemForSaveButton";
            this.ItemForSaveButton.Size = new System.Drawing.Size(67, 26);
            this.ItemForSaveButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveButton.TextVisible = false;
            // 
            // ItemForSaveAsButton
            // 
            this.ItemForSaveAsButton.Control = this.SaveasSetButton;
            this.ItemForSaveAsButton.CustomizationFormText = "layoutControlItem4";
            this.ItemForSaveAsButton.Location = new System.Drawing.Point(352, 0);
            this.ItemForSaveAsButton.Name = "ItemForSaveAsButton";
            this.ItemForSaveAsButton.Size = new System.Drawing.Size(93, 26);
            this.ItemForSaveAsButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveAsButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveAsButton.TextVisible = false;
            // 
            // ItemForManageButton
            // 
            this.ItemForManageButton.Control = this.ManageSettingsButton;
            this.ItemForManageButton.CustomizationFormText = "layoutControlItem30";
            this.ItemForManageButton.Location = new System.Drawing.Point(455, 0);
            this.ItemForManageButton.Name = "ItemForManageButton";
            this.ItemForManageButton.Size = new System.Drawing.Size(71, 26);
            this.ItemForManageButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForManageButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForManageButton.TextVisible = false;
            // 
            // EmptyItemNextToManage
            // 
            this.EmptyItemNextToManage.AllowHotTrack = false;
            this.EmptyItemNextToManage.CustomizationFormText = "emptySpaceItem2";
            this.EmptyItemNextToManage.Location = new System.Drawing.Point(526, 0);
            this.EmptyItemNextToManage.Name = "EmptyItemNextToManage";
            this.EmptyItemNextToManage.Size = new System.Drawing.Size(204, 26);
            this.EmptyItemNextToManage.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem21
            // 
            this.emptySpaceItem21.AllowHotTrack = false;
            this.emptySpaceItem21.Location = new System.Drawing.Point(265, 0);
            this.emptySpaceItem21.Name = "emptySpaceItem21";
            this.emptySpaceItem21.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem21.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem22
            // 
            this.emptySpaceItem22.AllowHotTrack = false;
            this.emptySpaceItem22.Location = new System.Drawing.Point(342, 0);
            this.emptySpaceItem22.Name = "emptySpaceItem22";
            this.emptySpaceItem22.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem23
            // 
            this.emptySpaceItem23.AllowHotTrack = false;
            this.emptySpaceItem23.Location = new System.Drawing.Point(445, 0);
            this.emptySpaceItem23.Name = "emptySpaceItem23";
            this.emptySpaceItem23.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem23.TextSize = new System.Drawing.Size(0, 0);
            //
            //GroupItemForSettings
            //
            this.GroupItemForSettings.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.GroupItemForSettings.AppearanceGroup.Options.UseFont = true;
            this.GroupItemForSettings.CustomizationFormText = "Settings";
            this.GroupItemForSettings.GroupBordersVisible = false;
            this.GroupItemForSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5});
            this.GroupItemForSettings.Location = new System.Drawing.Point(0, 121);
            this.GroupItemForSettings.Name = "GroupItemForSettings";
            this.GroupItemForSettings.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.GroupItemForSettings.Size = new System.Drawing.Size(730, 100);
            this.GroupItemForSettings.Text = "Posting location";
            this.GroupItemForSettings.TextVisible = false;
            //
            //layoutControlGroup5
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
            this.ItemForSavePdfCopyCheck,
            this.ItemForLocalFilePath,
            this.ItemForBrowseButton,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.layoutControlItem12,
            this.emptySpaceItem17});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(730, 100);
            this.layoutControlGroup5.TextVisible = false;
            this.ItemUploadCheckEdit.Control = this.UploadCheckEdit;
            this.ItemUploadCheckEdit.CustomizationFormText = "* Upload";
            this.ItemUploadCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.ItemUploadCheckEdit.Name = "ItemUploadCheckEdit";
            this.ItemUploadCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 1, 1, 1);
            this.ItemUploadCheckEdit.Size = new System.Drawing.Size(150, 24);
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
            this.ItemForExchangeImageCombo.Location = new System.Drawing.Point(150, 0);
            this.ItemForExchangeImageCombo.Name = "ItemForExchangeImageCombo";
            this.ItemForExchangeImageCombo.Size = new System.Drawing.Size(275, 24);
            this.ItemForExchangeImageCombo.Text = "* Exchange:";
            this.ItemForExchangeImageCombo.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeImageCombo.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeImageCombo.TextVisible = false;
            this.emptySpaceItemExchangeList.AllowHotTrack = false;
            this.emptySpaceItemExchangeList.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItemExchangeList.Location = new System.Drawing.Point(425, 0);
            this.emptySpaceItemExchangeList.MaxSize = new System.Drawing.Size(86, 17);
            this.emptySpaceItemExchangeList.MinSize = new System.Drawing.Size(86, 17);
            this.emptySpaceItemExchangeList.Name = "emptySpaceItemExchangeList";
            this.emptySpaceItemExchangeList.Size = new System.Drawing.Size(86, 24);
            this.emptySpaceItemExchangeList.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemExchangeList.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDestinationFolder.Control = this.txtFolder;
            this.ItemForDestinationFolder.CustomizationFormText = "Folder (Example)";
            this.ItemForDestinationFolder.Location = new System.Drawing.Point(0, 24);
            this.ItemForDestinationFolder.Name = "ItemForDestinationFolder";
            this.ItemForDestinationFolder.Size = new System.Drawing.Size(465, 26);
            this.ItemForDestinationFolder.Text = "Destination folder (example):";
            this.ItemForDestinationFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDestinationFolder.TextSize = new System.Drawing.Size(140, 13);
            this.ItemForNameMatch.Control = this.cmbFolderColumn;
            this.ItemForNameMatch.CustomizationFormText = "Name Match:";
            this.ItemForNameMatch.Location = new System.Drawing.Point(0, 50);
            this.ItemForNameMatch.Name = "ItemForNameMatch";
            this.ItemForNameMatch.Size = new System.Drawing.Size(364, 24);
            this.ItemForNameMatch.Text = "Name Match: ";
            this.ItemForNameMatch.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNameMatch.TextSize = new System.Drawing.Size(140, 13);
            this.ItemForSelectFolder.Control = this.btnSelectFolder;
            this.ItemForSelectFolder.CustomizationFormText = "layoutControlItem44";
            this.ItemForSelectFolder.Location = new System.Drawing.Point(465, 24);
            this.ItemForSelectFolder.Name = "ItemForSelectFolder";
            this.ItemForSelectFolder.Size = new System.Drawing.Size(71, 26);
            this.ItemForSelectFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectFolder.TextVisible = false;
            this.ItemForExampleFolder.Control = this.ExampleFolderHyperLinkEdit;
            this.ItemForExampleFolder.CustomizationFormText = "ItemForExampleFolder";
            this.ItemForExampleFolder.Location = new System.Drawing.Point(536, 24);
            this.ItemForExampleFolder.Name = "ItemForExampleFolder";
            this.ItemForExampleFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 3, 1);
            this.ItemForExampleFolder.Size = new System.Drawing.Size(79, 26);
            this.ItemForExampleFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExampleFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExampleFolder.TextVisible = false;
            this.ItemForSavePdfCopyCheck.Control = this.chkStorePdf;
            this.ItemForSavePdfCopyCheck.CustomizationFormText = "Save a local copy of PDFs :";
            this.ItemForSavePdfCopyCheck.Location = new System.Drawing.Point(0, 74);
            this.ItemForSavePdfCopyCheck.Name = "ItemForSavePdfCopyCheck";
            this.ItemForSavePdfCopyCheck.Size = new System.Drawing.Size(182, 26);
            this.ItemForSavePdfCopyCheck.Text = "Save a local copy of PDFs";
            this.ItemForSavePdfCopyCheck.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSavePdfCopyCheck.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSavePdfCopyCheck.TextVisible = false;
            this.ItemForLocalFilePath.Control = this.txtPath;
            this.ItemForLocalFilePath.CustomizationFormText = "Local File Path";
            this.ItemForLocalFilePath.Location = new System.Drawing.Point(182, 74);
            this.ItemForLocalFilePath.Name = "ItemForLocalFilePath";
            this.ItemForLocalFilePath.Size = new System.Drawing.Size(354, 26);
            this.ItemForLocalFilePath.Text = "Location:";
            this.ItemForLocalFilePath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForLocalFilePath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLocalFilePath.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLocalFilePath.TextToControlDistance = 0;
            this.ItemForLocalFilePath.TextVisible = false;
            this.ItemForBrowseButton.Control = this.btnBrowse;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem47";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(536, 74);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(84, 26);
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextVisible = false;
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(511, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(219, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(615, 24);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(115, 26);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.Control = this.CheckExactMatch;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(364, 50);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            this.emptySpaceItem17.AllowHotTrack = false;
            this.emptySpaceItem17.Location = new System.Drawing.Point(620, 74);
            this.emptySpaceItem17.Name = "emptySpaceItem17";
            this.emptySpaceItem17.Size = new System.Drawing.Size(110, 26);
            this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            this.ItemGroupForNamingConventions.CustomizationFormText = "Naming Conventions";
            this.ItemGroupForNamingConventions.GroupBordersVisible = false;
            this.ItemGroupForNamingConventions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ExchangeGroupNameGroup,
            this.PublicationNameGroup,
            this.NamingHeaderControlsGroup,
            this.OutputPDFNameGroup,
            this.CreateFolderControlsGroup,
            this.CreateGroupsContolGroup});
            this.ItemGroupForNamingConventions.Location = new System.Drawing.Point(0, 257);
            this.ItemGroupForNamingConventions.Name = "ItemGroupForNamingConventions";
            this.ItemGroupForNamingConventions.Size = new System.Drawing.Size(730, 137);
            this.ItemGroupForNamingConventions.Text = "Naming conventions";
            this.ItemGroupForNamingConventions.TextVisible = false;
            this.ExchangeGroupNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.ExchangeGroupNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.ExchangeGroupNameGroup.CustomizationFormText = "ExchangeGroupNameGroup";
            this.ExchangeGroupNameGroup.GroupBordersVisible = false;
            this.ExchangeGroupNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForExchangeGroup,
            this.layoutControlItem11,
            this.layoutControlItem22,
            this.ItemforGroupSuffix});
            this.ExchangeGroupNameGroup.Location = new System.Drawing.Point(0, 69);
            this.ExchangeGroupNameGroup.Name = "ExchangeGroupNameGroup";
            this.ExchangeGroupNameGroup.Size = new System.Drawing.Size(730, 24);
            this.ExchangeGroupNameGroup.TextVisible = false;
            this.ItemForExchangeGroup.AllowHotTrack = false;
            this.ItemForExchangeGroup.CustomizationFormText = "Exchange group:";
            this.ItemForExchangeGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForExchangeGroup.Name = "ItemForExchangeGroup";
            this.ItemForExchangeGroup.Size = new System.Drawing.Size(138, 24);
            this.ItemForExchangeGroup.Text = "Exchange group:";
            this.ItemForExchangeGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExchangeGroup.TextVisible = true;
            this.layoutControlItem11.Control = this.txtBeforeGroupLookup;
            this.layoutControlItem11.CustomizationFormText = "Group Lookup";
            this.layoutControlItem11.Location = new System.Drawing.Point(138, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(195, 24);
            this.layoutControlItem11.Text = "Exchange group:";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            this.layoutControlItem22.Control = this.cmbGroupColumn;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(333, 0);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(214, 24);
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 14);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.ItemforGroupSuffix.Control = this.txtAfterGroupLookup;
            this.ItemforGroupSuffix.CustomizationFormText = "layoutControlItem15";
            this.ItemforGroupSuffix.Location = new System.Drawing.Point(547, 0);
            this.ItemforGroupSuffix.Name = "ItemforGroupSuffix";
            this.ItemforGroupSuffix.Size = new System.Drawing.Size(183, 24);
            this.ItemforGroupSuffix.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemforGroupSuffix.TextSize = new System.Drawing.Size(0, 0);
            this.ItemforGroupSuffix.TextVisible = false;
            this.PublicationNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.PublicationNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.PublicationNameGroup.CustomizationFormText = "PublicationNameGroup";
            this.PublicationNameGroup.GroupBordersVisible = false;
            this.PublicationNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPublicationLabel,
            this.ItemForPublicationPrefix,
            this.ItemForPublicationExcelColumn,
            this.ItemForPublicationSuffix});
        }
    }
}
