namespace ParticipantManager.Views.BulkJob
{
    partial class MatchBulkResultsTab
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchBulkResultsTab));
            this.gridParticipants = new DevExpress.XtraGrid.GridControl();
            this.iUIImportParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colValidate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repComboRoles = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboWorkspaces = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repComboGroups = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.imagesActions = new DevExpress.Utils.ImageCollection(this.components);
            this.gridValidParticipants = new DevExpress.XtraGrid.GridControl();
            this.ValidParticipantsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnValidate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.DownloadErrorsButton = new DevExpress.XtraEditors.SimpleButton();
            this.CannotCompleteLabel = new DevExpress.XtraEditors.LabelControl();
            this.InvalidRecordsMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.ErrorPictureBox = new System.Windows.Forms.PictureBox();
            this.StarOverLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.LabelPeriod = new DevExpress.XtraEditors.LabelControl();
            this.BulkResultsSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIImportParticipantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboWorkspaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValidParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidParticipantsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StarOverLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BulkResultsSplitContainerControl)).BeginInit();
            this.BulkResultsSplitContainerControl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridParticipants
            // 
            this.gridParticipants.DataSource = this.iUIImportParticipantBindingSource;
            this.gridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParticipants.EmbeddedNavigator.Name = "";
            this.gridParticipants.Location = new System.Drawing.Point(0, 48);
            this.gridParticipants.MainView = this.gridViewParticipants;
            this.gridParticipants.Name = "gridParticipants";
            this.gridParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repComboWorkspaces,
            this.repComboGroups,
            this.repComboRoles});
            this.gridParticipants.Size = new System.Drawing.Size(596, 146);
            this.gridParticipants.TabIndex = 2;
            this.gridParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants});
            // 
            // iUIImportParticipantBindingSource
            // 
            this.iUIImportParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.BulkJob.IUIImportParticipant);
            // 
            // gridViewParticipants
            // 
            this.gridViewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colValidate,
            this.colFName,
            this.colLName,
            this.colEmail,
            this.colPhone,
            this.colOrg,
            this.colRole});
            this.gridViewParticipants.GridControl = this.gridParticipants;
            this.gridViewParticipants.Name = "gridViewParticipants";
            // 
            // gridViewParticipants.OptionsBehavior
            // 
            this.gridViewParticipants.OptionsBehavior.Editable = false;
            // 
            // gridViewParticipants.OptionsFilter
            // 
            this.gridViewParticipants.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewParticipants.OptionsFilter.AllowFilterEditor = false;
            this.gridViewParticipants.OptionsFilter.AllowMRUFilterList = false;
            // 
            // gridViewParticipants.OptionsView
            // 
            this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
            this.gridViewParticipants.OptionsView.ShowIndicator = false;
            this.gridViewParticipants.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colValidate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewParticipants.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewParticipants_CustomDrawCell);
            // 
            // colValidate
            // 
            this.colValidate.FieldName = "ILDIMPORTCOMMENTS";
            this.colValidate.Name = "colValidate";
            this.colValidate.OptionsColumn.AllowEdit = false;
            this.colValidate.OptionsColumn.AllowFocus = false;
            this.colValidate.OptionsColumn.AllowMove = false;
            this.colValidate.OptionsColumn.AllowSize = false;
            this.colValidate.OptionsColumn.FixedWidth = true;
            this.colValidate.OptionsColumn.ShowCaption = false;
            this.colValidate.OptionsFilter.AllowFilter = false;
            this.colValidate.Visible = true;
            this.colValidate.VisibleIndex = 0;
            this.colValidate.Width = 20;
            // 
            // colFName
            // 
            this.colFName.Caption = "First Name";
            this.colFName.FieldName = "First Name";
            this.colFName.Name = "colFName";
            this.colFName.OptionsFilter.AllowFilter = false;
            this.colFName.Visible = true;
            this.colFName.VisibleIndex = 1;
            this.colFName.Width = 89;
            // 
            // colLName
            // 
            this.colLName.Caption = "Last Name";
            this.colLName.FieldName = "Last Name";
            this.colLName.Name = "colLName";
            this.colLName.OptionsFilter.AllowFilter = false;
            this.colLName.Visible = true;
            this.colLName.VisibleIndex = 2;
            this.colLName.Width = 89;
            // 
            // colEmail
            // 
            this.colEmail.Caption = "E-Mail";
            this.colEmail.FieldName = "EMail";
            this.colEmail.Name = "colEmail";
            this.colEmail.OptionsFilter.AllowFilter = false;
            this.colEmail.Visible = true;
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 89;
            // 
            // colPhone
            // 
            this.colPhone.Caption = "Phone";
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.OptionsFilter.AllowFilter = false;
            this.colPhone.Visible = true;
            this.colPhone.VisibleIndex = 4;
            this.colPhone.Width = 89;
            // 
            // colOrg
            // 
            this.colOrg.Caption = "Organization";
            this.colOrg.FieldName = "Organization";
            this.colOrg.Name = "colOrg";
            this.colOrg.OptionsFilter.AllowFilter = false;
            this.colOrg.Visible = true;
            this.colOrg.VisibleIndex = 5;
            this.colOrg.Width = 89;
            // 
            // colRole
            // 
            this.colRole.Caption = "Role";
            this.colRole.ColumnEdit = this.repComboRoles;
            this.colRole.FieldName = "Role";
            this.colRole.Name = "colRole";
            this.colRole.OptionsFilter.AllowFilter = false;
            this.colRole.Visible = true;
            this.colRole.VisibleIndex = 6;
            this.colRole.Width = 116;
            // 
            // repComboRoles
            // 
            this.repComboRoles.AutoHeight = false;
            this.repComboRoles.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboRoles.Name = "repComboRoles";
            this.repComboRoles.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repComboWorkspaces
            // 
            this.repComboWorkspaces.AutoHeight = false;
            this.repComboWorkspaces.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboWorkspaces.Name = "repComboWorkspaces";
            this.repComboWorkspaces.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repComboGroups
            // 
            this.repComboGroups.AutoHeight = false;
            this.repComboGroups.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repComboGroups.Name = "repComboGroups";
            this.repComboGroups.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // imagesActions
            // 
            this.imagesActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesActions.ImageStream")));
            // 
            // gridValidParticipants
            // 
            this.gridValidParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridValidParticipants.EmbeddedNavigator.Name = "";
            this.gridValidParticipants.Location = new System.Drawing.Point(0, 0);
            this.gridValidParticipants.MainView = this.ValidParticipantsGridView;
            this.gridValidParticipants.Name = "gridValidParticipants";
            this.gridValidParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox3,
            this.repositoryItemComboBox1});
            this.gridValidParticipants.Size = new System.Drawing.Size(596, 142);
            this.gridValidParticipants.TabIndex = 2;
            this.gridValidParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ValidParticipantsGridView});
            // 
            // ValidParticipantsGridView
            // 
            this.ValidParticipantsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnValidate,
            this.columnFName,
            this.columnLName,
            this.columnEmail,
            this.columnPhone,
            this.columnOrg,
            this.columnRole});
            this.ValidParticipantsGridView.GridControl = this.gridValidParticipants;
            this.ValidParticipantsGridView.Name = "ValidParticipantsGridView";
            // 
            // ValidParticipantsGridView.OptionsBehavior
            // 
            this.ValidParticipantsGridView.OptionsBehavior.Editable = false;
            // 
            // ValidParticipantsGridView.OptionsFilter
            // 
            this.ValidParticipantsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.ValidParticipantsGridView.OptionsFilter.AllowFilterEditor = false;
            this.ValidParticipantsGridView.OptionsFilter.AllowMRUFilterList = false;
            // 
            // ValidParticipantsGridView.OptionsView
            // 
            this.ValidParticipantsGridView.OptionsView.ShowGroupPanel = false;
            this.ValidParticipantsGridView.OptionsView.ShowIndicator = false;
            this.ValidParticipantsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnValidate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.ValidParticipantsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ValidParticipantsGridView_CustomDrawCell);
            // 
            // columnValidate
            // 
            this.columnValidate.FieldName = "ILDIMPORTCOMMENTS";
            this.columnValidate.Name = "columnValidate";
            this.columnValidate.OptionsColumn.AllowEdit = false;
            this.columnValidate.OptionsColumn.AllowFocus = false;
            this.columnValidate.OptionsColumn.AllowMove = false;
            this.columnValidate.OptionsColumn.AllowSize = false;
            this.columnValidate.OptionsColumn.FixedWidth = true;
            this.columnValidate.OptionsColumn.ShowCaption = false;
            this.columnValidate.OptionsFilter.AllowFilter = false;
            this.columnValidate.Visible = true;
            this.columnValidate.VisibleIndex = 0;
            this.columnValidate.Width = 20;
            // 
            // columnFName
            // 
            this.columnFName.Caption = "First Name";
            this.columnFName.FieldName = "First Name";
            this.columnFName.Name = "columnFName";
            this.columnFName.OptionsFilter.AllowFilter = false;
            this.columnFName.Visible = true;
            this.columnFName.VisibleIndex = 1;
            this.columnFName.Width = 89;
            // 
            // columnLName
            // 
            this.columnLName.Caption = "Last Name";
            this.columnLName.FieldName = "Last Name";
            this.columnLName.Name = "columnLName";
            this.columnLName.OptionsFilter.AllowFilter = false;
            this.columnLName.Visible = true;
            this.columnLName.VisibleIndex = 2;
            this.columnLName.Width = 89;
            // 
            // columnEmail
            // 
            this.columnEmail.Caption = "E-Mail";
            this.columnEmail.FieldName = "EMail";
            this.columnEmail.Name = "columnEmail";
            this.columnEmail.OptionsFilter.AllowFilter = false;
            this.columnEmail.Visible = true;
            this.columnEmail.VisibleIndex = 3;
            this.columnEmail.Width = 89;
            // 
            // columnPhone
            // 
            this.columnPhone.Caption = "Phone";
            this.columnPhone.FieldName = "Phone";
            this.columnPhone.Name = "columnPhone";
            this.columnPhone.OptionsFilter.AllowFilter = false;
            this.columnPhone.Visible = true;
            this.columnPhone.VisibleIndex = 4;
            this.columnPhone.Width = 89;
            // 
            // columnOrg
            // 
            this.columnOrg.Caption = "Organization";
            this.columnOrg.FieldName = "Organization";
            this.columnOrg.Name = "columnOrg";
            this.columnOrg.OptionsFilter.AllowFilter = false;
            this.columnOrg.Visible = true;
            this.columnOrg.VisibleIndex = 5;
            this.columnOrg.Width = 89;
            // 
            // columnRole
            // 
            this.columnRole.Caption = "Role";
            this.columnRole.ColumnEdit = this.repositoryItemComboBox1;
            this.columnRole.FieldName = "Role";
            this.columnRole.Name = "columnRole";
            this.columnRole.OptionsFilter.AllowFilter = false;
            this.columnRole.Visible = true;
            this.columnRole.VisibleIndex = 6;
            this.columnRole.Width = 116;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // DownloadErrorsButton
            // 
            this.DownloadErrorsButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DownloadErrorsButton.Location = new System.Drawing.Point(452, 4);
            this.DownloadErrorsButton.Name = "DownloadErrorsButton";
            this.DownloadErrorsButton.Size = new System.Drawing.Size(138, 23);
            this.DownloadErrorsButton.TabIndex = 3;
            this.DownloadErrorsButton.Text = "Download Errors";
            this.DownloadErrorsButton.Click += new System.EventHandler(this.DownloadErrorsButton_Click);
            // 
            // CannotCompleteLabel
            // 
            this.CannotCompleteLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.CannotCompleteLabel.Appearance.Options.UseFont = true;
            this.CannotCompleteLabel.Location = new System.Drawing.Point(21, 4);
            this.CannotCompleteLabel.Name = "CannotCompleteLabel";
            this.CannotCompleteLabel.Size = new System.Drawing.Size(206, 13);
            this.CannotCompleteLabel.TabIndex = 4;
            this.CannotCompleteLabel.Text = "Sorry, we cannot complete this task.";
            // 
            // InvalidRecordsMessageLabel
            // 
            this.InvalidRecordsMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.InvalidRecordsMessageLabel.Location = new System.Drawing.Point(23, 3);
            this.InvalidRecordsMessageLabel.Name = "InvalidRecordsMessageLabel";
            this.InvalidRecordsMessageLabel.Size = new System.Drawing.Size(333, 13);
            this.InvalidRecordsMessageLabel.TabIndex = 4;
            this.InvalidRecordsMessageLabel.Text = "3 records were invalid. Download the errors, correct the records and ";
            // 
            // ErrorPictureBox
            // 
            this.ErrorPictureBox.Image = global::ParticipantManager.Views.Properties.Resources.error;
            this.ErrorPictureBox.Location = new System.Drawing.Point(2, 3);
            this.ErrorPictureBox.Name = "ErrorPictureBox";
            this.ErrorPictureBox.Size = new System.Drawing.Size(16, 16);
            this.ErrorPictureBox.TabIndex = 5;
            this.ErrorPictureBox.TabStop = false;
            // 
            // StarOverLink
            // 
            this.StarOverLink.EditValue = "start over";
            this.StarOverLink.Location = new System.Drawing.Point(359, 0);
            this.StarOverLink.Margin = new System.Windows.Forms.Padding(0);
            this.StarOverLink.Name = "StarOverLink";
            this.StarOverLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.StarOverLink.Properties.Appearance.Options.UseBackColor = true;
            this.StarOverLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StarOverLink.Size = new System.Drawing.Size(120, 18);
            this.StarOverLink.TabIndex = 6;
            this.StarOverLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.StarOverLink_OpenLink);
            // 
            // LabelPeriod
            // 
            this.LabelPeriod.Location = new System.Drawing.Point(410, 19);
            this.LabelPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.LabelPeriod.Name = "LabelPeriod";
            this.LabelPeriod.Size = new System.Drawing.Size(4, 13);
            this.LabelPeriod.TabIndex = 7;
            this.LabelPeriod.Text = ".";
            // 
            // BulkResultsSplitContainerControl
            // 
            this.BulkResultsSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BulkResultsSplitContainerControl.Horizontal = false;
            this.BulkResultsSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.BulkResultsSplitContainerControl.Name = "BulkResultsSplitContainerControl";
            this.BulkResultsSplitContainerControl.Panel1.Controls.Add(this.gridParticipants);
            this.BulkResultsSplitContainerControl.Panel1.Controls.Add(this.panel1);
            this.BulkResultsSplitContainerControl.Panel1.Text = "Panel1";
            this.BulkResultsSplitContainerControl.Panel2.Controls.Add(this.gridValidParticipants);
            this.BulkResultsSplitContainerControl.Panel2.Text = "Panel2";
            this.BulkResultsSplitContainerControl.Size = new System.Drawing.Size(600, 350);
            this.BulkResultsSplitContainerControl.SplitterPosition = 198;
            this.BulkResultsSplitContainerControl.TabIndex = 8;
            this.BulkResultsSplitContainerControl.Text = "splitContainerControl1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.CannotCompleteLabel);
            this.panel1.Controls.Add(this.LabelPeriod);
            this.panel1.Controls.Add(this.ErrorPictureBox);
            this.panel1.Controls.Add(this.DownloadErrorsButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(596, 48);
            this.panel1.TabIndex = 8;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.InvalidRecordsMessageLabel);
            this.flowLayoutPanel1.Controls.Add(this.StarOverLink);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 29);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(596, 19);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // MatchBulkResultsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BulkResultsSplitContainerControl);
            this.Name = "MatchBulkResultsTab";
            this.Size = new System.Drawing.Size(600, 350);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIImportParticipantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboWorkspaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repComboGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValidParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidParticipantsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StarOverLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BulkResultsSplitContainerControl)).EndInit();
            this.BulkResultsSplitContainerControl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParticipants;
        private DevExpress.XtraGrid.Columns.GridColumn colFName;
        private DevExpress.XtraGrid.Columns.GridColumn colLName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboWorkspaces;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboGroups;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colOrg;
        private DevExpress.XtraGrid.Columns.GridColumn colRole;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboRoles;
        private System.Windows.Forms.BindingSource iUIImportParticipantBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colValidate;
        private DevExpress.Utils.ImageCollection imagesActions;
        private DevExpress.XtraGrid.GridControl gridValidParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView ValidParticipantsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnValidate;
        private DevExpress.XtraGrid.Columns.GridColumn columnFName;
        private DevExpress.XtraGrid.Columns.GridColumn columnLName;
        private DevExpress.XtraGrid.Columns.GridColumn columnEmail;
        private DevExpress.XtraGrid.Columns.GridColumn columnPhone;
        private DevExpress.XtraGrid.Columns.GridColumn columnOrg;
        private DevExpress.XtraGrid.Columns.GridColumn columnRole;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.SimpleButton DownloadErrorsButton;
        private System.Windows.Forms.PictureBox ErrorPictureBox;
        private DevExpress.XtraEditors.LabelControl InvalidRecordsMessageLabel;
        private DevExpress.XtraEditors.LabelControl CannotCompleteLabel;
        private DevExpress.XtraEditors.HyperLinkEdit StarOverLink;
        private DevExpress.XtraEditors.LabelControl LabelPeriod;
        private DevExpress.XtraEditors.SplitContainerControl BulkResultsSplitContainerControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
