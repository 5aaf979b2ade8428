namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class DistributionSettingsView
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionSettingsView));

            this.CustomFieldValueNumberEditor.Mask.EditMask = @"([0-9])?+(\.[0-9]*)?";
            this.CustomFieldValueNumberEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.CustomFieldValueNumberEditor.Mask.ShowPlaceHolders = false;
            this.CustomFieldValueNumberEditor.Name = "CustomFieldValueNumberEditor";
            this.CustomFieldValueNumberEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomFieldValueNumberEditor_KeyDown);
            // 
            // IsModifiedCheckEdit
            // 
            this.IsModifiedCheckEdit.AutoHeight = false;
            this.IsModifiedCheckEdit.Name = "IsModifiedCheckEdit";
            // 
            // DataTypeRepositoryEditItem
            // 
            this.DataTypeRepositoryEditItem.AutoHeight = false;
            this.DataTypeRepositoryEditItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DataTypeRepositoryEditItem.Name = "DataTypeRepositoryEditItem";
            // 
            // SendImdAlertLabel
            // 
            this.SendImdAlertLabel.Location = new System.Drawing.Point(394, 826);
            this.SendImdAlertLabel.Name = "SendImdAlertLabel";
            this.SendImdAlertLabel.Size = new System.Drawing.Size(271, 13);
            this.SendImdAlertLabel.StyleController = this.settingsControlLayout;
            this.SendImdAlertLabel.TabIndex = 79;
            // 
            // PermissionsSuffixLabel
            // 
            this.PermissionsSuffixLabel.Location = new System.Drawing.Point(287, 437);
            this.PermissionsSuffixLabel.Name = "PermissionsSuffixLabel";
            this.PermissionsSuffixLabel.Size = new System.Drawing.Size(14, 13);
            this.PermissionsSuffixLabel.StyleController = this.settingsControlLayout;
            this.PermissionsSuffixLabel.TabIndex = 77;
            this.PermissionsSuffixLabel.Text = "file";
            // 
            // AlertNoteLabel
            // 
            this.AlertNoteLabel.Location = new System.Drawing.Point(45, 873);
            this.AlertNoteLabel.Name = "AlertNoteLabel";
            this.AlertNoteLabel.Size = new System.Drawing.Size(122, 13);
            this.AlertNoteLabel.StyleController = this.settingsControlLayout;
            this.AlertNoteLabel.TabIndex = 75;
            this.AlertNoteLabel.Text = "use default Message text";
            // 
            // SendAlertInfoLabel
            // 
            this.SendAlertInfoLabel.AutoEllipsis = true;
            this.SendAlertInfoLabel.Location = new System.Drawing.Point(133, 826);
            this.SendAlertInfoLabel.Name = "SendAlertInfoLabel";
            this.SendAlertInfoLabel.Size = new System.Drawing.Size(137, 13);
            this.SendAlertInfoLabel.StyleController = this.settingsControlLayout;
            this.SendAlertInfoLabel.TabIndex = 78;
            // 
            // AlertSubjectLabel
            // 
            this.AlertSubjectLabel.Location = new System.Drawing.Point(45, 850);
            this.AlertSubjectLabel.Name = "AlertSubjectLabel";
            this.AlertSubjectLabel.Size = new System.Drawing.Size(116, 13);
            this.AlertSubjectLabel.StyleController = this.settingsControlLayout;
            this.AlertSubjectLabel.TabIndex = 73;
            this.AlertSubjectLabel.Text = "use default Subject text";
            this.AlertSubjectLabel.Visible = false;
            // 
            // GroupMemberLabel
            // 
            this.GroupMemberLabel.Location = new System.Drawing.Point(91, 437);
            this.GroupMemberLabel.Name = "GroupMemberLabel";
            this.GroupMemberLabel.Size = new System.Drawing.Size(114, 13);
            this.GroupMemberLabel.StyleController = this.settingsControlLayout;
            this.GroupMemberLabel.TabIndex = 76;
            this.GroupMemberLabel.Text = "allow group members to";
            // 
            // CFLinePictureBox
            // 
            this.CFLinePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("CFLinePictureBox.Image")));
            this.CFLinePictureBox.Location = new System.Drawing.Point(10, 574);
            this.CFLinePictureBox.Name = "CFLinePictureBox";
            this.CFLinePictureBox.Size = new System.Drawing.Size(730, 14);
            this.CFLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.CFLinePictureBox.TabIndex = 72;
            this.CFLinePictureBox.TabStop = false;
            // 
            // LinePictureBox3
            // 
            this.LinePictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("LinePictureBox3.Image")));
            this.LinePictureBox3.Location = new System.Drawing.Point(10, 404);
            this.LinePictureBox3.Name = "LinePictureBox3";
            this.LinePictureBox3.Size = new System.Drawing.Size(730, 14);
            this.LinePictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.LinePictureBox3.TabIndex = 71;
            this.LinePictureBox3.TabStop = false;
            // 
            // LinePictureBox2
            // 
            this.LinePictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("LinePictureBox2.Image")));
            this.LinePictureBox2.Location = new System.Drawing.Point(10, 231);
            this.LinePictureBox2.Name = "LinePictureBox2";
            this.LinePictureBox2.Size = new System.Drawing.Size(730, 14);
            this.LinePictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.LinePictureBox2.TabIndex = 71;
            this.LinePictureBox2.TabStop = false;
            // 
            // FillOutFormLabel
            // 
            this.FillOutFormLabel.Location = new System.Drawing.Point(11, 56);
            this.FillOutFormLabel.Name = "FillOutFormLabel";
            this.FillOutFormLabel.Size = new System.Drawing.Size(106, 13);
            this.FillOutFormLabel.StyleController = this.settingsControlLayout;
            this.FillOutFormLabel.TabIndex = 69;
            this.FillOutFormLabel.Text = "fill out this form using:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 787);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(730, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 72;
            this.pictureBox1.TabStop = false;
            // 
            // CompleteFormLabel
            // 
            this.CompleteFormLabel.Location = new System.Drawing.Point(11, 23);
            this.CompleteFormLabel.Name = "CompleteFormLabel";
            this.CompleteFormLabel.Size = new System.Drawing.Size(404, 13);
            this.CompleteFormLabel.StyleController = this.settingsControlLayout;
            this.CompleteFormLabel.TabIndex = 68;
            this.CompleteFormLabel.Text = "complete the form below. If you want to use these settings for future postings, " +
    "click";
            // 
            // LineSeparatorPictureBox
            // 
            this.LineSeparatorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("LineSeparatorPictureBox.Image")));
            this.LineSeparatorPictureBox.Location = new System.Drawing.Point(10, 100);
            this.LineSeparatorPictureBox.Name = "LineSeparatorPictureBox";
            this.LineSeparatorPictureBox.Size = new System.Drawing.Size(730, 14);
            this.LineSeparatorPictureBox.TabIndex = 70;
            this.LineSeparatorPictureBox.TabStop = false;
            // 
            // PermissionHintLabel
            // 
            this.PermissionHintLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.PermissionHintLabel.Appearance.Options.UseForeColor = true;
            this.PermissionHintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.PermissionHintLabel.Location = new System.Drawing.Point(23, 457);
            this.PermissionHintLabel.Name = "PermissionHintLabel";
            this.PermissionHintLabel.Size = new System.Drawing.Size(343, 13);
            this.PermissionHintLabel.StyleController = this.settingsControlLayout;
            this.PermissionHintLabel.TabIndex = 67;
            this.PermissionHintLabel.Text = "This permission will be applied only to the group identified in this posting";
            // 
            // CustomAlertMessageMemoEdit
            // 
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "AlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.Enabled = false;
            this.CustomAlertMessageMemoEdit.Location = new System.Drawing.Point(172, 873);
            this.CustomAlertMessageMemoEdit.Name = "CustomAlertMessageMemoEdit";
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = 2500;
            this.CustomAlertMessageMemoEdit.Size = new System.Drawing.Size(566, 56);
            this.CustomAlertMessageMemoEdit.StyleController = this.settingsControlLayout;
            this.CustomAlertMessageMemoEdit.TabIndex = 66;
            // 
            // OverrideAlertPreferenceCheckEdit
            // 
            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "OverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableOverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.OverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(377, 823);
            this.OverrideAlertPreferenceCheckEdit.Name = "OverrideAlertPreferenceCheckEdit";
            this.OverrideAlertPreferenceCheckEdit.Properties.Caption = "";
            this.OverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(15, 20);
            this.OverrideAlertPreferenceCheckEdit.StyleController = this.settingsControlLayout;
            this.OverrideAlertPreferenceCheckEdit.TabIndex = 65;
            // 
            // cmbFolderColumn
            // 
            this.cmbFolderColumn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FolderNameUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbFolderColumn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FolderNameUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbFolderColumn.Location = new System.Drawing.Point(164, 183);
            this.cmbFolderColumn.Name = "cmbFolderColumn";
            this.cmbFolderColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFolderColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbFolderColumn.Size = new System.Drawing.Size(208, 20);
            this.cmbFolderColumn.StyleController = this.settingsControlLayout;
            this.cmbFolderColumn.TabIndex = 64;
            // 
            // DelayPermissionsLabel
            // 
            this.DelayPermissionsLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.DelayPermissionsLabel.Appearance.Options.UseForeColor = true;
            this.DelayPermissionsLabel.AutoEllipsis = true;
            this.DelayPermissionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.DelayPermissionsLabel.Enabled = false;
            this.DelayPermissionsLabel.Location = new System.Drawing.Point(20, 493);
            this.DelayPermissionsLabel.Name = "DelayPermissionsLabel";
            this.DelayPermissionsLabel.Size = new System.Drawing.Size(405, 13);
            this.DelayPermissionsLabel.StyleController = this.settingsControlLayout;
            this.DelayPermissionsLabel.TabIndex = 67;
            this.DelayPermissionsLabel.Text = "Uncheck this option only if you want to manually activate permissions at a later" +
    " time.";
            // 
            // cmbPublicationColumn
            // 
            this.cmbPublicationColumn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "PublicationUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbPublicationColumn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "PublicationUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbPublicationColumn.Location = new System.Drawing.Point(345, 362);
            this.cmbPublicationColumn.Name = "cmbPublicationColumn";
            this.cmbPublicationColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPublicationColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbPublicationColumn.Size = new System.Drawing.Size(210, 20);
            this.cmbPublicationColumn.StyleController = this.settingsControlLayout;
            this.cmbPublicationColumn.TabIndex = 19;
            // 
            // cmbGroupColumn
            // 
            this.cmbGroupColumn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "GroupUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbGroupColumn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "GroupUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbGroupColumn.Location = new System.Drawing.Point(345, 338);
            this.cmbGroupColumn.Name = "cmbGroupColumn";
            this.cmbGroupColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGroupColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbGroupColumn.Size = new System.Drawing.Size(210, 20);
            this.cmbGroupColumn.StyleController = this.settingsControlLayout;
            this.cmbGroupColumn.TabIndex = 16;
            // 
            // cmbFileColumn
            // 
            this.cmbFileColumn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FileNameUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbFileColumn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "FileNameUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbFileColumn.Location = new System.Drawing.Point(345, 314);
            this.cmbFileColumn.Name = "cmbFileColumn";
            this.cmbFileColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFileColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbFileColumn.Size = new System.Drawing.Size(210, 20);
            this.cmbFileColumn.StyleController = this.settingsControlLayout;
            this.cmbFileColumn.TabIndex = 13;
            // 
            // SettingsLabel
            // 
            this.SettingsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SettingsLabel.Appearance.Options.UseFont = true;
            this.SettingsLabel.Location = new System.Drawing.Point(12, 116);
            this.SettingsLabel.Name = "SettingsLabel";
            this.SettingsLabel.Size = new System.Drawing.Size(90, 13);
            this.SettingsLabel.StyleController = this.settingsControlLayout;
            this.SettingsLabel.TabIndex = 61;
            this.SettingsLabel.Text = "posting location";
            // 
            // ExampleFolderHyperLinkEdit
            // 
            this.ExampleFolderHyperLinkEdit.EditValue = "Learn more";
            this.ExampleFolderHyperLinkEdit.Location = new System.Drawing.Point(547, 158);
            this.ExampleFolderHyperLinkEdit.Name = "ExampleFolderHyperLinkEdit";
            this.ExampleFolderHyperLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ExampleFolderHyperLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.ExampleFolderHyperLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ExampleFolderHyperLinkEdit.Size = new System.Drawing.Size(77, 18);
            this.ExampleFolderHyperLinkEdit.StyleController = this.settingsControlLayout;
            this.ExampleFolderHyperLinkEdit.TabIndex = 60;
            this.ExampleFolderHyperLinkEdit.Click += new System.EventHandler(this.ExampleFolderHyperLinkEdit_Click);
            // 
            // NamingHelpHyperLinkEdit
            // 
            this.NamingHelpHyperLinkEdit.EditValue = "Learn more";
            this.NamingHelpHyperLinkEdit.Location = new System.Drawing.Point(128, 247);
            this.NamingHelpHyperLinkEdit.Name = "NamingHelpHyperLinkEdit";
            this.NamingHelpHyperLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.NamingHelpHyperLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.NamingHelpHyperLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.NamingHelpHyperLinkEdit.Size = new System.Drawing.Size(302, 18);
            this.NamingHelpHyperLinkEdit.StyleController = this.settingsControlLayout;
            this.NamingHelpHyperLinkEdit.TabIndex = 59;
            this.NamingHelpHyperLinkEdit.Click += new System.EventHandler(this.NamingHelpHyperLinkEdit_Click);
            // 
            // AttributesLabel
            // 
            this.AttributesLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AttributesLabel.Appearance.Options.UseFont = true;
            this.AttributesLabel.Location = new System.Drawing.Point(12, 420);
            this.AttributesLabel.Name = "AttributesLabel";
            this.AttributesLabel.Size = new System.Drawing.Size(78, 13);
            this.AttributesLabel.StyleController = this.settingsControlLayout;
            this.AttributesLabel.TabIndex = 62;
            this.AttributesLabel.Text = "file Attributes";
            // 
            // SettingsHelpLinkEdit
            // 
            this.SettingsHelpLinkEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SettingsHelpLinkEdit.EditValue = "How does this option save you time?";
            this.SettingsHelpLinkEdit.Location = new System.Drawing.Point(504, 22);
            this.SettingsHelpLinkEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SettingsHelpLinkEdit.Name = "SettingsHelpLinkEdit";
            this.SettingsHelpLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.SettingsHelpLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.SettingsHelpLinkEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.SettingsHelpLinkEdit.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.SettingsHelpLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SettingsHelpLinkEdit.Size = new System.Drawing.Size(188, 18);
            this.SettingsHelpLinkEdit.StyleController = this.settingsControlLayout;
            this.SettingsHelpLinkEdit.TabIndex = 59;
            this.SettingsHelpLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.SettingsHelpLinkEdit_OpenLink);
            // 
            // NamingConventionsLabel
            // 
            this.NamingConventionsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.NamingConventionsLabel.Appearance.Options.UseFont = true;
            this.NamingConventionsLabel.Location = new System.Drawing.Point(11, 248);
            this.NamingConventionsLabel.Name = "NamingConventionsLabel";
            this.NamingConventionsLabel.Size = new System.Drawing.Size(114, 13);
            this.NamingConventionsLabel.StyleController = this.settingsControlLayout;
            this.NamingConventionsLabel.TabIndex = 58;
            this.NamingConventionsLabel.Text = "Naming conventions";
            // 
            // CheckExactMatch
            // 
            this.CheckExactMatch.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckExactMatch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "IsExactMatch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CheckExactMatch.Location = new System.Drawing.Point(376, 183);
            this.CheckExactMatch.Name = "CheckExactMatch";
            this.CheckExactMatch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckExactMatch.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.CheckExactMatch.Properties.Appearance.Options.UseFont = true;
            this.CheckExactMatch.Properties.Appearance.Options.UseForeColor = true;
            this.CheckExactMatch.Properties.Caption = "Exact Match";
            this.CheckExactMatch.Size = new System.Drawing.Size(362, 20);
            this.CheckExactMatch.StyleController = this.settingsControlLayout;
            this.CheckExactMatch.TabIndex = 57;
            // 
            // UploadCheckEdit
            // 
            this.UploadCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "Upload", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.UploadCheckEdit.Location = new System.Drawing.Point(10, 132);
            this.UploadCheckEdit.Name = "UploadCheckEdit";
            this.UploadCheckEdit.Properties.Caption = "upload to Exchange:";
            this.UploadCheckEdit.Size = new System.Drawing.Size(149, 20);
            this.UploadCheckEdit.StyleController = this.settingsControlLayout;
            this.UploadCheckEdit.TabIndex = 57;
            // 
            // protectionLabel
            // 
            this.protectionLabel.Location = new System.Drawing.Point(12, 518);
            this.protectionLabel.Name = "protectionLabel";
            this.protectionLabel.Size = new System.Drawing.Size(53, 13);
            this.protectionLabel.StyleController = this.settingsControlLayout;
            this.protectionLabel.TabIndex = 56;
            this.protectionLabel.Text = "Protection:";
            // 
            // RequiredLabel
            // 
            this.RequiredLabel.Appearance.Options.UseTextOptions = true;
            this.RequiredLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RequiredLabel.Location = new System.Drawing.Point(12, 966);
            this.RequiredLabel.Name = "RequiredLabel";
            this.RequiredLabel.Size = new System.Drawing.Size(66, 22);
            this.RequiredLabel.StyleController = this.settingsControlLayout;
            this.RequiredLabel.TabIndex = 63;
            this.RequiredLabel.Text = "* Required";
            // 
            // chkAllowPrint
            // 
            this.chkAllowPrint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "PreventPrinting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowPrint.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnablePreventPrint", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowPrint.Enabled = false;
            this.chkAllowPrint.Location = new System.Drawing.Point(163, 518);
            this.chkAllowPrint.Name = "chkAllowPrint";
            this.chkAllowPrint.Properties.Caption = "Prevent print";
            this.chkAllowPrint.Size = new System.Drawing.Size(116, 20);
            this.chkAllowPrint.StyleController = this.settingsControlLayout;
            this.chkAllowPrint.TabIndex = 55;
            // 
            // chkAllowSave
            // 
            this.chkAllowSave.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "PreventSaving", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowSave.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableProtect", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowSave.Location = new System.Drawing.Point(75, 517);
            this.chkAllowSave.Name = "chkAllowSave";
            this.chkAllowSave.Properties.Caption = "Protect";
            this.chkAllowSave.Size = new System.Drawing.Size(85, 20);
            this.chkAllowSave.StyleController = this.settingsControlLayout;
            this.chkAllowSave.TabIndex = 54;
            // 
            // btnBrowse
            // 
            this.btnBrowse.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "IsSaveLocally", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.btnBrowse.Location = new System.Drawing.Point(548, 207);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 22);
            this.btnBrowse.StyleController = this.settingsControlLayout;
            this.btnBrowse.TabIndex = 53;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPath
            // 
            this.txtPath.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "LocalPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPath.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "IsSaveLocally", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.txtPath.Location = new System.Drawing.Point(194, 207);
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(350, 20);
            this.txtPath.StyleController = this.settingsControlLayout;
            this.txtPath.TabIndex = 52;
            // 
            // AlertsLabel
            // 
            this.AlertsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AlertsLabel.Appearance.Options.UseFont = true;
            this.AlertsLabel.Location = new System.Drawing.Point(11, 807);
            this.AlertsLabel.Name = "AlertsLabel";
            this.AlertsLabel.Size = new System.Drawing.Size(34, 13);
            this.AlertsLabel.StyleController = this.settingsControlLayout;
            this.AlertsLabel.TabIndex = 62;
            this.AlertsLabel.Text = "Alerts";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(477, 157);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(67, 22);
            this.btnSelectFolder.StyleController = this.settingsControlLayout;
            this.btnSelectFolder.TabIndex = 50;
            this.btnSelectFolder.Text = "Select...";
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // PermissionLabel
            // 
            this.PermissionLabel.Location = new System.Drawing.Point(12, 437);
            this.PermissionLabel.Name = "PermissionLabel";
            this.PermissionLabel.Size = new System.Drawing.Size(54, 13);
            this.PermissionLabel.StyleController = this.settingsControlLayout;
            this.PermissionLabel.TabIndex = 56;
            this.PermissionLabel.Text = "Permission:";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(426, 21);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(67, 22);
            this.SaveButton.StyleController = this.settingsControlLayout;
            this.SaveButton.TabIndex = 50;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CustomFieldsLabel
            // 
            this.CustomFieldsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.CustomFieldsLabel.Appearance.Options.UseFont = true;
            this.CustomFieldsLabel.Location = new System.Drawing.Point(12, 590);
            this.CustomFieldsLabel.Name = "CustomFieldsLabel";
            this.CustomFieldsLabel.Size = new System.Drawing.Size(78, 13);
            this.CustomFieldsLabel.StyleController = this.settingsControlLayout;
            this.CustomFieldsLabel.TabIndex = 62;
            this.CustomFieldsLabel.Text = "Custom Fields";
            // 
            // GroupMembersCheckEdit
            // 
            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "ApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "CanApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.Location = new System.Drawing.Point(68, 436);
            this.GroupMembersCheckEdit.Name = "GroupMembersCheckEdit";
            this.GroupMembersCheckEdit.Properties.Caption = "";
            this.GroupMembersCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.GroupMembersCheckEdit.Size = new System.Drawing.Size(21, 20);
            this.GroupMembersCheckEdit.StyleController = this.settingsControlLayout;
            this.GroupMembersCheckEdit.TabIndex = 54;
            // 
            // txtFolder
            // 
            this.txtFolder.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "ExampleFolderPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "ExampleFolderPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFolder.Location = new System.Drawing.Point(164, 157);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Properties.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(309, 20);
            this.txtFolder.StyleController = this.settingsControlLayout;
            this.txtFolder.TabIndex = 49;
            // 
            // workspaceImageCombo
            // 
            this.workspaceImageCombo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "ExchangeID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.workspaceImageCombo.EnterMoveNextControl = true;
            this.workspaceImageCombo.Location = new System.Drawing.Point(162, 133);
            this.workspaceImageCombo.Name = "workspaceImageCombo";
            this.workspaceImageCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.workspaceImageCombo.Properties.LargeImages = this.workspaceTypeImageColl;
            this.workspaceImageCombo.Properties.SmallImages = this.workspaceTypeImageColl;
            this.workspaceImageCombo.Size = new System.Drawing.Size(271, 20);
            this.workspaceImageCombo.StyleController = this.settingsControlLayout;
            this.workspaceImageCombo.TabIndex = 48;
            this.workspaceImageCombo.SelectedIndexChanged += new System.EventHandler(this.workspaceImageCombo_SelectedIndexChanged);
            // 
            // workspaceTypeImageColl
            // 
            this.workspaceTypeImageColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceTypeImageColl.ImageStream")));
            // 
            // imagecmbSavedDefaultValue
            // 
            this.imagecmbSavedDefaultValue.Location = new System.Drawing.Point(121, 54);
            this.imagecmbSavedDefaultValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.imagecmbSavedDefaultValue.Name = "imagecmbSavedDefaultValue";
            this.imagecmbSavedDefaultValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imagecmbSavedDefaultValue.Size = new System.Drawing.Size(153, 20);
            this.imagecmbSavedDefaultValue.StyleController = this.settingsControlLayout;
            this.imagecmbSavedDefaultValue.TabIndex = 44;
            this.imagecmbSavedDefaultValue.SelectedIndexChanged += new System.EventHandler(this.imagecmbSavedDefaultValue_SelectedIndexChanged);
            // 
            // chkStorePdf
            // 
            this.chkStorePdf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "IsSaveLocally", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkStorePdf.Location = new System.Drawing.Point(12, 207);
            this.chkStorePdf.Name = "chkStorePdf";
            this.chkStorePdf.Properties.Caption = "save a local copy of PDFs :";
            this.chkStorePdf.Size = new System.Drawing.Size(178, 20);
            this.chkStorePdf.StyleController = this.settingsControlLayout;
            this.chkStorePdf.TabIndex = 51;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(667, 966);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 22);
            this.btnSave.StyleController = this.settingsControlLayout;
            this.btnSave.TabIndex = 41;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkDefault
            // 
            this.chkDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDefault.AutoSizeInLayoutControl = true;
            this.chkDefault.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "IsDefault", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDefault.Location = new System.Drawing.Point(10, 80);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Properties.Caption = "Make the settings below my default when creating postings";
            this.chkDefault.Size = new System.Drawing.Size(307, 20);
            this.chkDefault.StyleController = this.settingsControlLayout;
            this.chkDefault.TabIndex = 42;
            // 
            // chkCreateGroup
            // 
            this.chkCreateGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "IsCreateGroup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCreateGroup.Location = new System.Drawing.Point(253, 384);
            this.chkCreateGroup.Name = "chkCreateGroup";
            this.chkCreateGroup.Properties.Caption = "create groups that do not already exist";
            this.chkCreateGroup.Size = new System.Drawing.Size(243, 20);
            this.chkCreateGroup.StyleController = this.settingsControlLayout;
            this.chkCreateGroup.TabIndex = 40;
            // 
            // PermissionCheckEdit
            // 
            this.PermissionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "AssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "CanAssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionCheckEdit.Location = new System.Drawing.Point(18, 473);
            this.PermissionCheckEdit.Name = "PermissionCheckEdit";
            this.PermissionCheckEdit.Properties.Caption = "Assign permissions to the file once it is posted.";
            this.PermissionCheckEdit.Size = new System.Drawing.Size(252, 20);
            this.PermissionCheckEdit.StyleController = this.settingsControlLayout;
            this.PermissionCheckEdit.TabIndex = 54;
            // 
            // chkCreateFolder
            // 
            this.chkCreateFolder.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "IsCreateFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCreateFolder.Location = new System.Drawing.Point(10, 384);
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.chkCreateFolder.Properties.Caption = "create folders that do not already exist";
            this.chkCreateFolder.Size = new System.Drawing.Size(243, 20);
            this.chkCreateFolder.StyleController = this.settingsControlLayout;
            this.chkCreateFolder.TabIndex = 39;
            // 
            // deditEffectiveDate
            // 
            this.deditEffectiveDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "EffectiveDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.deditEffectiveDate.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "IsEffectiveDateEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.deditEffectiveDate.EditValue = null;
            this.deditEffectiveDate.Location = new System.Drawing.Point(96, 552);
            this.deditEffectiveDate.Name = "deditEffectiveDate";
            this.deditEffectiveDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deditEffectiveDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deditEffectiveDate.Size = new System.Drawing.Size(129, 20);
            this.deditEffectiveDate.StyleController = this.settingsControlLayout;
            this.deditEffectiveDate.TabIndex = 33;
            // 
            // chkMappingColumn1
            // 
            this.chkMappingColumn1.AutoSizeInLayoutControl = true;
            this.chkMappingColumn1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "FolderNameUseMapingColumn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMappingColumn1.Location = new System.Drawing.Point(276, 204);
            this.chkMappingColumn1.Name = "chkMappingColumn1";
            this.chkMappingColumn1.Properties.Caption = "Yes";
            this.chkMappingColumn1.Size = new System.Drawing.Size(23, 20);
            this.chkMappingColumn1.StyleController = this.settingsControlLayout;
            this.chkMappingColumn1.TabIndex = 25;
            // 
            // cmbSendAlert
            // 
            this.cmbSendAlert.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "SendAlertOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbSendAlert.Location = new System.Drawing.Point(12, 823);
            this.cmbSendAlert.Name = "cmbSendAlert";
            this.cmbSendAlert.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cmbSendAlert.Properties.Appearance.Options.UseBackColor = true;
            this.cmbSendAlert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSendAlert.Size = new System.Drawing.Size(118, 20);
            this.cmbSendAlert.StyleController = this.settingsControlLayout;
            this.cmbSendAlert.TabIndex = 37;
            this.cmbSendAlert.SelectedIndexChanged += new System.EventHandler(this.cmbSendAlert_SelectedIndexChanged);
            // 
            // AlertSubjectCheckEdit
            // 
            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "UseDefaultAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnableAlerts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.Location = new System.Drawing.Point(10, 848);
            this.AlertSubjectCheckEdit.Name = "AlertSubjectCheckEdit";
            this.AlertSubjectCheckEdit.Properties.AllowFocused = false;
            this.AlertSubjectCheckEdit.Properties.Caption = "";
            this.AlertSubjectCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AlertSubjectCheckEdit.Size = new System.Drawing.Size(35, 20);
            this.AlertSubjectCheckEdit.StyleController = this.settingsControlLayout;
            this.AlertSubjectCheckEdit.TabIndex = 39;
            // 
            // cmbPermissions
            // 
            this.cmbPermissions.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "Permission", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbPermissions.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceDistributionSetting, "EnablePermissionType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbPermissions.Location = new System.Drawing.Point(210, 436);
            this.cmbPermissions.Name = "cmbPermissions";
            this.cmbPermissions.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cmbPermissions.Properties.Appearance.Options.UseBackColor = true;
            this.cmbPermissions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPermissions.Size = new System.Drawing.Size(72, 20);
            this.cmbPermissions.StyleController = this.settingsControlLayout;
            this.cmbPermissions.TabIndex = 32;
            // 
            // txtAfterPublicationTitle
            // 
            this.txtAfterPublicationTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "PublicationAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterPublicationTitle.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "PublicationAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterPublicationTitle.Location = new System.Drawing.Point(559, 362);
            this.txtAfterPublicationTitle.Name = "txtAfterPublicationTitle";
            this.txtAfterPublicationTitle.Size = new System.Drawing.Size(179, 20);
            this.txtAfterPublicationTitle.StyleController = this.settingsControlLayout;
            this.txtAfterPublicationTitle.TabIndex = 20;
            // 
            // txtAfterGroupLookup
            // 
            this.txtAfterGroupLookup.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceDistributionSetting, "GroupAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterGroupLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDistributionSetting, "GroupAfterMappingColumnText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAfterGroupLookup.Location = new System.Drawing.Point(559, 338);
            this.txtAfterGroupLookup.Name = "txtAfterGroupLookup";
            this.txtAfterGroupLookup.Size = new System.Drawing.Size(179, 20);
        }
    }
}
