namespace ParticipantManager.Views
{
    partial class ParticipantListView2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParticipantListView2));
            this.gridParticipants = new DevExpress.XtraGrid.GridControl();
            this.iUIParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKeyContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastAccessDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupMemberRoles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesPCols = new DevExpress.Utils.ImageCollection(this.components);
            this.repcheckedCombo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.GridViewToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.savefileExport = new System.Windows.Forms.SaveFileDialog();
            this.imagesActions = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenuParticipants = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barmenu_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_EditMemberRole = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Undelete = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.gridExport = new DevExpress.XtraGrid.GridControl();
            this.iUIExportParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewExport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrganization = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRole1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastAccessDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationChild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupMemberRoles1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesPCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcheckedCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIExportParticipantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // gridParticipants
            // 
            this.gridParticipants.AllowDrop = true;
            this.gridParticipants.DataSource = this.iUIParticipantBindingSource;
            this.gridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParticipants.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridParticipants.Location = new System.Drawing.Point(0, 0);
            this.gridParticipants.MainView = this.gridViewParticipants;
            this.gridParticipants.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridParticipants.Name = "gridParticipants";
            this.gridParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repcheckedCombo,
            this.repositoryItemTextEdit1});
            this.gridParticipants.Size = new System.Drawing.Size(701, 474);
            this.gridParticipants.TabIndex = 3;
            this.gridParticipants.ToolTipController = this.GridViewToolTipController;
            this.gridParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants});
            this.gridParticipants.DragOver += new System.Windows.Forms.DragEventHandler(this.gridParticipants_DragOver);
            this.gridParticipants.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseDown);
            this.gridParticipants.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseMove);
            this.gridParticipants.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseUp);
            // 
            // iUIParticipantBindingSource
            // 
            this.iUIParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.IUIParticipant);
            // 
            // gridViewParticipants
            // 
            this.gridViewParticipants.ActiveFilterEnabled = false;
            this.gridViewParticipants.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridViewParticipants.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewParticipants.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewParticipants.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridViewParticipants.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewParticipants.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyContact,
            this.colDeclarationIcon,
            this.colName,
            this.colOrg,
            this.colPhone,
            this.colEMail,
            this.colStatus,
            this.colRole,
            this.colLastAccessDate,
            this.colAction,
            this.colGroupMemberRoles});
            this.gridViewParticipants.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewParticipants.GridControl = this.gridParticipants;
            this.gridViewParticipants.Images = this.imagesPCols;
            this.gridViewParticipants.Name = "gridViewParticipants";
            this.gridViewParticipants.OptionsCustomization.AllowGroup = false;
            this.gridViewParticipants.OptionsDetail.SmartDetailExpand = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewParticipants.OptionsSelection.MultiSelect = true;
            this.gridViewParticipants.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
            this.gridViewParticipants.OptionsView.ShowIndicator = false;
            this.gridViewParticipants.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gridViewParticipants.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.gridViewParticipants_DragObjectOver);
            this.gridViewParticipants.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridViewParticipants_CustomDrawColumnHeader);
            this.gridViewParticipants.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewParticipants_CustomDrawCell);
            this.gridViewParticipants.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridViewParticipants_ShowGridMenu);
            this.gridViewParticipants.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewParticipants_SelectionChanged);
            this.gridViewParticipants.DoubleClick += new System.EventHandler(this.gridViewParticipants_DoubleClick);
            // 
            // colKeyContact
            // 
            this.colKeyContact.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colKeyContact.ImageIndex = 0;
            this.colKeyContact.Name = "colKeyContact";
            this.colKeyContact.OptionsColumn.AllowEdit = false;
            this.colKeyContact.OptionsColumn.AllowMove = false;
            this.colKeyContact.OptionsColumn.AllowSize = false;
            this.colKeyContact.OptionsFilter.AllowAutoFilter = false;
            this.colKeyContact.OptionsFilter.AllowFilter = false;
            this.colKeyContact.Visible = true;
            this.colKeyContact.VisibleIndex = 0;
            this.colKeyContact.Width = 22;
            // 
            // colDeclarationIcon
            // 
            this.colDeclarationIcon.Caption = "gridColumn1";
            this.colDeclarationIcon.FieldName = "Declaration";
            this.colDeclarationIcon.Name = "colDeclarationIcon";
            this.colDeclarationIcon.OptionsColumn.AllowEdit = false;
            this.colDeclarationIcon.Visible = true;
            this.colDeclarationIcon.VisibleIndex = 1;
            this.colDeclarationIcon.Width = 73;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "FullName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 2;
            this.colName.Width = 54;
            // 
            // colOrg
            // 
            this.colOrg.Caption = "Organization";
            this.colOrg.FieldName = "Organization";
            this.colOrg.Name = "colOrg";
            this.colOrg.OptionsColumn.AllowEdit = false;
            this.colOrg.Visible = true;
            this.colOrg.VisibleIndex = 3;
            this.colOrg.Width = 54;
            // 
            // colPhone
            // 
            this.colPhone.Caption = "Phone";
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.OptionsColumn.AllowEdit = false;
            this.colPhone.Visible = true;
            this.colPhone.VisibleIndex = 4;
            this.colPhone.Width = 53;
            // 
            // colEMail
            // 
            this.colEMail.Caption = "E-Mail";
            this.colEMail.FieldName = "EmailID";
            this.colEMail.Name = "colEMail";
            this.colEMail.OptionsColumn.AllowEdit = false;
            this.colEMail.Visible = true;
            this.colEMail.VisibleIndex = 5;
            this.colEMail.Width = 53;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 6;
            this.colStatus.Width = 53;
            // 
            // colRole
            // 
            this.colRole.Caption = "Role";
            this.colRole.FieldName = "RoleString";
            this.colRole.Name = "colRole";
            this.colRole.OptionsColumn.AllowEdit = false;
            this.colRole.Visible = true;
            this.colRole.VisibleIndex = 8;
            this.colRole.Width = 53;
            // 
            // colLastAccessDate
            // 
            this.colLastAccessDate.Caption = "Last Access Date";
            this.colLastAccessDate.FieldName = "LastAccessDate";
            this.colLastAccessDate.Name = "colLastAccessDate";
            this.colLastAccessDate.OptionsColumn.AllowEdit = false;
            this.colLastAccessDate.Visible = true;
            this.colLastAccessDate.VisibleIndex = 9;
            this.colLastAccessDate.Width = 53;
            // 
            // colAction
            // 
            this.colAction.Caption = "Action";
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowEdit = false;
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 10;
            this.colAction.Width = 72;
            // 
            // colGroupMemberRoles
            // 
            this.colGroupMemberRoles.Caption = "Group Member Role";
            this.colGroupMemberRoles.FieldName = "GroupMemberRoles";
            this.colGroupMemberRoles.Name = "colGroupMemberRoles";
            this.colGroupMemberRoles.OptionsColumn.AllowEdit = false;
            this.colGroupMemberRoles.OptionsColumn.ReadOnly = true;
            this.colGroupMemberRoles.Visible = true;
            this.colGroupMemberRoles.VisibleIndex = 7;
            this.colGroupMemberRoles.Width = 57;
            // 
            // imagesPCols
            // 
            this.imagesPCols.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesPCols.ImageStream")));
            // 
            // repcheckedCombo
            // 
            this.repcheckedCombo.AutoHeight = false;
            this.repcheckedCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repcheckedCombo.Name = "repcheckedCombo";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // GridViewToolTipController
            // 
            this.GridViewToolTipController.ShowBeak = true;
            this.GridViewToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.GridViewToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.GridViewToolTipController_GetActiveObjectInfo);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // savefileExport
            // 
            this.savefileExport.Filter = "Excel files|*.xls;*.xlsx|CSV files|*.csv";
            // 
            // imagesActions
            // 
            this.imagesActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesActions.ImageStream")));
            // 
            // popupMenuParticipants
            // 
            this.popupMenuParticipants.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_EditMemberRole),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Undelete)});
            this.popupMenuParticipants.Manager = this.barManager1;
            this.popupMenuParticipants.Name = "popupMenuParticipants";
            // 
            // barmenu_Copy
            // 
            this.barmenu_Copy.Caption = "Copy Participants";
            this.barmenu_Copy.Id = 4;
            this.barmenu_Copy.Name = "barmenu_Copy";
            this.barmenu_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Copy_ItemClick);
            // 
            // barmenu_Edit
            // 
            this.barmenu_Edit.Caption = "Edit  Participant...";
            this.barmenu_Edit.Id = 7;
            this.barmenu_Edit.Name = "barmenu_Edit";
            this.barmenu_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Edit_ItemClick);
            // 
            // barmenu_EditMemberRole
            // 
            this.barmenu_EditMemberRole.Caption = "Edit Member Role ....";
            this.barmenu_EditMemberRole.Id = 10;
            this.barmenu_EditMemberRole.Name = "barmenu_EditMemberRole";
            this.barmenu_EditMemberRole.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_EditMemberRole_ItemClick);
            // 
            // barmenu_Delete
            // 
            this.barmenu_Delete.Caption = "Delete Participant";
            this.barmenu_Delete.Id = 1;
            this.barmenu_Delete.Name = "barmenu_Delete";
            this.barmenu_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Delete_ItemClick);
            // 
            // barmenu_Undelete
            // 
            this.barmenu_Undelete.Caption = "Undelete Participant";
            this.barmenu_Undelete.Id = 8;
            this.barmenu_Undelete.Name = "barmenu_Undelete";
            this.barmenu_Undelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Undelete_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barmenu_Delete,
            this.barmenu_Copy,
            this.barmenu_Edit,
            this.barmenu_Undelete,
            this.barStaticItem1,
            this.barmenu_EditMemberRole});
            this.barManager1.MaxItemId = 11;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 9;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // gridExport
            // 
            this.gridExport.DataSource = this.iUIExportParticipantBindingSource;
            this.gridExport.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridExport.Location = new System.Drawing.Point(16, 116);
            this.gridExport.MainView = this.gridViewExport;
            this.gridExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridExport.Name = "gridExport";
            this.gridExport.Size = new System.Drawing.Size(467, 154);
            this.gridExport.TabIndex = 4;
            this.gridExport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExport});
            this.gridExport.Visible = false;
            // 
            // iUIExportParticipantBindingSource
            // 
            this.iUIExportParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.BulkJob.IUIExportParticipant);
            // 
            // gridViewExport
            // 
            this.gridViewExport.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLastName,
            this.colFirstName,
            this.colOrganization,
            this.colPhone1,
            this.colEmailID,
            this.colStatus1,
            this.colRole1,
            this.colGroupMemberRoles1,
            this.colLastAccessDate1,
            this.colDeclarationChild});
            this.gridViewExport.GridControl = this.gridExport;
            this.gridViewExport.Name = "gridViewExport";
            // 
            // colLastName
            // 
            this.colLastName.Caption = "LastName";
            this.colLastName.FieldName = "LastName";
            this.colLastName.Name = "colLastName";
            this.colLastName.Visible = true;
            this.colLastName.VisibleIndex = 0;
            // 
            // colFirstName
            // 
            this.colFirstName.Caption = "FirstName";
            this.colFirstName.FieldName = "FirstName";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.Visible = true;
            this.colFirstName.VisibleIndex = 1;
            // 
            // colOrganization
            // 
            this.colOrganization.Caption = "Organization";
            this.colOrganization.FieldName = "Organization";
            this.colOrganization.Name = "colOrganization";
            this.colOrganization.Visible = true;
            this.colOrganization.VisibleIndex = 2;
            // 
            // colPhone1
            // 
            this.colPhone1.Caption = "Phone";
            this.colPhone1.FieldName = "Phone";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.Visible = true;
            this.colPhone1.VisibleIndex = 3;
            // 
            // colEmailID
            // 
            this.colEmailID.Caption = "EmailID";
            this.colEmailID.FieldName = "EmailID";
            this.colEmailID.Name = "colEmailID";
            this.colEmailID.Visible = true;
            this.colEmailID.VisibleIndex = 4;
            // 
            // colStatus1
            // 
            this.colStatus1.Caption = "Status";
            this.colStatus1.FieldName = "Status";
            this.colStatus1.Name = "colStatus1";
            this.colStatus1.Visible = true;
            this.colStatus1.VisibleIndex = 5;
            // 
            // colRole1
            // 
            this.colRole1.Caption = "Role";
            this.colRole1.FieldName = "RoleString";
            this.colRole1.Name = "colRole1";
            this.colRole1.Visible = true;
            this.colRole1.VisibleIndex = 6;
            // 
            // colLastAccessDate1
            // 
            this.colLastAccessDate1.Caption = "Last Access Date";
            this.colLastAccessDate1.FieldName = "LastAccessDate";
            this.colLastAccessDate1.Name = "colLastAccessDate1";
            this.colLastAccessDate1.Visible = true;
            this.colLastAccessDate1.VisibleIndex = 8;
            // 
            // colDeclarationChild
            // 
            this.colDeclarationChild.Caption = "Declaration";
            this.colDeclarationChild.FieldName = "Declaration";
            this.colDeclarationChild.Name = "colDeclarationChild";
            this.colDeclarationChild.Visible = true;
            this.colDeclarationChild.VisibleIndex = 9;
            // 
            // colGroupMemberRoles1
            // 
            this.colGroupMemberRoles1.Caption = "Group Member Role";
            this.colGroupMemberRoles1.FieldName = "GroupMemberRoles";
            this.colGroupMemberRoles1.Name = "colGroupMemberRoles1";
            this.colGroupMemberRoles1.Visible = true;
            this.colGroupMemberRoles1.VisibleIndex = 7;
            // 
            // groupsBindingSource
            // 
            this.groupsBindingSource.DataMember = "Groups";
            this.groupsBindingSource.DataSource = this.iUIExportParticipantBindingSource;
            // 
            // ParticipantListView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridExport);
            this.Controls.Add(this.gridParticipants);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ParticipantListView2";
            this.Size = new System.Drawing.Size(701, 474);
            this.Load += new System.EventHandler(this.ParticipantListView2_Load);
            this.Enter += new System.EventHandler(this.ParticipantListView2_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesPCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcheckedCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIExportParticipantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParticipants;
        private DevExpress.XtraGrid.Columns.GridColumn colKeyContact;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colOrg;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colEMail;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colRole;
        private DevExpress.XtraGrid.Columns.GridColumn colLastAccessDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repcheckedCombo;
        private System.Windows.Forms.BindingSource iUIParticipantBindingSource;
        private System.Windows.Forms.SaveFileDialog savefileExport;
        private DevExpress.Utils.ImageCollection imagesActions;
        private DevExpress.Utils.ImageCollection imagesPCols;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenuParticipants;
        private DevExpress.XtraBars.BarButtonItem barmenu_Delete;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barmenu_Copy;
        private DevExpress.XtraBars.BarButtonItem barmenu_Edit;
        private DevExpress.XtraBars.BarButtonItem barmenu_Undelete;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraGrid.GridControl gridExport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewExport;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailID;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn colLastName;
        private DevExpress.XtraGrid.Columns.GridColumn colOrganization;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus1;
        private DevExpress.XtraGrid.Columns.GridColumn colRole1;
        private DevExpress.XtraGrid.Columns.GridColumn colLastAccessDate1;
        private System.Windows.Forms.BindingSource iUIExportParticipantBindingSource;
        private System.Windows.Forms.BindingSource groupsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupMemberRoles;
        private DevExpress.XtraBars.BarButtonItem barmenu_EditMemberRole;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationIcon;
        private DevExpress.Utils.ToolTipController GridViewToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationChild;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupMemberRoles1;
    }
}
