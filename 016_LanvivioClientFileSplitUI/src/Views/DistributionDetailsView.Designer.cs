namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class DistributionDetailsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                presenter.RemoveHandlers();
            }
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
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.mappingColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ErrorMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPublicationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowSave = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AllowSaveCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAllowPrint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AllowPrintCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFolderName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlertStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExchangeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExchangeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExchangeHost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExportButton = new DevExpress.XtraEditors.SimpleButton();
            this.distributionDetailsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.LoadPostingDetailsOnDemandPanel = new DevExpress.XtraEditors.PanelControl();
            this.lnkViewPostingItems = new DevExpress.XtraEditors.SimpleButton();
            this.DistributionTitle = new DevExpress.XtraEditors.LabelControl();
            this.PrintButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExportButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDistributionTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.loadPostingItemsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForLoadPostingItemsPanel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowSaveCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowPrintCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionDetailsLayout)).BeginInit();
            this.distributionDetailsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoadPostingDetailsOnDemandPanel)).BeginInit();
            this.LoadPostingDetailsOnDemandPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExportButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadPostingItemsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLoadPostingItemsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.mappingColumnBindingSource;
            this.gridControl1.Location = new System.Drawing.Point(7, 75);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.StatusImageCombo,
            this.AllowSaveCheckEdit,
            this.AllowPrintCheckEdit,
            this.ErrorMemoEdit});
            this.gridControl1.Size = new System.Drawing.Size(306, 134);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // mappingColumnBindingSource
            // 
            this.mappingColumnBindingSource.DataSource = typeof(Common.DataClasses.MappingColumn);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colStatus,
            this.colErrorMessage,
            this.colFileName,
            this.colPublicationName,
            this.colGroupName,
            this.colFileSize,
            this.colAllowSave,
            this.colAllowPrint,
            this.colFolderName,
            this.colAlertStatus,
            this.colExchangeName,
            this.colExchangeID,
            this.colExchangeHost});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowRowSizing = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.gridView1_DragObjectOver);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // colName
            // 
            this.colName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Name;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 22;
            // 
            // colStatus
            // 
            this.colStatus.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Status;
            this.colStatus.ColumnEdit = this.StatusImageCombo;
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 1;
            this.colStatus.Width = 24;
            // 
            // StatusImageCombo
            // 
            this.StatusImageCombo.AutoHeight = false;
            this.StatusImageCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.StatusImageCombo.Name = "StatusImageCombo";
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Error;
            this.colErrorMessage.ColumnEdit = this.ErrorMemoEdit;
            this.colErrorMessage.FieldName = "ErrorMessage";
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.AllowEdit = false;
            this.colErrorMessage.Visible = true;
            this.colErrorMessage.VisibleIndex = 2;
            this.colErrorMessage.Width = 92;
            // 
            // ErrorMemoEdit
            // 
            this.ErrorMemoEdit.Name = "ErrorMemoEdit";
            this.ErrorMemoEdit.ReadOnly = true;
            // 
            // colFileName
            // 
            this.colFileName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_File;
            this.colFileName.FieldName = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowEdit = false;
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 3;
            this.colFileName.Width = 22;
            // 
            // colPublicationName
            // 
            this.colPublicationName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Publication;
            this.colPublicationName.FieldName = "PublicationName";
            this.colPublicationName.Name = "colPublicationName";
            this.colPublicationName.OptionsColumn.AllowEdit = false;
            this.colPublicationName.Visible = true;
            this.colPublicationName.VisibleIndex = 4;
            this.colPublicationName.Width = 22;
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Group;
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.OptionsColumn.AllowEdit = false;
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 5;
            this.colGroupName.Width = 22;
            // 
            // colFileSize
            // 
            this.colFileSize.Caption = "FileSize";
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.AllowEdit = false;
            this.colFileSize.OptionsColumn.ReadOnly = true;
            this.colFileSize.Visible = true;
            this.colFileSize.VisibleIndex = 6;
            this.colFileSize.Width = 37;
            // 
            // colAllowSave
            // 
            this.colAllowSave.Caption = "AllowSave";
            this.colAllowSave.ColumnEdit = this.AllowSaveCheckEdit;
            this.colAllowSave.FieldName = "AllowSave";
            this.colAllowSave.Name = "colAllowSave";
            this.colAllowSave.OptionsColumn.AllowEdit = false;
            this.colAllowSave.OptionsColumn.ReadOnly = true;
            this.colAllowSave.Visible = true;
            this.colAllowSave.VisibleIndex = 7;
            this.colAllowSave.Width = 20;
            // 
            // AllowSaveCheckEdit
            // 
            this.AllowSaveCheckEdit.AutoHeight = false;
            this.AllowSaveCheckEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Image;
            this.AllowSaveCheckEdit.Name = "AllowSaveCheckEdit";
            // 
            // colAllowPrint
            // 
            this.colAllowPrint.Caption = "AllowPrint";
            this.colAllowPrint.ColumnEdit = this.AllowPrintCheckEdit;
            this.colAllowPrint.FieldName = "AllowPrint";
            this.colAllowPrint.Name = "colAllowPrint";
            this.colAllowPrint.OptionsColumn.AllowEdit = false;
            this.colAllowPrint.OptionsColumn.ReadOnly = true;
            this.colAllowPrint.Visible = true;
            this.colAllowPrint.VisibleIndex = 8;
            this.colAllowPrint.Width = 20;
            // 
            // AllowPrintCheckEdit
            // 
            this.AllowPrintCheckEdit.AutoHeight = false;
            this.AllowPrintCheckEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Image;
            this.AllowPrintCheckEdit.Name = "AllowPrintCheckEdit";
            // 
            // colFolderName
            // 
            this.colFolderName.Caption = "FolderName";
            this.colFolderName.FieldName = "FolderName";
            this.colFolderName.Name = "colFolderName";
            this.colFolderName.OptionsColumn.AllowEdit = false;
            this.colFolderName.OptionsColumn.ReadOnly = true;
            this.colFolderName.Visible = true;
            this.colFolderName.VisibleIndex = 9;
            this.colFolderName.Width = 37;
            // 
            // colAlertStatus
            // 
            this.colAlertStatus.Caption = "AlertStatus";
            this.colAlertStatus.FieldName = "AlertStatus";
            this.colAlertStatus.Name = "colAlertStatus";
            this.colAlertStatus.OptionsColumn.AllowEdit = false;
            this.colAlertStatus.OptionsColumn.ReadOnly = true;
            this.colAlertStatus.Visible = true;
            this.colAlertStatus.VisibleIndex = 10;
            this.colAlertStatus.Width = 30;
            // 
            // colExchangeName
            // 
            this.colExchangeName.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_ExchangeName;
            this.colExchangeName.FieldName = "ExchangeName";
            this.colExchangeName.Name = "colExchangeName";
            this.colExchangeName.OptionsColumn.AllowEdit = false;
            this.colExchangeName.OptionsColumn.ReadOnly = true;
            this.colExchangeName.Visible = true;
            this.colExchangeName.VisibleIndex = 11;
            // 
            // colExchangeID
            // 
            this.colExchangeID.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_ExchangeId;
            this.colExchangeID.FieldName = "ExchangeID";
            this.colExchangeID.Name = "colExchangeID";
            this.colExchangeID.OptionsColumn.AllowEdit = false;
            this.colExchangeID.OptionsColumn.ReadOnly = true;
            this.colExchangeID.Visible = true;
            this.colExchangeID.VisibleIndex = 12;
            // 
            // colExchangeHost
            // 
            this.colExchangeHost.Caption = Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_ExchangeHost;
            this.colExchangeHost.FieldName = "ExchangeHost";
            this.colExchangeHost.Name = "colExchangeHost";
            this.colExchangeHost.OptionsColumn.AllowEdit = false;
            this.colExchangeHost.OptionsColumn.ReadOnly = true;
            this.colExchangeHost.Visible = true;
            this.colExchangeHost.VisibleIndex = 13;
            // 
            // ExportButton
            // 
            this.ExportButton.Enabled = false;
            this.ExportButton.Image = Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.ExportButton.ImageIndex = 0;
            this.ExportButton.Location = new System.Drawing.Point(227, 4);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(89, 24);
            this.ExportButton.StyleController = this.distributionDetailsLayout;
            this.ExportButton.TabIndex = 3;
            this.ExportButton.Text = "Export...";
            this.ExportButton.Visible = false;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // distributionDetailsLayout
            // 
            this.distributionDetailsLayout.Controls.Add(this.LoadPostingDetailsOnDemandPanel);
            this.distributionDetailsLayout.Controls.Add(this.DistributionTitle);
            this.distributionDetailsLayout.Controls.Add(this.gridControl1);
            this.distributionDetailsLayout.Controls.Add(this.PrintButton);
            this.distributionDetailsLayout.Controls.Add(this.ExportButton);
            this.distributionDetailsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributionDetailsLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.distributionDetailsLayout.Location = new System.Drawing.Point(0, 0);
            this.distributionDetailsLayout.Name = "distributionDetailsLayout";
            this.distributionDetailsLayout.Root = this.layoutControlGroup1;
            this.distributionDetailsLayout.Size = new System.Drawing.Size(319, 215);
            this.distributionDetailsLayout.TabIndex = 4;
            this.distributionDetailsLayout.Text = "layoutControl1";
            // 
            // LoadPostingDetailsOnDemandPanel
            // 
            this.LoadPostingDetailsOnDemandPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LoadPostingDetailsOnDemandPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LoadPostingDetailsOnDemandPanel.Controls.Add(this.lnkViewPostingItems);
            this.LoadPostingDetailsOnDemandPanel.Location = new System.Drawing.Point(7, 36);
            this.LoadPostingDetailsOnDemandPanel.Name = "LoadPostingDetailsOnDemandPanel";
            this.LoadPostingDetailsOnDemandPanel.Size = new System.Drawing.Size(306, 28);
            this.LoadPostingDetailsOnDemandPanel.TabIndex = 10;
            // 
            // lnkViewPostingItems
            // 
            this.lnkViewPostingItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkViewPostingItems.AutoSizeInLayoutControl = false;
            this.lnkViewPostingItems.ImageIndex = 0;
            this.lnkViewPostingItems.Location = new System.Drawing.Point(57, 3);
            this.lnkViewPostingItems.Name = "lnkViewPostingItems";
            this.lnkViewPostingItems.Size = new System.Drawing.Size(168, 22);
            this.lnkViewPostingItems.TabIndex = 9;
            this.lnkViewPostingItems.Text = "Click here for posting details";
            this.lnkViewPostingItems.Click += new System.EventHandler(this.lnkViewPostingItems_Click);
            // 
            // DistributionTitle
            // 
            this.DistributionTitle.Location = new System.Drawing.Point(4, 4);
            this.DistributionTitle.Name = "DistributionTitle";
            this.DistributionTitle.Size = new System.Drawing.Size(100, 13);
            this.DistributionTitle.StyleController = this.distributionDetailsLayout;
            this.DistributionTitle.TabIndex = 4;
            // 
            // PrintButton
            // 
            this.PrintButton.ImageIndex = 1;
            this.PrintButton.Location = new System.Drawing.Point(158, 4);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(71, 22);
            this.PrintButton.StyleController = this.distributionDetailsLayout;
            this.PrintButton.TabIndex = 2;
            this.PrintButton.Text = "Print";
            this.PrintButton.Visible = false;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.PrintButton;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(154, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem3.Size = new System.Drawing.Size(76, 29);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGridControl,
            this.ItemForExportButton,
            this.ItemForDistributionTitle,
            this.ItemForEmptySpace,
            this.loadPostingItemsGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(319, 215);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForGridControl
            // 
            this.ItemForGridControl.Control = this.gridControl1;
            this.ItemForGridControl.CustomizationFormText = "layoutControlItem1";
            this.ItemForGridControl.Location = new System.Drawing.Point(0, 68);
            this.ItemForGridControl.Name = "ItemForGridControl";
            this.ItemForGridControl.Size = new System.Drawing.Size(317, 145);
            this.ItemForGridControl.Text = "ItemForGridControl";
            this.ItemForGridControl.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForGridControl.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGridControl.TextToControlDistance = 0;
            this.ItemForGridControl.TextVisible = false;
            // 
            // ItemForExportButton
            // 
            this.ItemForExportButton.Control = this.ExportButton;
            this.ItemForExportButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForExportButton.Location = new System.Drawing.Point(223, 0);
            this.ItemForExportButton.MaxSize = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.MinSize = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.Name = "ItemForExportButton";
            this.ItemForExportButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForExportButton.Size = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExportButton.Text = "ItemForExportButton";
            this.ItemForExportButton.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForExportButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForExportButton.TextToControlDistance = 0;
            this.ItemForExportButton.TextVisible = false;
            // 
            // ItemForDistributionTitle
            // 
            this.ItemForDistributionTitle.Control = this.DistributionTitle;
            this.ItemForDistributionTitle.CustomizationFormText = "layoutControlItem4";
            this.ItemForDistributionTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForDistributionTitle.Name = "ItemForDistributionTitle";
            this.ItemForDistributionTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForDistributionTitle.Size = new System.Drawing.Size(105, 29);
            this.ItemForDistributionTitle.Text = "ItemForDistributionTitle";
            this.ItemForDistributionTitle.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForDistributionTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDistributionTitle.TextToControlDistance = 0;
            this.ItemForDistributionTitle.TextVisible = false;
            // 
            // ItemForEmptySpace
            // 
            this.ItemForEmptySpace.CustomizationFormText = "emptySpaceItem1";
            this.ItemForEmptySpace.Location = new System.Drawing.Point(105, 0);
            this.ItemForEmptySpace.MinSize = new System.Drawing.Size(104, 24);
            this.ItemForEmptySpace.Name = "ItemForEmptySpace";
            this.ItemForEmptySpace.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForEmptySpace.Size = new System.Drawing.Size(118, 29);
            this.ItemForEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEmptySpace.Text = "ItemForEmptySpace";
            this.ItemForEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // loadPostingItemsGroup
            // 
            this.loadPostingItemsGroup.CustomizationFormText = "loadPostingItemsGroup";
            this.loadPostingItemsGroup.GroupBordersVisible = false;
            this.loadPostingItemsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForLoadPostingItemsPanel});
            this.loadPostingItemsGroup.Location = new System.Drawing.Point(0, 29);
            this.loadPostingItemsGroup.Name = "loadPostingItemsGroup";
            this.loadPostingItemsGroup.Size = new System.Drawing.Size(317, 39);
            this.loadPostingItemsGroup.Text = "loadPostingItemsGroup";
            this.loadPostingItemsGroup.TextVisible = false;
            // 
            // ItemForLoadPostingItemsPanel
            // 
            this.ItemForLoadPostingItemsPanel.Control = this.LoadPostingDetailsOnDemandPanel;
            this.ItemForLoadPostingItemsPanel.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.ItemForLoadPostingItemsPanel.CustomizationFormText = "ItemForLoadPostingItemsPanel";
            this.ItemForLoadPostingItemsPanel.Location = new System.Drawing.Point(0, 0);
            this.ItemForLoadPostingItemsPanel.Name = "ItemForLoadPostingItemsPanel";
            this.ItemForLoadPostingItemsPanel.Size = new System.Drawing.Size(317, 39);
            this.ItemForLoadPostingItemsPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.MinSize;
            this.ItemForLoadPostingItemsPanel.Text = "ItemForLoadPostingItemsPanel";
            this.ItemForLoadPostingItemsPanel.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForLoadPostingItemsPanel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForLoadPostingItemsPanel.TextToControlDistance = 0;
            this.ItemForLoadPostingItemsPanel.TextVisible = false;
            // 
            // DistributionDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.distributionDetailsLayout);
            this.Name = "DistributionDetailsView";
            this.Size = new System.Drawing.Size(319, 215);
            this.Load += new System.EventHandler(this.DistributionDetailsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowSaveCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowPrintCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionDetailsLayout)).EndInit();
            this.distributionDetailsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LoadPostingDetailsOnDemandPanel)).EndInit();
            this.LoadPostingDetailsOnDemandPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExportButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadPostingItemsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLoadPostingItemsPanel)).EndInit();
            this.ResumeLayout(false);

        }

        DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox StatusImageCombo;
        private DevExpress.XtraEditors.LabelControl DistributionTitle;
        private DevExpress.XtraEditors.SimpleButton ExportButton;
        private DevExpress.XtraEditors.SimpleButton PrintButton;

        #endregion
        private DevExpress.XtraLayout.LayoutControl distributionDetailsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGridControl;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExportButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDistributionTitle;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForEmptySpace;
        private System.Windows.Forms.BindingSource mappingColumnBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colPublicationName;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn colFileSize;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowSave;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderName;
        private DevExpress.XtraGrid.Columns.GridColumn colAlertStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit AllowSaveCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit AllowPrintCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit ErrorMemoEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colExchangeName;
        private DevExpress.XtraGrid.Columns.GridColumn colExchangeID;
        private DevExpress.XtraGrid.Columns.GridColumn colExchangeHost;
        private DevExpress.XtraLayout.LayoutControlGroup loadPostingItemsGroup;
        private DevExpress.XtraEditors.SimpleButton lnkViewPostingItems;
        private DevExpress.XtraEditors.PanelControl LoadPostingDetailsOnDemandPanel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForLoadPostingItemsPanel;
    }
}
