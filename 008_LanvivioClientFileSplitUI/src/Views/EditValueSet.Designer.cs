namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class EditValueSet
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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.CustomAlertMessageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.distributionSettingsUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlertNoteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertSubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AlertSubjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.OverrideAlertPreferenceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AlertsLabel = new DevExpress.XtraEditors.LabelControl();
            this.DelayPermissionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.btnGo = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAsSet = new DevExpress.XtraEditors.SimpleButton();
            this.valueSetsImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.StorePdf = new DevExpress.XtraEditors.CheckEdit();
            this.chkGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chkCreateFolder = new DevExpress.XtraEditors.CheckEdit();
            this.chkDefault = new DevExpress.XtraEditors.CheckEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtFolderPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDefault = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForStoreLocal = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForValueSets = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSaveAsSetButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForGo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLocalPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.localFolderOpenDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.settingsErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSetsImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StorePdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStoreLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForValueSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveAsSetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.CustomAlertMessageMemoEdit);
            this.layoutControl1.Controls.Add(this.AlertNoteCheckEdit);
            this.layoutControl1.Controls.Add(this.CustomAlertSubjectTextEdit);
            this.layoutControl1.Controls.Add(this.AlertSubjectCheckEdit);
            this.layoutControl1.Controls.Add(this.OverrideAlertPreferenceCheckEdit);
            this.layoutControl1.Controls.Add(this.AlertsLabel);
            this.layoutControl1.Controls.Add(this.DelayPermissionsLabel);
            this.layoutControl1.Controls.Add(this.PermissionCheckEdit);
            this.layoutControl1.Controls.Add(this.btnGo);
            this.layoutControl1.Controls.Add(this.btnSaveAsSet);
            this.layoutControl1.Controls.Add(this.valueSetsImageComboBoxEdit);
            this.layoutControl1.Controls.Add(this.btnBrowse);
            this.layoutControl1.Controls.Add(this.StorePdf);
            this.layoutControl1.Controls.Add(this.chkGroup);
            this.layoutControl1.Controls.Add(this.chkCreateFolder);
            this.layoutControl1.Controls.Add(this.chkDefault);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.txtFolderPath);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(600, 327);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // CustomAlertMessageMemoEdit
            // 
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "AlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "EnableAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertMessageMemoEdit.Enabled = false;
            this.CustomAlertMessageMemoEdit.Location = new System.Drawing.Point(206, 302);
            this.CustomAlertMessageMemoEdit.Name = "CustomAlertMessageMemoEdit";
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = 2500;
            this.CustomAlertMessageMemoEdit.Size = new System.Drawing.Size(371, 19);
            this.CustomAlertMessageMemoEdit.TabIndex = 67;
            // 
            // distributionSettingsUIObjectBindingSource
            // 
            this.distributionSettingsUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionSettingsUIObject);
            // 
            // AlertNoteCheckEdit
            // 
            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "UseDefaultAlertNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "EnableAlerts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertNoteCheckEdit.Location = new System.Drawing.Point(52, 302);
            this.AlertNoteCheckEdit.Name = "AlertNoteCheckEdit";
            this.AlertNoteCheckEdit.Properties.AllowFocused = false;
            this.AlertNoteCheckEdit.Properties.Caption = "Use default message";
            this.AlertNoteCheckEdit.Size = new System.Drawing.Size(143, 19);
            this.AlertNoteCheckEdit.TabIndex = 40;
            // 
            // CustomAlertSubjectTextEdit
            // 
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "AlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "EnableAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.CustomAlertSubjectTextEdit.EditValue = "Use default Message text";
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(206, 271);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(371, 20);
            this.CustomAlertSubjectTextEdit.TabIndex = 13;
            // 
            // AlertSubjectCheckEdit
            // 
            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "UseDefaultAlertSubject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "EnableAlerts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AlertSubjectCheckEdit.Location = new System.Drawing.Point(52, 271);
            this.AlertSubjectCheckEdit.Name = "AlertSubjectCheckEdit";
            this.AlertSubjectCheckEdit.Properties.AllowFocused = false;
            this.AlertSubjectCheckEdit.Properties.Caption = "Use default subject";
            this.AlertSubjectCheckEdit.Size = new System.Drawing.Size(143, 19);
            this.AlertSubjectCheckEdit.TabIndex = 40;
            // 
            // OverrideAlertPreferenceCheckEdit
            // 
            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "OverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.OverrideAlertPreferenceCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "EnableOverrideAlertPreference", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.OverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(52, 241);
            this.OverrideAlertPreferenceCheckEdit.Name = "OverrideAlertPreferenceCheckEdit";
            this.OverrideAlertPreferenceCheckEdit.Properties.Caption = "Deliver immediately (override user preferences)";
            this.OverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(525, 19);
            this.OverrideAlertPreferenceCheckEdit.TabIndex = 66;
            // 
            // AlertsLabel
            // 
            this.AlertsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AlertsLabel.Appearance.Options.UseFont = true;
            this.AlertsLabel.Location = new System.Drawing.Point(7, 241);
            this.AlertsLabel.Name = "AlertsLabel";
            this.AlertsLabel.Size = new System.Drawing.Size(34, 13);
            this.AlertsLabel.TabIndex = 63;
            this.AlertsLabel.Text = "Alerts";
            // 
            // DelayPermissionsLabel
            // 
            this.DelayPermissionsLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.DelayPermissionsLabel.Appearance.Options.UseForeColor = true;
            this.DelayPermissionsLabel.AutoEllipsis = true;
            this.DelayPermissionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.DelayPermissionsLabel.Enabled = false;
            this.DelayPermissionsLabel.Location = new System.Drawing.Point(7, 157);
            this.DelayPermissionsLabel.Name = "DelayPermissionsLabel";
            this.DelayPermissionsLabel.Size = new System.Drawing.Size(405, 13);
            this.DelayPermissionsLabel.TabIndex = 68;
            this.DelayPermissionsLabel.Text = "Uncheck this option only if you want to manually activate permissions at a later time.";
            // 
            // PermissionCheckEdit
            // 
            this.PermissionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "AssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.distributionSettingsUIObjectBindingSource, "CanAssignPermissionsOnExecution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PermissionCheckEdit.Location = new System.Drawing.Point(7, 127);
            this.PermissionCheckEdit.Name = "PermissionCheckEdit";
            this.PermissionCheckEdit.Properties.Caption = "Assign permissions to the file once it is posted.";
            this.PermissionCheckEdit.Size = new System.Drawing.Size(570, 19);
            this.PermissionCheckEdit.TabIndex = 55;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(268, -2);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(42, 22);
            this.btnGo.TabIndex = 14;
            this.btnGo.Text = "Go";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // btnSaveAsSet
            // 
            this.btnSaveAsSet.Enabled = false;
            this.btnSaveAsSet.Location = new System.Drawing.Point(470, -2);
            this.btnSaveAsSet.Name = "btnSaveAsSet";
            this.btnSaveAsSet.Size = new System.Drawing.Size(107, 22);
            this.btnSaveAsSet.TabIndex = 13;
            this.btnSaveAsSet.Text = "Save as set...";
            this.btnSaveAsSet.Click += new System.EventHandler(this.btnSaveAsSet_Click);
            // 
            // valueSetsImageComboBoxEdit
            // 
            this.valueSetsImageComboBoxEdit.Location = new System.Drawing.Point(7, -2);
            this.valueSetsImageComboBoxEdit.Name = "valueSetsImageComboBoxEdit";
            this.valueSetsImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueSetsImageComboBoxEdit.Size = new System.Drawing.Size(250, 20);
            this.valueSetsImageComboBoxEdit.TabIndex = 12;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(510, 94);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(67, 22);
            this.btnBrowse.TabIndex = 11;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // StorePdf
            // 
            this.StorePdf.AutoSizeInLayoutControl = true;
            this.StorePdf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsSaveLocally", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.StorePdf.Location = new System.Drawing.Point(7, 64);
            this.StorePdf.Name = "StorePdf";
            this.StorePdf.Properties.Caption = "Save a local copy of PDFs :";
            this.StorePdf.Size = new System.Drawing.Size(153, 19);
            this.StorePdf.TabIndex = 10;
            this.StorePdf.CheckedChanged += new System.EventHandler(this.StorePdf_CheckedChanged);
            // 
            // chkGroup
            // 
            this.chkGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsCreateGroup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkGroup.Location = new System.Drawing.Point(7, 211);
            this.chkGroup.Name = "chkGroup";
            this.chkGroup.Properties.Caption = "Create groups that do not already exist";
            this.chkGroup.Size = new System.Drawing.Size(570, 19);
            this.chkGroup.TabIndex = 8;
            // 
            // chkCreateFolder
            // 
            this.chkCreateFolder.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsCreateFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCreateFolder.Location = new System.Drawing.Point(7, 181);
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.chkCreateFolder.Properties.Caption = "Create folders that do not already exist";
            this.chkCreateFolder.Size = new System.Drawing.Size(570, 19);
            this.chkCreateFolder.TabIndex = 7;
            // 
            // chkDefault
            // 
            this.chkDefault.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsDefault", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDefault.Location = new System.Drawing.Point(470, 31);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Properties.Caption = "Make the settings below my default when creating postings";
            this.chkDefault.Size = new System.Drawing.Size(107, 19);
            this.chkDefault.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(7, 31);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(101, 22);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "LocalPath", true));
            this.txtFolderPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.distributionSettingsUIObjectBindingSource, "LocalPath", true));
            this.txtFolderPath.Location = new System.Drawing.Point(56, 94);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Properties.ReadOnly = true;
            this.txtFolderPath.Size = new System.Drawing.Size(443, 20);
            this.txtFolderPath.TabIndex = 9;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(176, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Distribution Settings";
            this.labelControl1.Visible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControl1;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(456, 24);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSave,
            this.ItemForDefault,
            this.emptySpaceItem2,
            this.ItemForStoreLocal,
            this.ItemForValueSets,
            this.ItemForSaveAsSetButton,
            this.emptySpaceItem3,
            this.ItemForGo,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.ItemForLocalPath,
            this.ItemForBrowseButton,
            this.emptySpaceItem4,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem6,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, -9);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(583, 336);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForSave
            // 
            this.ItemForSave.Control = this.btnSave;
            this.ItemForSave.CustomizationFormText = "layoutControlItem2";
            this.ItemForSave.Location = new System.Drawing.Point(0, 33);
            this.ItemForSave.Name = "ItemForSave";
            this.ItemForSave.Size = new System.Drawing.Size(112, 33);
            this.ItemForSave.Text = "ItemForSave";
            this.ItemForSave.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSave.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSave.TextToControlDistance = 0;
            this.ItemForSave.TextVisible = false;
            // 
            // ItemForDefault
            // 
            this.ItemForDefault.Control = this.chkDefault;
            this.ItemForDefault.CustomizationFormText = "layoutControlItem3";
            this.ItemForDefault.Location = new System.Drawing.Point(463, 33);
            this.ItemForDefault.MaxSize = new System.Drawing.Size(118, 33);
            this.ItemForDefault.MinSize = new System.Drawing.Size(118, 33);
            this.ItemForDefault.Name = "ItemForDefault";
            this.ItemForDefault.Size = new System.Drawing.Size(118, 33);
            this.ItemForDefault.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDefault.Text = "ItemForDefault";
            this.ItemForDefault.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDefault.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDefault.TextToControlDistance = 0;
            this.ItemForDefault.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(112, 33);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 33);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 33);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(351, 33);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForStoreLocal
            // 
            this.ItemForStoreLocal.Control = this.StorePdf;
            this.ItemForStoreLocal.CustomizationFormText = "layoutControlItem7";
            this.ItemForStoreLocal.Location = new System.Drawing.Point(0, 66);
            this.ItemForStoreLocal.Name = "ItemForStoreLocal";
            this.ItemForStoreLocal.Size = new System.Drawing.Size(164, 30);
            this.ItemForStoreLocal.Text = "ItemForStoreLocal";
            this.ItemForStoreLocal.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForStoreLocal.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForStoreLocal.TextToControlDistance = 0;
            this.ItemForStoreLocal.TextVisible = false;
            // 
            // ItemForValueSets
            // 
            this.ItemForValueSets.Control = this.valueSetsImageComboBoxEdit;
            this.ItemForValueSets.CustomizationFormText = " Value Sets";
            this.ItemForValueSets.Location = new System.Drawing.Point(0, 0);
            this.ItemForValueSets.Name = "ItemForValueSets";
            this.ItemForValueSets.Size = new System.Drawing.Size(261, 33);
            this.ItemForValueSets.Text = "Select  previously saved settings (optional)";
            this.ItemForValueSets.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForValueSets.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForValueSets.TextToControlDistance = 0;
            this.ItemForValueSets.TextVisible = false;
            // 
            // ItemForSaveAsSetButton
            // 
            this.ItemForSaveAsSetButton.Control = this.btnSaveAsSet;
            this.ItemForSaveAsSetButton.CustomizationFormText = "ItemForSaveAsSetButton";
            this.ItemForSaveAsSetButton.Location = new System.Drawing.Point(463, 0);
            this.ItemForSaveAsSetButton.MaxSize = new System.Drawing.Size(118, 33);
            this.ItemForSaveAsSetButton.MinSize = new System.Drawing.Size(118, 33);
            this.ItemForSaveAsSetButton.Name = "ItemForSaveAsSetButton";
            this.ItemForSaveAsSetButton.Size = new System.Drawing.Size(118, 33);
            this.ItemForSaveAsSetButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSaveAsSetButton.Text = "ItemForSaveAsSetButton";
            this.ItemForSaveAsSetButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveAsSetButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveAsSetButton.TextToControlDistance = 0;
            this.ItemForSaveAsSetButton.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(314, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(149, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForGo
            // 
            this.ItemForGo.Control = this.btnGo;
            this.ItemForGo.CustomizationFormText = "layoutControlItem2";
            this.ItemForGo.Location = new System.Drawing.Point(261, 0);
            this.ItemForGo.MaxSize = new System.Drawing.Size(53, 33);
            this.ItemForGo.MinSize = new System.Drawing.Size(53, 33);
            this.ItemForGo.Name = "ItemForGo";
            this.ItemForGo.Size = new System.Drawing.Size(53, 33);
            this.ItemForGo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGo.Text = "ItemForGo";
            this.ItemForGo.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGo.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGo.TextToControlDistance = 0;
            this.ItemForGo.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.chkCreateFolder;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 183);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(581, 30);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            this.layoutControlItem4.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.chkGroup;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 213);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(581, 30);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            this.layoutControlItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForLocalPath
            // 
            this.ItemForLocalPath.Control = this.txtFolderPath;
            this.ItemForLocalPath.CustomizationFormText = "layoutControlItem6";
            this.ItemForLocalPath.Location = new System.Drawing.Point(0, 96);
            this.ItemForLocalPath.MaxSize = new System.Drawing.Size(0, 33);
            this.ItemForLocalPath.MinSize = new System.Drawing.Size(110, 33);
            this.ItemForLocalPath.Name = "ItemForLocalPath";
            this.ItemForLocalPath.Size = new System.Drawing.Size(503, 33);
            this.ItemForLocalPath.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForLocalPath.Text = "Location:";
            this.ItemForLocalPath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLocalPath.TextSize = new System.Drawing.Size(44, 13);
            // 
            // ItemForBrowseButton
            // 
            this.ItemForBrowseButton.Control = this.btnBrowse;
            this.ItemForBrowseButton.CustomizationFormText = "layoutControlItem8";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(503, 96);
            this.ItemForBrowseButton.MaxSize = new System.Drawing.Size(78, 33);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(78, 33);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(78, 33);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.Text = "ItemForBrowseButton";
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextToControlDistance = 0;
            this.ItemForBrowseButton.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(164, 66);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(417, 30);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.PermissionCheckEdit;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 129);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(581, 30);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.DelayPermissionsLabel;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 159);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(581, 24);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.AlertsLabel;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 243);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(45, 91);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.OverrideAlertPreferenceCheckEdit;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(45, 243);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(536, 30);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.AlertSubjectCheckEdit;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(45, 273);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(154, 31);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.CustomAlertSubjectTextEdit;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(199, 273);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(382, 31);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.AlertNoteCheckEdit;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(45, 304);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(154, 30);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.CustomAlertMessageMemoEdit;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(199, 304);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(382, 30);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            this.layoutControlItem9.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // settingsErrorProvider
            // 
            this.settingsErrorProvider.ContainerControl = this;
            // 
            // EditValueSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "EditValueSet";
            this.Size = new System.Drawing.Size(600, 327);
            this.Load += new System.EventHandler(this.EditValueSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSetsImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StorePdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForStoreLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForValueSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveAsSetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit txtFolderPath;
        private DevExpress.XtraEditors.CheckEdit chkGroup;
        private DevExpress.XtraEditors.CheckEdit chkCreateFolder;
        private DevExpress.XtraEditors.CheckEdit chkDefault;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSave;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDefault;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit StorePdf;
        private DevExpress.XtraLayout.LayoutControlItem ItemForStoreLocal;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private System.Windows.Forms.BindingSource distributionSettingsUIObjectBindingSource;
        private System.Windows.Forms.FolderBrowserDialog localFolderOpenDialog;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLocalPath;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBrowseButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit valueSetsImageComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForValueSets;
        private DevExpress.XtraEditors.SimpleButton btnSaveAsSet;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSaveAsSetButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SimpleButton btnGo;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGo;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider settingsErrorProvider;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.CheckEdit PermissionCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.LabelControl DelayPermissionsLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.LabelControl AlertsLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.CheckEdit OverrideAlertPreferenceCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.CheckEdit AlertSubjectCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit CustomAlertSubjectTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit AlertNoteCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.MemoEdit CustomAlertMessageMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    }
}
