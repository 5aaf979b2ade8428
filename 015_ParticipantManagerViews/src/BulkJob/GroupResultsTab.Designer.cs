using System.Windows.Forms;

namespace ParticipantManager.Views.BulkJob
{
    public partial class GroupResultsTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupResultsTab));
            this.gridGroups = new DevExpress.XtraGrid.GridControl();
            this.iUIImportGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridGroupsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colValidate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupTypeComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowSearch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEditCustomFieldValues = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EditCustomFieldValuesButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.imagesActions = new DevExpress.Utils.ImageCollection(this.components);
            this.colGroupDefaultFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIImportGroupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldValuesButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).BeginInit();
            this.SuspendLayout();
            // 
            // gridGroups
            // 
            this.gridGroups.DataSource = this.iUIImportGroupBindingSource;
            this.gridGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroups.EmbeddedNavigator.Name = "";
            this.gridGroups.Location = new System.Drawing.Point(0, 0);
            this.gridGroups.MainView = this.gridGroupsView;
            this.gridGroups.Name = "gridGroups";
            this.gridGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.EditCustomFieldValuesButtonEdit,
            this.GroupTypeComboEdit});
            this.gridGroups.Size = new System.Drawing.Size(412, 284);
            this.gridGroups.TabIndex = 0;
            this.gridGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridGroupsView});
            // 
            // iUIImportGroupBindingSource
            // 
            this.iUIImportGroupBindingSource.DataSource = typeof(ParticipantManager.Presenters.BulkJob.IUIImportGroup);
            // 
            // gridGroupsView
            // 
            this.gridGroupsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colValidate,
            this.colName,
            this.colGroupType,
            this.colStatus,
            this.colAllowSearch,
            this.colDescription,
            this.colEditCustomFieldValues,
            this.colGroupDefaultFolder});
            this.gridGroupsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridGroupsView.GridControl = this.gridGroups;
            this.gridGroupsView.Name = "gridGroupsView";
            this.gridGroupsView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridGroupsView.OptionsFilter.AllowFilterEditor = false;
            this.gridGroupsView.OptionsFilter.AllowMRUFilterList = false;
            this.gridGroupsView.OptionsView.ShowGroupPanel = false;
            this.gridGroupsView.OptionsView.ShowIndicator = false;
            this.gridGroupsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colValidate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridGroupsView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridGroupsView_CustomDrawCell);
            this.gridGroupsView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridGroupsView_RowUpdated);
            this.gridGroupsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridGroupsView_MouseDown);
            // 
            // colValidate
            // 
            this.colValidate.Caption = "Validate";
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
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "GroupName";
            this.colName.Name = "colName";
            this.colName.OptionsFilter.AllowFilter = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 190;
            // 
            // colGroupType
            // 
            this.colGroupType.Caption = "GroupType";
            this.colGroupType.ColumnEdit = this.GroupTypeComboEdit;
            this.colGroupType.FieldName = "GroupType";
            this.colGroupType.Name = "colGroupType";
            this.colGroupType.Visible = true;
            this.colGroupType.VisibleIndex = 2;
            this.colGroupType.Width = 42;
            // 
            // GroupTypeComboEdit
            // 
            this.GroupTypeComboEdit.AutoHeight = false;
            this.GroupTypeComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupTypeComboEdit.Name = "GroupTypeComboEdit";
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "DisplayStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 6;
            this.colStatus.Width = 39;
            // 
            // colAllowSearch
            // 
            this.colAllowSearch.Caption = "AllowSearch";
            this.colAllowSearch.FieldName = "AllowSearch";
            this.colAllowSearch.Name = "colAllowSearch";
            this.colAllowSearch.Visible = true;
            this.colAllowSearch.VisibleIndex = 3;
            this.colAllowSearch.Width = 39;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "GroupNote";
            this.colDescription.FieldName = "GroupNote";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 4;
            this.colDescription.Width = 39;
            // 
            // colEditCustomFieldValues
            // 
            this.colEditCustomFieldValues.ColumnEdit = this.EditCustomFieldValuesButtonEdit;
            this.colEditCustomFieldValues.Name = "colEditCustomFieldValues";
            this.colEditCustomFieldValues.OptionsColumn.AllowEdit = false;
            this.colEditCustomFieldValues.Visible = true;
            this.colEditCustomFieldValues.VisibleIndex = 7;
            this.colEditCustomFieldValues.Width = 39;
            // 
            // EditCustomFieldValuesButtonEdit
            // 
            this.EditCustomFieldValuesButtonEdit.AutoHeight = false;
            this.EditCustomFieldValuesButtonEdit.Name = "EditCustomFieldValuesButtonEdit";
            // 
            // imagesActions
            // 
            this.imagesActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesActions.ImageStream")));
            // 
            // colGroupDefaultFolder
            // 
            this.colGroupDefaultFolder.Caption = "GroupDefaultFolder";
            this.colGroupDefaultFolder.FieldName = "GroupDefaultFolder";
            this.colGroupDefaultFolder.Name = "colGroupDefaultFolder";
            this.colGroupDefaultFolder.Visible = true;
            this.colGroupDefaultFolder.VisibleIndex = 5;
            // 
            // GroupResultsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridGroups);
            this.Name = "GroupResultsTab";
            this.Size = new System.Drawing.Size(412, 284);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIImportGroupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldValuesButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraGrid.GridControl gridGroups;
        private DevExpress.XtraGrid.Views.Grid.GridView gridGroupsView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private BindingSource iUIImportGroupBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colValidate;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.Utils.ImageCollection imagesActions;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowSearch;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colEditCustomFieldValues;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit EditCustomFieldValuesButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox GroupTypeComboEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDefaultFolder;
    }
}
