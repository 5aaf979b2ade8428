namespace Lanvivio.Client.FileSplit.UI.Controls
{
    partial class EditDistributionItemSettingsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDistributionItemSettingsControl));
            this.settingsDataLayoutControl = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.chkSendMeCopy = new DevExpress.XtraEditors.CheckEdit();
            this.distributionItemUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SendAlertLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionSuffixLabel = new DevExpress.XtraEditors.LabelControl();
            this.GroupPermissionLabel = new DevExpress.XtraEditors.LabelControl();
            this.EffectiveDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionOnExecHintLabel = new DevExpress.XtraEditors.LabelControl();
            this.protectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.AssignPermissionOnExecutionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.GroupMembersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.UseFolderPermissionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertMessageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.GroupPermissionMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlertNoteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertSubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AlertSubjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.BrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.IsValidCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.WorkspaceNameComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.workspaceImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.GroupTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.MappingColumnNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.FolderNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupNameLookUpEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.PublicationTitleLookUpEdit = new DevExpress.XtraEditors.TextEdit();
            this.UploadCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EffectiveDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.SendAlertComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.NoPrintingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.NoSavingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PermissionComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.OverrideAlertPreferenceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ItemForIsValid = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForMappingColumnName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUpload = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.AlertsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSendAlert = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOverrideAlertPreferenceCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertSubjectCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCustomAlertSubjectTextEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteMemo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutSendMeCopy = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEffectiveDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForEffectiveDateLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ProtectionControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForProtectionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoSaving = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoPrinting = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.PermissionControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForPermissionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupMemberCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupPermissionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForGroupPermissionMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAssignPermissionOnExecution = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermissioOnExecHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.FolderPermissonsControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItemFP = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForFolderPermissionCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataLayoutControl)).BeginInit();
            this.settingsDataLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMeCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssignPermissionOnExecutionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseFolderPermissionsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MappingColumnNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationTitleLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoPrintingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMappingColumnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlertPreferenceCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSendMeCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSaving)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMemberCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAssignPermissionOnExecution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissioOnExecHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderPermissonsControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderPermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsDataLayoutControl
            // 
            this.settingsDataLayoutControl.Controls.Add(this.chkSendMeCopy);
            this.settingsDataLayoutControl.Controls.Add(this.SendAlertLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionSuffixLabel);
            this.settingsDataLayoutControl.Controls.Add(this.GroupPermissionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.EffectiveDateLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionOnExecHintLabel);
            this.settingsDataLayoutControl.Controls.Add(this.protectionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.AssignPermissionOnExecutionCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupMembersCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.UseFolderPermissionsCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.CustomAlertMessageMemoEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupPermissionMessageLabel);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionLabel);
            this.settingsDataLayoutControl.Controls.Add(this.AlertNoteCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.CustomAlertSubjectTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.AlertSubjectCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.BrowseButton);
            this.settingsDataLayoutControl.Controls.Add(this.IsValidCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.WorkspaceNameComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.MappingColumnNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.FileNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.FolderNameTextEdit);
            this.settingsDataLayoutControl.Controls.Add(this.GroupNameLookUpEdit);
            this.settingsDataLayoutControl.Controls.Add(this.PublicationTitleLookUpEdit);
            this.settingsDataLayoutControl.Controls.Add(this.UploadCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.EffectiveDateDateEdit);
            this.settingsDataLayoutControl.Controls.Add(this.SendAlertComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.NoPrintingCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.NoSavingCheckEdit);
            this.settingsDataLayoutControl.Controls.Add(this.PermissionComboBoxEdit);
            this.settingsDataLayoutControl.Controls.Add(this.OverrideAlertPreferenceCheckEdit);
            this.settingsDataLayoutControl.DataSource = this.distributionItemUIObjectBindingSource;
            this.settingsDataLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsDataLayoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForIsValid,
            this.ItemForGroup,
            this.ItemForMappingColumnName});
            this.settingsDataLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.settingsDataLayoutControl.Name = "settingsDataLayoutControl";
            this.settingsDataLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(585, 421, 650, 400);
            this.settingsDataLayoutControl.Root = this.layoutControlGroup1;
            this.settingsDataLayoutControl.Size = new System.Drawing.Size(563, 654);
            this.settingsDataLayoutControl.TabIndex = 0;
            this.settingsDataLayoutControl.Text = "dataLayoutControl1";
            // 
            // chkSendMeCopy
            // 
            this.chkSendMeCopy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "SendMeAlertCopy", true));
            this.chkSendMeCopy.Location = new System.Drawing.Point(25, 609);
            this.chkSendMeCopy.Name = "chkSendMeCopy";
            this.chkSendMeCopy.Properties.Caption = "Send me a copy";
            this.chkSendMeCopy.Size = new System.Drawing.Size(516, 20);
            this.chkSendMeCopy.StyleController = this.settingsDataLayoutControl;
            this.chkSendMeCopy.TabIndex = 18;
            // 
            // distributionItemUIObjectBindingSource
            // 
            this.distributionItemUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionItemUIObject);
            // 
            // SendAlertLabel
            // 
            this.SendAlertLabel.Location = new System.Drawing.Point(88, 323);
            this.SendAlertLabel.Name = "SendAlertLabel";
            this.SendAlertLabel.Size = new System.Drawing.Size(129, 13);
            this.SendAlertLabel.StyleController = this.settingsDataLayoutControl;
            this.SendAlertLabel.TabIndex = 74;
            // 
            // PermissionSuffixLabel
            // 
            this.PermissionSuffixLabel.AutoEllipsis = true;
            this.PermissionSuffixLabel.Location = new System.Drawing.Point(272, 174);
            this.PermissionSuffixLabel.Name = "PermissionSuffixLabel";
            this.PermissionSuffixLabel.Size = new System.Drawing.Size(14, 13);
            this.PermissionSuffixLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionSuffixLabel.TabIndex = 73;
            this.PermissionSuffixLabel.Text = "file";
            // 
            // GroupPermissionLabel
            // 
            this.GroupPermissionLabel.Location = new System.Drawing.Point(88, 174);
            this.GroupPermissionLabel.Name = "GroupPermissionLabel";
            this.GroupPermissionLabel.Size = new System.Drawing.Size(119, 13);
            this.GroupPermissionLabel.StyleController = this.settingsDataLayoutControl;
            this.GroupPermissionLabel.TabIndex = 72;
            this.GroupPermissionLabel.Text = " Allow Group Members to";
            // 
            // EffectiveDateLabel
            // 
            this.EffectiveDateLabel.Location = new System.Drawing.Point(12, 264);
            this.EffectiveDateLabel.Name = "EffectiveDateLabel";
            this.EffectiveDateLabel.Size = new System.Drawing.Size(72, 13);
            this.EffectiveDateLabel.StyleController = this.settingsDataLayoutControl;
            this.EffectiveDateLabel.TabIndex = 71;
            this.EffectiveDateLabel.Text = "Effective date:";
            // 
            // PermissionOnExecHintLabel
            // 
            this.PermissionOnExecHintLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.PermissionOnExecHintLabel.Appearance.Options.UseForeColor = true;
            this.PermissionOnExecHintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.PermissionOnExecHintLabel.Location = new System.Drawing.Point(85, 228);
            this.PermissionOnExecHintLabel.Name = "PermissionOnExecHintLabel";
            this.PermissionOnExecHintLabel.Size = new System.Drawing.Size(465, 13);
            this.PermissionOnExecHintLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionOnExecHintLabel.TabIndex = 70;
            this.PermissionOnExecHintLabel.Text = "uncheck this option only if you want to manually activate permissions at a later time.";
            // 
            // protectionLabel
            // 
            this.protectionLabel.Location = new System.Drawing.Point(12, 243);
            this.protectionLabel.Name = "protectionLabel";
            this.protectionLabel.Size = new System.Drawing.Size(49, 13);
            this.protectionLabel.StyleController = this.settingsDataLayoutControl;
            this.protectionLabel.TabIndex = 57;
            this.protectionLabel.Text = "Protection";
            // 
            // AssignPermissionOnExecutionCheckEdit
            // 
            this.AssignPermissionOnExecutionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AssignPermissionOnExecutionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "CanAssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AssignPermissionOnExecutionCheckEdit.Location = new System.Drawing.Point(71, 208);
            this.AssignPermissionOnExecutionCheckEdit.Name = "AssignPermissionOnExecutionCheckEdit";
            this.AssignPermissionOnExecutionCheckEdit.Properties.Caption = "assign permissions to the file once it is posted.";
            this.AssignPermissionOnExecutionCheckEdit.Size = new System.Drawing.Size(479, 20);
            this.AssignPermissionOnExecutionCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AssignPermissionOnExecutionCheckEdit.TabIndex = 68;
            // 
            // GroupMembersCheckEdit
            // 
            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "ApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "CanApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupMembersCheckEdit.Location = new System.Drawing.Point(68, 172);
            this.GroupMembersCheckEdit.Name = "GroupMembersCheckEdit";
            this.GroupMembersCheckEdit.Properties.Caption = "";
            this.GroupMembersCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GroupMembersCheckEdit.Size = new System.Drawing.Size(20, 20);
            this.GroupMembersCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupMembersCheckEdit.TabIndex = 55;
            this.GroupMembersCheckEdit.CheckedChanged += new System.EventHandler(this.GroupMembersCheckEdit_CheckedChanged);
            // 
            // UseFolderPermissionsCheckEdit
            // 
            this.UseFolderPermissionsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "ApplyFolderPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.UseFolderPermissionsCheckEdit.Location = new System.Drawing.Point(70, 80);
            this.UseFolderPermissionsCheckEdit.Name = "UseFolderPermissionsCheckEdit";
            this.UseFolderPermissionsCheckEdit.Properties.Caption = "only assign groups based on folder permission";
            this.UseFolderPermissionsCheckEdit.Size = new System.Drawing.Size(483, 20);
            this.UseFolderPermissionsCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.UseFolderPermissionsCheckEdit.TabIndex = 68;
            this.UseFolderPermissionsCheckEdit.CheckedChanged += new System.EventHandler(this.UseFolderPermissionsCheckEdit_CheckedChanged);
            // 
            // CustomAlertMessageMemoEdit
            // 
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.EditValue = "";
            this.CustomAlertMessageMemoEdit.Enabled = false;
            this.CustomAlertMessageMemoEdit.Location = new System.Drawing.Point(24, 443);
            this.CustomAlertMessageMemoEdit.MinimumSize = new System.Drawing.Size(200, 150);
            this.CustomAlertMessageMemoEdit.Name = "CustomAlertMessageMemoEdit";
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = 2500;
            this.CustomAlertMessageMemoEdit.Size = new System.Drawing.Size(515, 161);
            this.CustomAlertMessageMemoEdit.StyleController = this.settingsDataLayoutControl;
            this.CustomAlertMessageMemoEdit.TabIndex = 67;
            // 
            // GroupPermissionMessageLabel
            // 
            this.GroupPermissionMessageLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.GroupPermissionMessageLabel.Appearance.Options.UseForeColor = true;
            this.GroupPermissionMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.GroupPermissionMessageLabel.Location = new System.Drawing.Point(85, 192);
            this.GroupPermissionMessageLabel.Name = "GroupPermissionMessageLabel";
            this.GroupPermissionMessageLabel.Size = new System.Drawing.Size(468, 13);
            this.GroupPermissionMessageLabel.StyleController = this.settingsDataLayoutControl;
            this.GroupPermissionMessageLabel.TabIndex = 69;
            this.GroupPermissionMessageLabel.Text = "this permission will be applied only to the group identified in this posting.";
            // 
            // PermissionLabel
            // 
            this.PermissionLabel.Appearance.Options.UseTextOptions = true;
            this.PermissionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.PermissionLabel.Location = new System.Drawing.Point(12, 171);
            this.PermissionLabel.Name = "PermissionLabel";
            this.PermissionLabel.Size = new System.Drawing.Size(54, 68);
            this.PermissionLabel.StyleController = this.settingsDataLayoutControl;
            this.PermissionLabel.TabIndex = 57;
            this.PermissionLabel.Text = "Permission:";
            // 
            // AlertNoteCheckEdit
            // 
            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "UseDefaultAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.EditValue = true;
            this.AlertNoteCheckEdit.Location = new System.Drawing.Point(25, 421);
            this.AlertNoteCheckEdit.Name = "AlertNoteCheckEdit";
            this.AlertNoteCheckEdit.Properties.Caption = "Use default Message text";
            this.AlertNoteCheckEdit.Size = new System.Drawing.Size(513, 20);
            this.AlertNoteCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AlertNoteCheckEdit.TabIndex = 42;
            // 
            // CustomAlertSubjectTextEdit
            // 
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "AlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.EditValue = "";
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(24, 396);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(515, 20);
            this.CustomAlertSubjectTextEdit.StyleController = this.settingsDataLayoutControl;
            this.CustomAlertSubjectTextEdit.TabIndex = 41;
            // 
            // AlertSubjectCheckEdit
            // 
            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "UseDefaultAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.EditValue = true;
            this.AlertSubjectCheckEdit.Location = new System.Drawing.Point(25, 374);
            this.AlertSubjectCheckEdit.Name = "AlertSubjectCheckEdit";
            this.AlertSubjectCheckEdit.Properties.Caption = "Use default Subject text";
            this.AlertSubjectCheckEdit.Size = new System.Drawing.Size(513, 20);
            this.AlertSubjectCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.AlertSubjectCheckEdit.TabIndex = 40;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(488, 58);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(63, 20);
            this.BrowseButton.StyleController = this.settingsDataLayoutControl;
            this.BrowseButton.TabIndex = 20;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // IsValidCheckEdit
            // 
            this.IsValidCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "IsValid", true));
            this.IsValidCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.IsValidCheckEdit.Name = "IsValidCheckEdit";
            this.IsValidCheckEdit.Properties.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_IsValid;
            this.IsValidCheckEdit.Size = new System.Drawing.Size(0, 20);
            this.IsValidCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.IsValidCheckEdit.TabIndex = 4;
            // 
            // WorkspaceNameComboBoxEdit
            // 
            this.WorkspaceNameComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "WorkspaceID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.WorkspaceNameComboBoxEdit.Location = new System.Drawing.Point(72, 12);
            this.WorkspaceNameComboBoxEdit.Name = "WorkspaceNameComboBoxEdit";
            this.WorkspaceNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkspaceNameComboBoxEdit.Properties.SmallImages = this.workspaceImageCollection;
            this.WorkspaceNameComboBoxEdit.Size = new System.Drawing.Size(479, 20);
            this.WorkspaceNameComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.WorkspaceNameComboBoxEdit.TabIndex = 5;
            this.WorkspaceNameComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.WorkspaceNameComboBoxEdit_SelectedIndexChanged);
            this.WorkspaceNameComboBoxEdit.EditValueChanged += new System.EventHandler(this.WorkspaceNameComboBoxEdit_EditValueChanged);
            // 
            // workspaceImageCollection
            // 
            this.workspaceImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceImageCollection.ImageStream")));
            // 
            // GroupTextEdit
            // 
            this.GroupTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Group", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupTextEdit.Location = new System.Drawing.Point(0, 0);
            this.GroupTextEdit.Name = "GroupTextEdit";
            this.GroupTextEdit.Size = new System.Drawing.Size(0, 20);
            this.GroupTextEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupTextEdit.TabIndex = 6;
            // 
            // MappingColumnNameTextEdit
            // 
            this.MappingColumnNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "MappingColumnName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MappingColumnNameTextEdit.Location = new System.Drawing.Point(0, 0);
            this.MappingColumnNameTextEdit.Name = "MappingColumnNameTextEdit";
            this.MappingColumnNameTextEdit.Size = new System.Drawing.Size(0, 20);
            this.MappingColumnNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.MappingColumnNameTextEdit.TabIndex = 7;
            // 
            // FileNameTextEdit
            // 
            this.FileNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "FileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FileNameTextEdit.Location = new System.Drawing.Point(72, 34);
            this.FileNameTextEdit.Name = "FileNameTextEdit";
            this.FileNameTextEdit.Properties.MaxLength = 255;
            this.FileNameTextEdit.Size = new System.Drawing.Size(479, 20);
            this.FileNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.FileNameTextEdit.TabIndex = 8;
            this.FileNameTextEdit.ToolTipController = this.toolTipController1;
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // FolderNameTextEdit
            // 
            this.FolderNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "FolderName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FolderNameTextEdit.Location = new System.Drawing.Point(72, 58);
            this.FolderNameTextEdit.Name = "FolderNameTextEdit";
            this.FolderNameTextEdit.Properties.ReadOnly = true;
            this.FolderNameTextEdit.Size = new System.Drawing.Size(412, 20);
            this.FolderNameTextEdit.StyleController = this.settingsDataLayoutControl;
            this.FolderNameTextEdit.TabIndex = 9;
            this.FolderNameTextEdit.ToolTipController = this.toolTipController1;
            // 
            // GroupNameLookUpEdit
            // 
            this.GroupNameLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "GroupName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupNameLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EnableGroup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.GroupNameLookUpEdit.Location = new System.Drawing.Point(72, 102);
            this.GroupNameLookUpEdit.Name = "GroupNameLookUpEdit";
            this.GroupNameLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupNameLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.GroupNameLookUpEdit.Size = new System.Drawing.Size(479, 20);
            this.GroupNameLookUpEdit.StyleController = this.settingsDataLayoutControl;
            this.GroupNameLookUpEdit.TabIndex = 10;
            this.GroupNameLookUpEdit.ToolTipController = this.toolTipController1;
            // 
            // PublicationTitleLookUpEdit
            // 
            this.PublicationTitleLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "PublicationTitle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PublicationTitleLookUpEdit.Location = new System.Drawing.Point(72, 147);
            this.PublicationTitleLookUpEdit.Name = "PublicationTitleLookUpEdit";
            this.PublicationTitleLookUpEdit.Properties.MaxLength = 150;
            this.PublicationTitleLookUpEdit.Size = new System.Drawing.Size(479, 20);
            this.PublicationTitleLookUpEdit.StyleController = this.settingsDataLayoutControl;
            this.PublicationTitleLookUpEdit.TabIndex = 11;
            this.PublicationTitleLookUpEdit.ToolTipController = this.toolTipController1;
            // 
            // UploadCheckEdit
            // 
            this.UploadCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Upload", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.UploadCheckEdit.Location = new System.Drawing.Point(70, 126);
            this.UploadCheckEdit.Name = "UploadCheckEdit";
            this.UploadCheckEdit.Properties.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Yes;
            this.UploadCheckEdit.Size = new System.Drawing.Size(481, 20);
            this.UploadCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.UploadCheckEdit.TabIndex = 12;
            // 
            // EffectiveDateDateEdit
            // 
            this.EffectiveDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "EffectiveDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.EffectiveDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "EffectiveDateEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.EffectiveDateDateEdit.EditValue = null;
            this.EffectiveDateDateEdit.Location = new System.Drawing.Point(91, 265);
            this.EffectiveDateDateEdit.Name = "EffectiveDateDateEdit";
            this.EffectiveDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EffectiveDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EffectiveDateDateEdit.Size = new System.Drawing.Size(122, 20);
            this.EffectiveDateDateEdit.StyleController = this.settingsDataLayoutControl;
            this.EffectiveDateDateEdit.TabIndex = 15;
            // 
            // SendAlertComboBoxEdit
            // 
            this.SendAlertComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "SendAlert", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.SendAlertComboBoxEdit.Location = new System.Drawing.Point(24, 323);
            this.SendAlertComboBoxEdit.Name = "SendAlertComboBoxEdit";
            this.SendAlertComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SendAlertComboBoxEdit.Size = new System.Drawing.Size(60, 20);
            this.SendAlertComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.SendAlertComboBoxEdit.TabIndex = 18;
            // 
            // NoPrintingCheckEdit
            // 
            this.NoPrintingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "NoPrinting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoPrintingCheckEdit.Enabled = false;
            this.NoPrintingCheckEdit.Location = new System.Drawing.Point(135, 243);
            this.NoPrintingCheckEdit.Name = "NoPrintingCheckEdit";
            this.NoPrintingCheckEdit.Properties.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoPrinting;
            this.NoPrintingCheckEdit.Size = new System.Drawing.Size(94, 20);
            this.NoPrintingCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.NoPrintingCheckEdit.TabIndex = 16;
            // 
            // NoSavingCheckEdit
            // 
            this.NoSavingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "NoSaving", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoSavingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "DrmEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NoSavingCheckEdit.Location = new System.Drawing.Point(76, 243);
            this.NoSavingCheckEdit.Name = "NoSavingCheckEdit";
            this.NoSavingCheckEdit.Properties.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoSaving;
            this.NoSavingCheckEdit.Size = new System.Drawing.Size(55, 20);
            this.NoSavingCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.NoSavingCheckEdit.TabIndex = 17;
            this.NoSavingCheckEdit.CheckedChanged += new System.EventHandler(this.NoSavingCheckEdit_CheckedChanged);
            // 
            // PermissionComboBoxEdit
            // 
            this.PermissionComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "Permission", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionItemUIObjectBindingSource, "ApplyPermissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionComboBoxEdit.Location = new System.Drawing.Point(210, 172);
            this.PermissionComboBoxEdit.Name = "PermissionComboBoxEdit";
            this.PermissionComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PermissionComboBoxEdit.Size = new System.Drawing.Size(52, 20);
            this.PermissionComboBoxEdit.StyleController = this.settingsDataLayoutControl;
            this.PermissionComboBoxEdit.TabIndex = 19;
            // 
            // OverrideAlertPreferenceCheckEdit
            // 
            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionItemUIObjectBindingSource, "OverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.OverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(25, 348);
            this.OverrideAlertPreferenceCheckEdit.Name = "OverrideAlertPreferenceCheckEdit";
            this.OverrideAlertPreferenceCheckEdit.Properties.Caption = "Override alert preference";
            this.OverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(516, 20);
            this.OverrideAlertPreferenceCheckEdit.StyleController = this.settingsDataLayoutControl;
            this.OverrideAlertPreferenceCheckEdit.TabIndex = 17;
            this.OverrideAlertPreferenceCheckEdit.CheckedChanged += new System.EventHandler(this.NoSavingCheckEdit_CheckedChanged);
            // 
            // ItemForIsValid
            // 
            this.ItemForIsValid.Control = this.IsValidCheckEdit;
            this.ItemForIsValid.CustomizationFormText = "IsValid";
            this.ItemForIsValid.Location = new System.Drawing.Point(0, 0);
            this.ItemForIsValid.Name = "ItemForIsValid";
            this.ItemForIsValid.Size = new System.Drawing.Size(0, 0);
            this.ItemForIsValid.Text = "IsValid";
            this.ItemForIsValid.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsValid.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsValid.TextVisible = false;
            // 
            // ItemForGroup
            // 
            this.ItemForGroup.Control = this.GroupTextEdit;
            this.ItemForGroup.CustomizationFormText = "Group";
            this.ItemForGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForGroup.Name = "ItemForGroup";
            this.ItemForGroup.Size = new System.Drawing.Size(0, 0);
            this.ItemForGroup.Text = "Group";
            this.ItemForGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroup.TextSize = new System.Drawing.Size(33, 14);
            // 
            // ItemForMappingColumnName
            // 
            this.ItemForMappingColumnName.Control = this.MappingColumnNameTextEdit;
            this.ItemForMappingColumnName.CustomizationFormText = "MappingColumnName";
            this.ItemForMappingColumnName.Location = new System.Drawing.Point(0, 0);
            this.ItemForMappingColumnName.Name = "ItemForMappingColumnName";
            this.ItemForMappingColumnName.Size = new System.Drawing.Size(0, 0);
            this.ItemForMappingColumnName.Text = "MappingColumnName";
            this.ItemForMappingColumnName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForMappingColumnName.TextSize = new System.Drawing.Size(33, 14);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFileName,
            this.ItemForFolderName,
            this.ItemForGroupName,
            this.ItemForPublicationTitle,
            this.ItemForUpload,
            this.ItemForBrowseButton,
            this.ItemForWorkspaceName,
            this.AlertsGroup,
            this.ItemForEffectiveDate,
            this.emptySpaceItem5,
            this.ItemForEffectiveDateLabel,
            this.ProtectionControlsGroup,
            this.PermissionControlsGroup,
            this.FolderPermissonsControlsGroup});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(563, 654);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForFileName
            // 
            this.ItemForFileName.Control = this.FileNameTextEdit;
            this.ItemForFileName.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_FileName;
            this.ItemForFileName.Location = new System.Drawing.Point(0, 22);
            this.ItemForFileName.Name = "ItemForFileName";
            this.ItemForFileName.Size = new System.Drawing.Size(543, 24);
            this.ItemForFileName.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_FileName;
            this.ItemForFileName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForFileName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileName.TextSize = new System.Drawing.Size(55, 14);
            this.ItemForFileName.TextToControlDistance = 5;
            // 
            // ItemForFolderName
            // 
            this.ItemForFolderName.Control = this.FolderNameTextEdit;
            this.ItemForFolderName.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_FolderName;
            this.ItemForFolderName.Location = new System.Drawing.Point(0, 46);
            this.ItemForFolderName.Name = "ItemForFolderName";
            this.ItemForFolderName.Size = new System.Drawing.Size(476, 24);
            this.ItemForFolderName.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_FolderName;
            this.ItemForFolderName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForFolderName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderName.TextSize = new System.Drawing.Size(55, 14);
            this.ItemForFolderName.TextToControlDistance = 5;
            // 
            // ItemForGroupName
            // 
            this.ItemForGroupName.Control = this.GroupNameLookUpEdit;
            this.ItemForGroupName.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_GroupName;
            this.ItemForGroupName.Location = new System.Drawing.Point(0, 90);
            this.ItemForGroupName.Name = "ItemForGroupName";
            this.ItemForGroupName.Size = new System.Drawing.Size(543, 24);
            this.ItemForGroupName.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_GroupName;
            this.ItemForGroupName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForGroupName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupName.TextSize = new System.Drawing.Size(55, 14);
            this.ItemForGroupName.TextToControlDistance = 5;
            // 
            // ItemForPublicationTitle
            // 
            this.ItemForPublicationTitle.Control = this.PublicationTitleLookUpEdit;
            this.ItemForPublicationTitle.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_PublicationTitle;
            this.ItemForPublicationTitle.Location = new System.Drawing.Point(0, 135);
            this.ItemForPublicationTitle.Name = "ItemForPublicationTitle";
            this.ItemForPublicationTitle.Size = new System.Drawing.Size(543, 24);
            this.ItemForPublicationTitle.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_PublicationTitle;
            this.ItemForPublicationTitle.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForPublicationTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPublicationTitle.TextSize = new System.Drawing.Size(55, 14);
            this.ItemForPublicationTitle.TextToControlDistance = 5;
            this.ItemForPublicationTitle.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForUpload
            // 
            this.ItemForUpload.Control = this.UploadCheckEdit;
            this.ItemForUpload.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Upload;
            this.ItemForUpload.Location = new System.Drawing.Point(0, 114);
            this.ItemForUpload.MaxSize = new System.Drawing.Size(0, 21);
            this.ItemForUpload.MinSize = new System.Drawing.Size(99, 21);
            this.ItemForUpload.Name = "ItemForUpload";
            this.ItemForUpload.Size = new System.Drawing.Size(543, 21);
            this.ItemForUpload.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForUpload.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Upload;
            this.ItemForUpload.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForUpload.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForUpload.TextSize = new System.Drawing.Size(53, 14);
            this.ItemForUpload.TextToControlDistance = 5;
            // 
            // ItemForBrowseButton
            // 
            this.ItemForBrowseButton.Control = this.BrowseButton;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem1";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(476, 46);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(56, 24);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(67, 24);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextVisible = false;
            // 
            // ItemForWorkspaceName
            // 
            this.ItemForWorkspaceName.Control = this.WorkspaceNameComboBoxEdit;
            this.ItemForWorkspaceName.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_WorkspaceName;
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceName.MinSize = new System.Drawing.Size(112, 22);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(543, 22);
            this.ItemForWorkspaceName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForWorkspaceName.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_WorkspaceName;
            this.ItemForWorkspaceName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(55, 14);
            this.ItemForWorkspaceName.TextToControlDistance = 5;
            // 
            // AlertsGroup
            // 
            this.AlertsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.AlertsGroup.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AlertsGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.AlertsGroup.AppearanceGroup.Options.UseFont = true;
            this.AlertsGroup.CustomizationFormText = "Alerts";
            this.AlertsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSendAlert,
            this.ItemForOverrideAlertPreferenceCheckEdit,
            this.ItemForAlertSubjectCheckEdit,
            this.ItemForCustomAlertSubjectTextEdit,
            this.ItemForAlertNoteCheckEdit,
            this.ItemForAlertNoteMemo,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutSendMeCopy});
            this.AlertsGroup.Location = new System.Drawing.Point(0, 278);
            this.AlertsGroup.Name = "AlertsGroup";
            this.AlertsGroup.Size = new System.Drawing.Size(543, 356);
            this.AlertsGroup.Text = "Alerts";
            // 
            // ItemForSendAlert
            // 
            this.ItemForSendAlert.Control = this.SendAlertComboBoxEdit;
            this.ItemForSendAlert.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_SendAlert;
            this.ItemForSendAlert.Location = new System.Drawing.Point(0, 0);
            this.ItemForSendAlert.Name = "ItemForSendAlert";
            this.ItemForSendAlert.Size = new System.Drawing.Size(64, 24);
            this.ItemForSendAlert.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_SendAlert;
            this.ItemForSendAlert.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForSendAlert.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSendAlert.TextVisible = false;
            // 
            // ItemForOverrideAlertPreferenceCheckEdit
            // 
            this.ItemForOverrideAlertPreferenceCheckEdit.Control = this.OverrideAlertPreferenceCheckEdit;
            this.ItemForOverrideAlertPreferenceCheckEdit.CustomizationFormText = "layoutControlItem1";
            this.ItemForOverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(0, 24);
            this.ItemForOverrideAlertPreferenceCheckEdit.Name = "ItemForOverrideAlertPreferenceCheckEdit";
            this.ItemForOverrideAlertPreferenceCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 0, 3, 3);
            this.ItemForOverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(519, 26);
            this.ItemForOverrideAlertPreferenceCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForOverrideAlertPreferenceCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOverrideAlertPreferenceCheckEdit.TextVisible = false;
            // 
            // ItemForAlertSubjectCheckEdit
            // 
            this.ItemForAlertSubjectCheckEdit.Control = this.AlertSubjectCheckEdit;
            this.ItemForAlertSubjectCheckEdit.CustomizationFormText = "layoutControlItem2";
            this.ItemForAlertSubjectCheckEdit.Location = new System.Drawing.Point(0, 50);
            this.ItemForAlertSubjectCheckEdit.Name = "ItemForAlertSubjectCheckEdit";
            this.ItemForAlertSubjectCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            this.ItemForAlertSubjectCheckEdit.Size = new System.Drawing.Size(519, 23);
            this.ItemForAlertSubjectCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertSubjectCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertSubjectCheckEdit.TextVisible = false;
            // 
            // ItemForCustomAlertSubjectTextEdit
            // 
            this.ItemForCustomAlertSubjectTextEdit.Control = this.CustomAlertSubjectTextEdit;
            this.ItemForCustomAlertSubjectTextEdit.CustomizationFormText = "layoutControlItem3";
            this.ItemForCustomAlertSubjectTextEdit.Location = new System.Drawing.Point(0, 73);
            this.ItemForCustomAlertSubjectTextEdit.Name = "ItemForCustomAlertSubjectTextEdit";
            this.ItemForCustomAlertSubjectTextEdit.Size = new System.Drawing.Size(519, 24);
            this.ItemForCustomAlertSubjectTextEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCustomAlertSubjectTextEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCustomAlertSubjectTextEdit.TextVisible = false;
            // 
            // ItemForAlertNoteCheckEdit
            // 
            this.ItemForAlertNoteCheckEdit.Control = this.AlertNoteCheckEdit;
            this.ItemForAlertNoteCheckEdit.CustomizationFormText = "layoutControlItem4";
            this.ItemForAlertNoteCheckEdit.Location = new System.Drawing.Point(0, 97);
            this.ItemForAlertNoteCheckEdit.Name = "ItemForAlertNoteCheckEdit";
            this.ItemForAlertNoteCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            this.ItemForAlertNoteCheckEdit.Size = new System.Drawing.Size(519, 23);
            this.ItemForAlertNoteCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertNoteCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteCheckEdit.TextVisible = false;
            // 
            // ItemForAlertNoteMemo
            // 
            this.ItemForAlertNoteMemo.Control = this.CustomAlertMessageMemoEdit;
            this.ItemForAlertNoteMemo.CustomizationFormText = "layoutControlItem5";
            this.ItemForAlertNoteMemo.Location = new System.Drawing.Point(0, 120);
            this.ItemForAlertNoteMemo.Name = "ItemForAlertNoteMemo";
            this.ItemForAlertNoteMemo.Size = new System.Drawing.Size(519, 165);
            this.ItemForAlertNoteMemo.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAlertNoteMemo.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteMemo.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SendAlertLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(64, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(133, 24);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(197, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(322, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutSendMeCopy
            // 
            this.layoutSendMeCopy.Control = this.chkSendMeCopy;
            this.layoutSendMeCopy.CustomizationFormText = "layoutSendMeCopy";
            this.layoutSendMeCopy.Location = new System.Drawing.Point(0, 285);
            this.layoutSendMeCopy.Name = "layoutSendMeCopy";
            this.layoutSendMeCopy.OptionsToolTip.EnableIconToolTip = false;
            this.layoutSendMeCopy.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 0, 3, 3);
            this.layoutSendMeCopy.Size = new System.Drawing.Size(519, 26);
            this.layoutSendMeCopy.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutSendMeCopy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSendMeCopy.TextVisible = false;
            // 
            // ItemForEffectiveDate
            // 
            this.ItemForEffectiveDate.Control = this.EffectiveDateDateEdit;
            this.ItemForEffectiveDate.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_EffectiveDate;
            this.ItemForEffectiveDate.Location = new System.Drawing.Point(76, 252);
            this.ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            this.ItemForEffectiveDate.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 3, 3, 3);
            this.ItemForEffectiveDate.Size = new System.Drawing.Size(130, 26);
            this.ItemForEffectiveDate.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_EffectiveDate;
            this.ItemForEffectiveDate.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEffectiveDate.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEffectiveDate.TextToControlDistance = 0;
            this.ItemForEffectiveDate.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(206, 252);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(337, 26);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForEffectiveDateLabel
            // 
            this.ItemForEffectiveDateLabel.Control = this.EffectiveDateLabel;
            this.ItemForEffectiveDateLabel.CustomizationFormText = "layoutControlItem10";
            this.ItemForEffectiveDateLabel.Location = new System.Drawing.Point(0, 252);
            this.ItemForEffectiveDateLabel.Name = "ItemForEffectiveDateLabel";
            this.ItemForEffectiveDateLabel.Size = new System.Drawing.Size(76, 26);
            this.ItemForEffectiveDateLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEffectiveDateLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEffectiveDateLabel.TextVisible = false;
            // 
            // ProtectionControlsGroup
            // 
            this.ProtectionControlsGroup.CustomizationFormText = "ProtectionControlsGroup";
            this.ProtectionControlsGroup.GroupBordersVisible = false;
            this.ProtectionControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForProtectionLabel,
            this.ItemForNoSaving,
            this.ItemForNoPrinting,
            this.emptySpaceItem8,
            this.emptySpaceItem6});
            this.ProtectionControlsGroup.Location = new System.Drawing.Point(0, 231);
            this.ProtectionControlsGroup.Name = "ProtectionControlsGroup";
            this.ProtectionControlsGroup.Size = new System.Drawing.Size(543, 21);
            this.ProtectionControlsGroup.TextVisible = false;
            // 
            // ItemForProtectionLabel
            // 
            this.ItemForProtectionLabel.Control = this.protectionLabel;
            this.ItemForProtectionLabel.CustomizationFormText = "layoutControlItem8";
            this.ItemForProtectionLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForProtectionLabel.Name = "ItemForProtectionLabel";
            this.ItemForProtectionLabel.Size = new System.Drawing.Size(53, 21);
            this.ItemForProtectionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForProtectionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForProtectionLabel.TextVisible = false;
            // 
            // ItemForNoSaving
            // 
            this.ItemForNoSaving.Control = this.NoSavingCheckEdit;
            this.ItemForNoSaving.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoSaving;
            this.ItemForNoSaving.Location = new System.Drawing.Point(64, 0);
            this.ItemForNoSaving.MaxSize = new System.Drawing.Size(59, 21);
            this.ItemForNoSaving.MinSize = new System.Drawing.Size(59, 21);
            this.ItemForNoSaving.Name = "ItemForNoSaving";
            this.ItemForNoSaving.Size = new System.Drawing.Size(59, 21);
            this.ItemForNoSaving.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNoSaving.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoSaving;
            this.ItemForNoSaving.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoSaving.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoSaving.TextVisible = false;
            // 
            // ItemForNoPrinting
            // 
            this.ItemForNoPrinting.Control = this.NoPrintingCheckEdit;
            this.ItemForNoPrinting.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoPrinting;
            this.ItemForNoPrinting.Location = new System.Drawing.Point(123, 0);
            this.ItemForNoPrinting.MaxSize = new System.Drawing.Size(98, 21);
            this.ItemForNoPrinting.MinSize = new System.Drawing.Size(98, 21);
            this.ItemForNoPrinting.Name = "ItemForNoPrinting";
            this.ItemForNoPrinting.Size = new System.Drawing.Size(98, 21);
            this.ItemForNoPrinting.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNoPrinting.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_NoPrinting;
            this.ItemForNoPrinting.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForNoPrinting.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNoPrinting.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(221, 0);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(322, 21);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(53, 0);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(11, 0);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(11, 7);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(11, 21);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PermissionControlsGroup
            // 
            this.PermissionControlsGroup.CustomizationFormText = "PermissionControlsGroup";
            this.PermissionControlsGroup.GroupBordersVisible = false;
            this.PermissionControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPermissionLabel,
            this.ItemForGroupMemberCheckEdit,
            this.ItemForGroupPermissionLabel,
            this.ItemForPermission,
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.ItemForGroupPermissionMessage,
            this.ItemForAssignPermissionOnExecution,
            this.ItemForPermissioOnExecHint,
            this.emptySpaceItem15});
            this.PermissionControlsGroup.Location = new System.Drawing.Point(0, 159);
            this.PermissionControlsGroup.Name = "PermissionControlsGroup";
            this.PermissionControlsGroup.Size = new System.Drawing.Size(543, 72);
            this.PermissionControlsGroup.TextVisible = false;
            // 
            // ItemForPermissionLabel
            // 
            this.ItemForPermissionLabel.Control = this.PermissionLabel;
            this.ItemForPermissionLabel.CustomizationFormText = "layoutControlItem7";
            this.ItemForPermissionLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForPermissionLabel.MinSize = new System.Drawing.Size(56, 15);
            this.ItemForPermissionLabel.Name = "ItemForPermissionLabel";
            this.ItemForPermissionLabel.Size = new System.Drawing.Size(58, 72);
            this.ItemForPermissionLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPermissionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPermissionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermissionLabel.TextVisible = false;
            // 
            // ItemForGroupMemberCheckEdit
            // 
            this.ItemForGroupMemberCheckEdit.Control = this.GroupMembersCheckEdit;
            this.ItemForGroupMemberCheckEdit.CustomizationFormText = "layoutControlItem6";
            this.ItemForGroupMemberCheckEdit.Location = new System.Drawing.Point(58, 0);
            this.ItemForGroupMemberCheckEdit.MaxSize = new System.Drawing.Size(20, 17);
            this.ItemForGroupMemberCheckEdit.MinSize = new System.Drawing.Size(20, 17);
            this.ItemForGroupMemberCheckEdit.Name = "ItemForGroupMemberCheckEdit";
            this.ItemForGroupMemberCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.ItemForGroupMemberCheckEdit.Size = new System.Drawing.Size(20, 23);
            this.ItemForGroupMemberCheckEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGroupMemberCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupMemberCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupMemberCheckEdit.TextVisible = false;
            // 
            // ItemForGroupPermissionLabel
            // 
            this.ItemForGroupPermissionLabel.Control = this.GroupPermissionLabel;
            this.ItemForGroupPermissionLabel.CustomizationFormText = "layoutControlItem1";
            this.ItemForGroupPermissionLabel.Location = new System.Drawing.Point(78, 0);
            this.ItemForGroupPermissionLabel.Name = "ItemForGroupPermissionLabel";
            this.ItemForGroupPermissionLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 5, 1);
            this.ItemForGroupPermissionLabel.Size = new System.Drawing.Size(121, 23);
            this.ItemForGroupPermissionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupPermissionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupPermissionLabel.TextVisible = false;
            // 
            // ItemForPermission
            // 
            this.ItemForPermission.Control = this.PermissionComboBoxEdit;
            this.ItemForPermission.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Permission;
            this.ItemForPermission.Location = new System.Drawing.Point(199, 0);
            this.ItemForPermission.Name = "ItemForPermission";
            this.ItemForPermission.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 0, 3, 0);
            this.ItemForPermission.Size = new System.Drawing.Size(53, 23);
            this.ItemForPermission.Text = "file";
            this.ItemForPermission.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForPermission.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPermission.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermission.TextToControlDistance = 0;
            this.ItemForPermission.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.PermissionSuffixLabel;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(262, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 1);
            this.layoutControlItem1.Size = new System.Drawing.Size(14, 23);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(276, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(267, 23);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForGroupPermissionMessage
            // 
            this.ItemForGroupPermissionMessage.Control = this.GroupPermissionMessageLabel;
            this.ItemForGroupPermissionMessage.CustomizationFormText = "layoutControlItem12";
            this.ItemForGroupPermissionMessage.Location = new System.Drawing.Point(58, 23);
            this.ItemForGroupPermissionMessage.Name = "ItemForGroupPermissionMessage";
            this.ItemForGroupPermissionMessage.Padding = new DevExpress.XtraLayout.Utils.Padding(17, 0, 0, 0);
            this.ItemForGroupPermissionMessage.Size = new System.Drawing.Size(485, 13);
            this.ItemForGroupPermissionMessage.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupPermissionMessage.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupPermissionMessage.TextVisible = false;
            // 
            // ItemForAssignPermissionOnExecution
            // 
            this.ItemForAssignPermissionOnExecution.Control = this.AssignPermissionOnExecutionCheckEdit;
            this.ItemForAssignPermissionOnExecution.CustomizationFormText = "layoutControlItem9";
            this.ItemForAssignPermissionOnExecution.Location = new System.Drawing.Point(58, 36);
            this.ItemForAssignPermissionOnExecution.Name = "ItemForAssignPermissionOnExecution";
            this.ItemForAssignPermissionOnExecution.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            this.ItemForAssignPermissionOnExecution.Size = new System.Drawing.Size(485, 23);
            this.ItemForAssignPermissionOnExecution.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForAssignPermissionOnExecution.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAssignPermissionOnExecution.TextVisible = false;
            // 
            // ItemForPermissioOnExecHint
            // 
            this.ItemForPermissioOnExecHint.Control = this.PermissionOnExecHintLabel;
            this.ItemForPermissioOnExecHint.CustomizationFormText = "layoutControlItem13";
            this.ItemForPermissioOnExecHint.Location = new System.Drawing.Point(58, 59);
            this.ItemForPermissioOnExecHint.Name = "ItemForPermissioOnExecHint";
            this.ItemForPermissioOnExecHint.Padding = new DevExpress.XtraLayout.Utils.Padding(17, 3, 0, 0);
            this.ItemForPermissioOnExecHint.Size = new System.Drawing.Size(485, 13);
            this.ItemForPermissioOnExecHint.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPermissioOnExecHint.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPermissioOnExecHint.TextVisible = false;
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(252, 0);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(10, 23);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // FolderPermissonsControlsGroup
            // 
            this.FolderPermissonsControlsGroup.CustomizationFormText = "FolderPermissonsControlsGroup";
            this.FolderPermissonsControlsGroup.GroupBordersVisible = false;
            this.FolderPermissonsControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItemFP,
            this.ItemForFolderPermissionCheckEdit});
            this.FolderPermissonsControlsGroup.Location = new System.Drawing.Point(0, 70);
            this.FolderPermissonsControlsGroup.Name = "FolderPermissonsControlsGroup";
            this.FolderPermissonsControlsGroup.Size = new System.Drawing.Size(543, 20);
            this.FolderPermissonsControlsGroup.TextVisible = false;
            // 
            // emptySpaceItemFP
            // 
            this.emptySpaceItemFP.AllowHotTrack = false;
            this.emptySpaceItemFP.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItemFP.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItemFP.MaxSize = new System.Drawing.Size(60, 0);
            this.emptySpaceItemFP.MinSize = new System.Drawing.Size(60, 7);
            this.emptySpaceItemFP.Name = "emptySpaceItemFP";
            this.emptySpaceItemFP.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            this.emptySpaceItemFP.Size = new System.Drawing.Size(60, 20);
            this.emptySpaceItemFP.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemFP.TextSize = new System.Drawing.Size(0, 0);
            this.emptySpaceItemFP.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForFolderPermissionCheckEdit
            // 
            this.ItemForFolderPermissionCheckEdit.Control = this.UseFolderPermissionsCheckEdit;
            this.ItemForFolderPermissionCheckEdit.CustomizationFormText = "ItemForFolderPermissionCheckEdit";
            this.ItemForFolderPermissionCheckEdit.Location = new System.Drawing.Point(60, 0);
            this.ItemForFolderPermissionCheckEdit.Name = "ItemForFolderPermissionCheckEdit";
            this.ItemForFolderPermissionCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForFolderPermissionCheckEdit.Size = new System.Drawing.Size(483, 20);
            this.ItemForFolderPermissionCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderPermissionCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFolderPermissionCheckEdit.TextVisible = false;
            this.ItemForFolderPermissionCheckEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // settingsErrorProvider
            // 
            this.settingsErrorProvider.ContainerControl = this;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.chkSendMeCopy;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem3.Name = "ItemForOverrideAlertPreferenceCheckEdit";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 5, 5);
            this.layoutControlItem3.Size = new System.Drawing.Size(532, 35);
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // EditDistributionItemSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingsDataLayoutControl);
            this.MinimumSize = new System.Drawing.Size(350, 347);
            this.Name = "EditDistributionItemSettingsControl";
            this.Size = new System.Drawing.Size(563, 654);
            this.Load += new System.EventHandler(this.EditDistributionItemSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataLayoutControl)).EndInit();
            this.settingsDataLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMeCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssignPermissionOnExecutionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseFolderPermissionsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MappingColumnNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupNameLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationTitleLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoPrintingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForMappingColumnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlertPreferenceCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSendMeCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectionControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSaving)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMemberCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupPermissionMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAssignPermissionOnExecution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissioOnExecHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderPermissonsControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderPermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraDataLayout.DataLayoutControl settingsDataLayoutControl;
        private DevExpress.XtraEditors.CheckEdit IsValidCheckEdit;
        private System.Windows.Forms.BindingSource distributionItemUIObjectBindingSource;
        private DevExpress.XtraEditors.ImageComboBoxEdit WorkspaceNameComboBoxEdit;
        private DevExpress.XtraEditors.TextEdit GroupTextEdit;
        private DevExpress.XtraEditors.TextEdit MappingColumnNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FileNameTextEdit;
        private DevExpress.XtraEditors.TextEdit FolderNameTextEdit;
        private DevExpress.XtraEditors.ComboBoxEdit GroupNameLookUpEdit;
        private DevExpress.XtraEditors.TextEdit PublicationTitleLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit UploadCheckEdit;
        private DevExpress.XtraEditors.DateEdit EffectiveDateDateEdit;
        private DevExpress.XtraEditors.CheckEdit NoPrintingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit NoSavingCheckEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit SendAlertComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForIsValid;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForMappingColumnName;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ImageComboBoxEdit PermissionComboBoxEdit;
        private DevExpress.Utils.ImageCollection workspaceImageCollection;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider settingsErrorProvider;
        private DevExpress.XtraEditors.SimpleButton BrowseButton;
        private DevExpress.XtraEditors.CheckEdit OverrideAlertPreferenceCheckEdit;
        private DevExpress.XtraEditors.CheckEdit AlertSubjectCheckEdit;
        private DevExpress.XtraEditors.TextEdit CustomAlertSubjectTextEdit;
        private DevExpress.XtraEditors.CheckEdit AlertNoteCheckEdit;
        private DevExpress.XtraEditors.MemoEdit CustomAlertMessageMemoEdit;
        private DevExpress.XtraEditors.CheckEdit GroupMembersCheckEdit;
        private DevExpress.XtraEditors.LabelControl PermissionLabel;
        private DevExpress.XtraEditors.LabelControl protectionLabel;
        private DevExpress.XtraEditors.LabelControl EffectiveDateLabel;
        private DevExpress.XtraEditors.LabelControl PermissionOnExecHintLabel;
        private DevExpress.XtraEditors.LabelControl GroupPermissionMessageLabel;
        private DevExpress.XtraEditors.CheckEdit AssignPermissionOnExecutionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit UseFolderPermissionsCheckEdit;
        private DevExpress.XtraEditors.LabelControl GroupPermissionLabel;
        private DevExpress.XtraEditors.LabelControl PermissionSuffixLabel;
        private DevExpress.XtraEditors.LabelControl SendAlertLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFileName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFolderName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPublicationTitle;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUpload;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrowseButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private DevExpress.XtraLayout.LayoutControlGroup AlertsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSendAlert;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOverrideAlertPreferenceCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertSubjectCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCustomAlertSubjectTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertNoteCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAlertNoteMemo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEffectiveDate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEffectiveDateLabel;
        private DevExpress.XtraLayout.LayoutControlGroup ProtectionControlsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForProtectionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForNoSaving;
        private DevExpress.XtraLayout.LayoutControlItem ItemForNoPrinting;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlGroup PermissionControlsGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermissionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupMemberCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupPermissionLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermission;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGroupPermissionMessage;
        private DevExpress.XtraLayout.LayoutControlItem ItemForAssignPermissionOnExecution;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPermissioOnExecHint;
        private DevExpress.XtraLayout.LayoutControlGroup FolderPermissonsControlsGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemFP;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFolderPermissionCheckEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.CheckEdit chkSendMeCopy;
        private DevExpress.XtraLayout.LayoutControlItem layoutSendMeCopy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
    }
}
