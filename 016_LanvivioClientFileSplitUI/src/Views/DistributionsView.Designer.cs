namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class DistributionsView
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionsView));
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.distributionsGridControl = new DevExpress.XtraGrid.GridControl();
            this.distributionUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.distributionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.distributionNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colBatchID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StageImageComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colWorkspace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WorkspaceImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.workspaceImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.colCreationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColErrors = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.distribGridBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.ActionSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.newDistribContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.editDistribContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteDistribContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.rollbackDistribContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.resumePostingExecutionContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameDistribContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.ActivatePermissionsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.activateAlertsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.alertStatusReportContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.viewOptionsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshPostingListButton = new DevExpress.XtraBars.BarButtonItem();
            this.LocalSettingsSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.SetingOptionOne = new DevExpress.XtraBars.BarButtonItem();
            this.SetingOptionTwo = new DevExpress.XtraBars.BarButtonItem();
            this.ReportsSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.SearchSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemShowAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.settingOptionOne = new DevExpress.XtraBars.BarButtonItem();
            this.settingOptionTwo = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.saveAsNewContextMenu = new DevExpress.XtraBars.BarStaticItem();
            this.saveAsNewContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.popupDistribGridMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.InformationPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.InformationPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl_Offline = new DevExpress.XtraEditors.LabelControl();
            this.lnkRefreshPosting = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.distributionsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StageImageComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceImageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribGridBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDistribGridMenu)).BeginInit();
            this.InformationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InformationPictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Order";
            this.gridColumn1.FieldName = "Order";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Name = "gridColumn2";
            // 
            // distributionsGridControl
            // 
            this.distributionsGridControl.DataSource = this.distributionUIObjectBindingSource;
            this.distributionsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributionsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.distributionsGridControl.Location = new System.Drawing.Point(0, 69);
            this.distributionsGridControl.MainView = this.distributionsGridView;
            this.distributionsGridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.distributionsGridControl.Name = "distributionsGridControl";
            this.distributionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.WorkspaceImageCombo,
            this.distributionNameEdit,
            this.StatusImageCombo,
            this.StageImageComboEdit});
            this.distributionsGridControl.Size = new System.Drawing.Size(468, 251);
            this.distributionsGridControl.TabIndex = 0;
            this.distributionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.distributionsGridView});
            this.distributionsGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.distributionsGridControl_EditorKeyDown);
            this.distributionsGridControl.Click += new System.EventHandler(this.distributionsGridControl_Click);
            // 
            // distributionUIObjectBindingSource
            // 
            this.distributionUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionUIObject);
            // 
            // distributionsGridView
            // 
            this.distributionsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.distributionsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.distributionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.distributionsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.distributionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colBatchID,
            this.colStage,
            this.colStatus,
            this.colWorkspace,
            this.colCreationDate,
            this.colModifiedDate,
            this.colProcessingDate,
            this.ColErrors,
            this.colSize});
            this.distributionsGridView.DetailHeight = 431;
            this.distributionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.distributionsGridView.GridControl = this.distributionsGridControl;
            this.distributionsGridView.Name = "distributionsGridView";
            this.distributionsGridView.OptionsCustomization.AllowGroup = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.distributionsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.distributionsGridView.OptionsView.ShowDetailButtons = false;
            this.distributionsGridView.OptionsView.ShowGroupPanel = false;
            this.distributionsGridView.OptionsView.ShowIndicator = false;
            this.distributionsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.distributionsGridView_DragObjectOver);
            this.distributionsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.distributionsGridView_RowStyle);
            this.distributionsGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.destributionsGridView_ShowGridMenu);
            this.distributionsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.destributionsGridView_SelectionChanged);
            this.distributionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.distributionsGridView_ShowingEditor);
            this.distributionsGridView.ShownEditor += new System.EventHandler(this.distributionsGridView_ShownEditor);
            this.distributionsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.distributionsGridView_CellValueChanged);
            this.distributionsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.distributionsGridView_MouseDown);
            this.distributionsGridView.DoubleClick += new System.EventHandler(this.distributionsGridView_DoubleClick);
            // 
            // colName
            // 
            this.colName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Name;
            this.colName.ColumnEdit = this.distributionNameEdit;
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 23;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 87;
            // 
            // distributionNameEdit
            // 
            this.distributionNameEdit.AutoHeight = false;
            this.distributionNameEdit.Name = "distributionNameEdit";
            this.distributionNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.distributionNameEdit_KeyPress);
            // 
            // colBatchID
            // 
            this.colBatchID.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_BatchID;
            this.colBatchID.FieldName = "BatchID";
            this.colBatchID.MinWidth = 23;
            this.colBatchID.Name = "colBatchID";
            this.colBatchID.OptionsColumn.AllowEdit = false;
            this.colBatchID.Visible = true;
            this.colBatchID.VisibleIndex = 1;
            this.colBatchID.Width = 87;
            // 
            // colStage
            // 
            this.colStage.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Stage;
            this.colStage.ColumnEdit = this.StageImageComboEdit;
            this.colStage.FieldName = "Stage";
            this.colStage.MinWidth = 23;
            this.colStage.Name = "colStage";
            this.colStage.OptionsColumn.AllowEdit = false;
            this.colStage.Visible = true;
            this.colStage.VisibleIndex = 2;
            this.colStage.Width = 93;
            // 
            // StageImageComboEdit
            // 
            this.StageImageComboEdit.AutoHeight = false;
            this.StageImageComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StageImageComboEdit.Name = "StageImageComboEdit";
            // 
            // colStatus
            // 
            this.colStatus.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Status;
            this.colStatus.ColumnEdit = this.StatusImageCombo;
            this.colStatus.FieldName = "DistributionStatus";
            this.colStatus.MinWidth = 23;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 87;
            // 
            // StatusImageCombo
            // 
            this.StatusImageCombo.AutoHeight = false;
            this.StatusImageCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StatusImageCombo.Name = "StatusImageCombo";
            // 
            // colWorkspace
            // 
            this.colWorkspace.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Workspace;
            this.colWorkspace.ColumnEdit = this.WorkspaceImageCombo;
            this.colWorkspace.FieldName = "WorkspaceName";
            this.colWorkspace.MinWidth = 23;
            this.colWorkspace.Name = "colWorkspace";
            this.colWorkspace.OptionsColumn.AllowEdit = false;
            this.colWorkspace.Visible = true;
            this.colWorkspace.VisibleIndex = 4;
            this.colWorkspace.Width = 87;
            // 
            // WorkspaceImageCombo
            // 
            this.WorkspaceImageCombo.AutoHeight = false;
            this.WorkspaceImageCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkspaceImageCombo.Name = "WorkspaceImageCombo";
            this.WorkspaceImageCombo.SmallImages = this.workspaceImageCollection;
            // 
            // workspaceImageCollection
            // 
            this.workspaceImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceImageCollection.ImageStream")));
            // 
            // colCreationDate
            // 
            this.colCreationDate.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Created;
            this.colCreationDate.DisplayFormat.FormatString = "G";
            this.colCreationDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colCreationDate.FieldName = "CreationDate";
            this.colCreationDate.MinWidth = 23;
            this.colCreationDate.Name = "colCreationDate";
            this.colCreationDate.OptionsColumn.AllowEdit = false;
            this.colCreationDate.Visible = true;
            this.colCreationDate.VisibleIndex = 5;
            this.colCreationDate.Width = 87;
            // 
            // colModifiedDate
            // 
            this.colModifiedDate.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_LastModified;
            this.colModifiedDate.DisplayFormat.FormatString = "G";
            this.colModifiedDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colModifiedDate.FieldName = "LastChangeDate";
            this.colModifiedDate.MinWidth = 23;
            this.colModifiedDate.Name = "colModifiedDate";
            this.colModifiedDate.OptionsColumn.AllowEdit = false;
            this.colModifiedDate.Visible = true;
            this.colModifiedDate.VisibleIndex = 6;
            this.colModifiedDate.Width = 87;
            // 
            // colProcessingDate
            // 
            this.colProcessingDate.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Processed;
            this.colProcessingDate.DisplayFormat.FormatString = "G";
            this.colProcessingDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colProcessingDate.FieldName = "ProcessingDate";
            this.colProcessingDate.MinWidth = 23;
            this.colProcessingDate.Name = "colProcessingDate";
            this.colProcessingDate.OptionsColumn.AllowEdit = false;
            this.colProcessingDate.Visible = true;
            this.colProcessingDate.VisibleIndex = 7;
            this.colProcessingDate.Width = 87;
            // 
            // ColErrors
            // 
            this.ColErrors.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Errors;
            this.ColErrors.FieldName = "HasErrors";
            this.ColErrors.MinWidth = 23;
            this.ColErrors.Name = "ColErrors";
            this.ColErrors.OptionsColumn.AllowEdit = false;
            this.ColErrors.Visible = true;
            this.ColErrors.VisibleIndex = 8;
            this.ColErrors.Width = 87;
            // 
            // colSize
            // 
            this.colSize.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Size;
            this.colSize.FieldName = "Size";
            this.colSize.MinWidth = 23;
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 9;
            this.colSize.Width = 87;
            // 
            // distribGridBarManager
            // 
            this.distribGridBarManager.AllowCustomization = false;
            this.distribGridBarManager.AllowMoveBarOnToolbar = false;
            this.distribGridBarManager.AllowQuickCustomization = false;
            this.distribGridBarManager.AllowShowToolbarsPopup = false;
            this.distribGridBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.distribGridBarManager.DockControls.Add(this.barDockControlTop);
            this.distribGridBarManager.DockControls.Add(this.barDockControlBottom);
            this.distribGridBarManager.DockControls.Add(this.barDockControlLeft);
            this.distribGridBarManager.DockControls.Add(this.barDockControlRight);
            this.distribGridBarManager.Form = this;
            this.distribGridBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.newDistribContextItem,
            this.editDistribContextItem,
            this.deleteDistribContextItem,
            this.rollbackDistribContextItem,
            this.resumePostingExecutionContextItem,
            this.renameDistribContextItem,
            this.activateAlertsContextItem,
            this.alertStatusReportContextItem,
            this.viewOptionsContextItem,
            this.barButtonItem3,
            this.barSubItem1,
            this.barSubItem2,
            this.settingOptionOne,
            this.settingOptionTwo,
            this.LocalSettingsSubMenu,
            this.ReportsSubMenu,
            this.barButtonItem4,
            this.SetingOptionOne,
            this.SetingOptionTwo,
            this.SearchSubMenu,
            this.barButtonItemShowAll,
            this.ActionSubMenu,
            this.barStaticItem1,
            this.saveAsNewContextMenu,
            this.saveAsNewContextItem,
            this.ActivatePermissionsContextItem,
            this.refreshPostingListButton});
            this.distribGridBarManager.MainMenu = this.bar2;
            this.distribGridBarManager.MaxItemId = 27;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.FloatSize = new System.Drawing.Size(46, 22);
            this.bar1.Text = "Tools";
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ActionSubMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.LocalSettingsSubMenu, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.ReportsSubMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.SearchSubMenu, false)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.RotateWhenVertical = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // ActionSubMenu
            // 
            this.ActionSubMenu.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Actions;
            this.ActionSubMenu.Id = 21;
            this.ActionSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.rollbackDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resumePostingExecutionContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ActivatePermissionsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.activateAlertsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.alertStatusReportContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshPostingListButton)});
            this.ActionSubMenu.Name = "ActionSubMenu";
            this.ActionSubMenu.GetItemData += new System.EventHandler(this.ActionSubMenu_GetItemData);
            // 
            // newDistribContextItem
            // 
            this.newDistribContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_CreateDistribution;
            this.newDistribContextItem.Id = 2;
            this.newDistribContextItem.Name = "newDistribContextItem";
            this.newDistribContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newDistribContextItem_ItemClick);
            // 
            // editDistribContextItem
            // 
            this.editDistribContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Edit;
            this.editDistribContextItem.Id = 3;
            this.editDistribContextItem.Name = "editDistribContextItem";
            this.editDistribContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editDistribContextItem_ItemClick);
            // 
            // deleteDistribContextItem
            // 
            this.deleteDistribContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_DeleteDistribution;
            this.deleteDistribContextItem.Id = 4;
            this.deleteDistribContextItem.Name = "deleteDistribContextItem";
            this.deleteDistribContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteDistribContextItem_ItemClick);
            // 
            // rollbackDistribContextItem
            // 
            this.rollbackDistribContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_RollBackDistribution;
            this.rollbackDistribContextItem.Id = 5;
            this.rollbackDistribContextItem.Name = "rollbackDistribContextItem";
            this.rollbackDistribContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rollbackDistribContextItem_ItemClick);
            // 
            // resumePostingExecutionContextItem
            // 
            this.resumePostingExecutionContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ResumePostingExecution;
            this.resumePostingExecutionContextItem.Id = 26;
            this.resumePostingExecutionContextItem.Name = "resumePostingExecutionContextItem";
            this.resumePostingExecutionContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resumePostingExecutionContextItem_ItemClick);
            // 
            // renameDistribContextItem
            // 
            this.renameDistribContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Rename;
            this.renameDistribContextItem.Id = 6;
            this.renameDistribContextItem.Name = "renameDistribContextItem";
            this.renameDistribContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameDistribContextItem_ItemClick);
            // 
            // ActivatePermissionsContextItem
            // 
            this.ActivatePermissionsContextItem.Caption = "activate permissions";
            this.ActivatePermissionsContextItem.Id = 25;
            this.ActivatePermissionsContextItem.Name = "ActivatePermissionsContextItem";
            this.ActivatePermissionsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ActivatePermissionsContextItem_ItemClick);
            // 
            // activateAlertsContextItem
            // 
            this.activateAlertsContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ActivateAlerts;
            this.activateAlertsContextItem.Id = 7;
            this.activateAlertsContextItem.Name = "activateAlertsContextItem";
            this.activateAlertsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.activateAlertsContextItem_ItemClick);
            // 
            // alertStatusReportContextItem
            // 
            this.alertStatusReportContextItem.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_AlertStatusReport;
            this.alertStatusReportContextItem.Id = 25;
            this.alertStatusReportContextItem.Name = "alertStatusReportContextItem";
            this.alertStatusReportContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.alertStatusReportContextItem_ItemClick);
            // 
            // viewOptionsContextItem
            // 
            this.viewOptionsContextItem.Caption = "View Options";
            this.viewOptionsContextItem.Id = 8;
            this.viewOptionsContextItem.Name = "viewOptionsContextItem";
            this.viewOptionsContextItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.viewOptionsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionsContextItem_ItemClick);
            // 
            // refreshPostingListButton
            // 
            this.refreshPostingListButton.Caption = "Refresh Postings";
            this.refreshPostingListButton.Id = 26;
            this.refreshPostingListButton.Name = "refreshPostingListButton";
            this.refreshPostingListButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshPostingListButton_ItemClick);
            // 
            // LocalSettingsSubMenu
            // 
            this.LocalSettingsSubMenu.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Settings;
            this.LocalSettingsSubMenu.Id = 14;
            this.LocalSettingsSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SetingOptionOne),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.SetingOptionTwo, false)});
            this.LocalSettingsSubMenu.Name = "LocalSettingsSubMenu";
            // 
            // SetingOptionOne
            // 
            this.SetingOptionOne.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_LocalSettingOne;
            this.SetingOptionOne.Id = 17;
            this.SetingOptionOne.Name = "SetingOptionOne";
            this.SetingOptionOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetingOptionOne_ItemClick);
            // 
            // SetingOptionTwo
            // 
            this.SetingOptionTwo.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_LocalSettingTwo;
            this.SetingOptionTwo.Id = 18;
            this.SetingOptionTwo.Name = "SetingOptionTwo";
            this.SetingOptionTwo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetingOptionTwo_ItemClick);
            // 
            // ReportsSubMenu
            // 
            this.ReportsSubMenu.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_Report;
            this.ReportsSubMenu.Id = 15;
            this.ReportsSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
            this.ReportsSubMenu.Name = "ReportsSubMenu";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DV_ReportManagement;
            this.barButtonItem4.Id = 16;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // SearchSubMenu
            // 
            this.SearchSubMenu.Caption = "Search";
            this.SearchSubMenu.Id = 19;
            this.SearchSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShowAll)});
            this.SearchSubMenu.Name = "SearchSubMenu";
            // 
            // barButtonItemShowAll
            // 
            this.barButtonItemShowAll.Caption = "Show All";
            this.barButtonItemShowAll.Id = 20;
            this.barButtonItemShowAll.Name = "barButtonItemShowAll";
            this.barButtonItemShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowAll_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.distribGridBarManager;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(468, 25);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 320);
            this.barDockControlBottom.Manager = this.distribGridBarManager;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(468, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 25);
            this.barDockControlLeft.Manager = this.distribGridBarManager;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 295);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(468, 25);
            this.barDockControlRight.Manager = this.distribGridBarManager;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 295);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "ShowAll";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "LocalSetting";
            this.barButtonItem3.Id = 9;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 10;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "LocalSetting";
            this.barSubItem2.Id = 11;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.settingOptionOne),
            new DevExpress.XtraBars.LinkPersistInfo(this.settingOptionTwo)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // settingOptionOne
            // 
            this.settingOptionOne.Caption = "Local Setting Option#1";
            this.settingOptionOne.Id = 12;
            this.settingOptionOne.Name = "settingOptionOne";
            // 
            // settingOptionTwo
            // 
            this.settingOptionTwo.Caption = "Local Setting Option #2";
            this.settingOptionTwo.Id = 13;
            this.settingOptionTwo.Name = "settingOptionTwo";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 22;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // saveAsNewContextMenu
            // 
            this.saveAsNewContextMenu.Caption = "Save As New";
            this.saveAsNewContextMenu.Id = 23;
            this.saveAsNewContextMenu.Name = "saveAsNewContextMenu";
            // 
            // saveAsNewContextItem
            // 
            this.saveAsNewContextItem.Caption = "Save As New";
            this.saveAsNewContextItem.Id = 24;
            this.saveAsNewContextItem.Name = "saveAsNewContextItem";
            this.saveAsNewContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsNewContextItem_ItemClick);
            // 
            // popupDistribGridMenu
            // 
            this.popupDistribGridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.rollbackDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resumePostingExecutionContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameDistribContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ActivatePermissionsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.activateAlertsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.alertStatusReportContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveAsNewContextItem)});
            this.popupDistribGridMenu.Manager = this.distribGridBarManager;
            this.popupDistribGridMenu.Name = "popupDistribGridMenu";
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // InformationPanel
            // 
            this.InformationPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.InformationPanel.Controls.Add(this.InformationPictureEdit);
            this.InformationPanel.Controls.Add(this.labelControl_Offline);
            this.InformationPanel.Controls.Add(this.lnkRefreshPosting);
            this.InformationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.InformationPanel.Location = new System.Drawing.Point(0, 25);
            this.InformationPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.InformationPanel.Name = "InformationPanel";
            this.InformationPanel.Size = new System.Drawing.Size(468, 44);
            this.InformationPanel.TabIndex = 5;
            this.InformationPanel.WrapContents = false;
            // 
            // InformationPictureEdit
            // 
            this.InformationPictureEdit.EditValue = resources.GetObject("InformationPictureEdit.EditValue");
            this.InformationPictureEdit.Location = new System.Drawing.Point(3, 4);
            this.InformationPictureEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.InformationPictureEdit.Name = "InformationPictureEdit";
            this.InformationPictureEdit.Properties.ShowMenu = false;
            this.InformationPictureEdit.Size = new System.Drawing.Size(40, 41);
            this.InformationPictureEdit.TabIndex = 0;
            // 
            // labelControl_Offline
            // 
            this.labelControl_Offline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_Offline.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelControl_Offline.Appearance.Options.UseBackColor = true;
            this.labelControl_Offline.Appearance.Options.UseTextOptions = true;
            this.labelControl_Offline.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl_Offline.Location = new System.Drawing.Point(49, 4);
            this.labelControl_Offline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl_Offline.Name = "labelControl_Offline";
            this.labelControl_Offline.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.labelControl_Offline.Size = new System.Drawing.Size(41, 28);
            this.labelControl_Offline.TabIndex = 2;
            this.labelControl_Offline.Text = "dsdffds";
            // 
            // lnkRefreshPosting
            // 
            this.lnkRefreshPosting.AutoSize = true;
            this.lnkRefreshPosting.Location = new System.Drawing.Point(96, 0);
            this.lnkRefreshPosting.Name = "lnkRefreshPosting";
            this.lnkRefreshPosting.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.lnkRefreshPosting.Size = new System.Drawing.Size(127, 32);
            this.lnkRefreshPosting.TabIndex = 3;
            this.lnkRefreshPosting.TabStop = true;
            this.lnkRefreshPosting.Text = "Refresh Posting List";
            this.lnkRefreshPosting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefreshPosting_LinkClicked);
            // 
            // DistributionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.distributionsGridControl);
            this.Controls.Add(this.InformationPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DistributionsView";
            this.Size = new System.Drawing.Size(468, 320);
            this.Load += new System.EventHandler(this.DistributionsView_Load);
            this.VisibleChanged += new System.EventHandler(this.DistributionsView_VisibleChanged);
            this.Enter += new System.EventHandler(this.DistributionsView_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.distributionsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StageImageComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceImageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribGridBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDistribGridMenu)).EndInit();
            this.InformationPanel.ResumeLayout(false);
            this.InformationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InformationPictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.GridControl distributionsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView distributionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedDate;
        private System.Windows.Forms.BindingSource distributionUIObjectBindingSource;
        private DevExpress.XtraBars.BarManager distribGridBarManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.PopupMenu popupDistribGridMenu;
        private DevExpress.XtraBars.BarButtonItem newDistribContextItem;
        private DevExpress.XtraBars.BarButtonItem editDistribContextItem;
        private DevExpress.XtraBars.BarButtonItem deleteDistribContextItem;
        private DevExpress.XtraBars.BarButtonItem rollbackDistribContextItem;
        private DevExpress.XtraBars.BarButtonItem resumePostingExecutionContextItem;
        private DevExpress.XtraBars.BarButtonItem renameDistribContextItem;
        private DevExpress.XtraBars.BarButtonItem activateAlertsContextItem;
        private DevExpress.XtraBars.BarButtonItem alertStatusReportContextItem;
        private DevExpress.XtraBars.BarButtonItem viewOptionsContextItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem settingOptionOne;
        private DevExpress.XtraBars.BarButtonItem settingOptionTwo;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem LocalSettingsSubMenu;
        private DevExpress.XtraBars.BarButtonItem SetingOptionOne;
        private DevExpress.XtraBars.BarButtonItem SetingOptionTwo;
        private DevExpress.XtraBars.BarSubItem ReportsSubMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkspace;
        private DevExpress.XtraBars.BarSubItem SearchSubMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowAll;
        private DevExpress.XtraBars.BarSubItem ActionSubMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit distributionNameEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox WorkspaceImageCombo;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessingDate;
        private DevExpress.XtraGrid.Columns.GridColumn ColErrors;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox StatusImageCombo;
        private DevExpress.Utils.ImageCollection workspaceImageCollection;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn colStage;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchID;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox StageImageComboEdit;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem saveAsNewContextMenu;
        private DevExpress.XtraBars.BarButtonItem saveAsNewContextItem;
        private DevExpress.XtraBars.BarButtonItem ActivatePermissionsContextItem;
        private System.Windows.Forms.FlowLayoutPanel InformationPanel;
        private DevExpress.XtraEditors.PictureEdit InformationPictureEdit;
        private DevExpress.XtraEditors.LabelControl labelControl_Offline;
        private System.Windows.Forms.LinkLabel lnkRefreshPosting;
        private DevExpress.XtraBars.BarButtonItem refreshPostingListButton;
    }
}
