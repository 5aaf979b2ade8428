namespace ParticipantManager.Views.BulkJob
{
	partial class MatchResultsTab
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchResultsTab));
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
			this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repComboWorkspaces = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repComboGroups = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.imagesActions = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iUIImportParticipantBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboRoles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboWorkspaces)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagesActions)).BeginInit();
			this.SuspendLayout();
			// 
			// gridParticipants
			// 
			this.gridParticipants.DataSource = this.iUIImportParticipantBindingSource;
			this.gridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridParticipants.EmbeddedNavigator.Name = "";
			this.gridParticipants.Location = new System.Drawing.Point(0, 0);
			this.gridParticipants.MainView = this.gridViewParticipants;
			this.gridParticipants.Name = "gridParticipants";
			this.gridParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repComboWorkspaces,
            this.repComboGroups,
            this.repComboRoles});
			this.gridParticipants.Size = new System.Drawing.Size(600, 350);
			this.gridParticipants.TabIndex = 2;
			this.gridParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants,
            this.gridView2});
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
            this.colRole,
            this.colAction});
			this.gridViewParticipants.GridControl = this.gridParticipants;
			this.gridViewParticipants.Name = "gridViewParticipants";
			this.gridViewParticipants.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewParticipants.OptionsFilter.AllowFilterEditor = false;
			this.gridViewParticipants.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
			this.gridViewParticipants.OptionsView.ShowIndicator = false;
			this.gridViewParticipants.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colValidate, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gridViewParticipants.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewParticipants_CustomDrawCell);
			this.gridViewParticipants.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewParticipants_RowUpdated);
			this.gridViewParticipants.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewParticipants_ShowingEditor);
			// 
			// colValidate
			// 
			this.colValidate.FieldName = "Validate";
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
			this.colFName.FieldName = "FirstName";
			this.colFName.Name = "colFName";
			this.colFName.OptionsFilter.AllowFilter = false;
			this.colFName.Visible = true;
			this.colFName.VisibleIndex = 1;
			this.colFName.Width = 89;
			// 
			// colLName
			// 
			this.colLName.Caption = "Last Name";
			this.colLName.FieldName = "LastName";
			this.colLName.Name = "colLName";
			this.colLName.OptionsFilter.AllowFilter = false;
			this.colLName.Visible = true;
			this.colLName.VisibleIndex = 2;
			this.colLName.Width = 89;
			// 
			// colEmail
			// 
			this.colEmail.Caption = "E-Mail";
			this.colEmail.FieldName = "EmailID";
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
			this.colRole.FieldName = "RoleString";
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
			// colAction
			// 
			this.colAction.Caption = "Status";
			this.colAction.FieldName = "Action";
			this.colAction.Name = "colAction";
			this.colAction.OptionsColumn.AllowEdit = false;
			this.colAction.OptionsFilter.AllowFilter = false;
			this.colAction.Visible = true;
			this.colAction.VisibleIndex = 7;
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
			// gridView2
			// 
			this.gridView2.GridControl = this.gridParticipants;
			this.gridView2.Name = "gridView2";
			// 
			// imagesActions
			// 
			this.imagesActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesActions.ImageStream")));
			// 
			// MatchResultsTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridParticipants);
			this.Name = "MatchResultsTab";
			this.Size = new System.Drawing.Size(600, 350);
			((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iUIImportParticipantBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboRoles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboWorkspaces)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repComboGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagesActions)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraGrid.GridControl gridParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParticipants;
        private global::DevExpress.XtraGrid.Columns.GridColumn colFName;
        private global::DevExpress.XtraGrid.Columns.GridColumn colLName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboWorkspaces;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboGroups;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colOrg;
        private DevExpress.XtraGrid.Columns.GridColumn colRole;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repComboRoles;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource iUIImportParticipantBindingSource;
        private global::DevExpress.XtraGrid.Columns.GridColumn colValidate;
        private global::DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.Utils.ImageCollection imagesActions;
    }
}
