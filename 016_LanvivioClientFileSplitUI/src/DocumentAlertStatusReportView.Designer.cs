namespace Lanvivio.Client.FileSplit.UI
{
    public partial class DocumentAlertStatusReportView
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.mappingColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAlertRecipient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ErrorMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlertSent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ExportButton = new DevExpress.XtraEditors.SimpleButton();
            this.documentAlertStatusReportLayout = new DevExpress.XtraLayout.LayoutControl();
            this.DistributionTitle = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForGridControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExportButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDistributionTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lblDisclaimerMessage = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAlertStatusReportLayout)).BeginInit();
            this.documentAlertStatusReportLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExportButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.mappingColumnBindingSource;
            this.gridControl1.Location = new System.Drawing.Point(7, 36);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.StatusImageCombo,
            this.ErrorMemoEdit});
            this.gridControl1.Size = new System.Drawing.Size(805, 340);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // mappingColumnBindingSource
            // 
            this.mappingColumnBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.MappingColumn);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAlertRecipient,
            this.colStatus,
            this.colErrorMessage,
            this.colAlertSent,
            this.colDocumentName});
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
            // 
            // colAlertRecipient
            // 
            this.colAlertRecipient.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_AlertRecipient;
            this.colAlertRecipient.ColumnEdit = this.ErrorMemoEdit;
            this.colAlertRecipient.FieldName = "AlertRecipientEmailId";
            this.colAlertRecipient.Name = "colAlertRecipient";
            this.colAlertRecipient.OptionsColumn.AllowEdit = false;
            this.colAlertRecipient.Visible = true;
            this.colAlertRecipient.VisibleIndex = 0;
            // 
            // ErrorMemoEdit
            // 
            this.ErrorMemoEdit.Name = "ErrorMemoEdit";
            this.ErrorMemoEdit.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Status;
            this.colStatus.ColumnEdit = this.ErrorMemoEdit;
            this.colStatus.FieldName = "DocumentAlertStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 1;
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_Error;
            this.colErrorMessage.ColumnEdit = this.ErrorMemoEdit;
            this.colErrorMessage.FieldName = "DocumentAlertErrorMessage";
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.AllowEdit = false;
            this.colErrorMessage.Visible = true;
            this.colErrorMessage.VisibleIndex = 2;
            // 
            // colAlertSent
            // 
            this.colAlertSent.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_AlertSent;
            this.colAlertSent.ColumnEdit = this.ErrorMemoEdit;
            this.colAlertSent.DisplayFormat.FormatString = "G";
            this.colAlertSent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colAlertSent.FieldName = "DocumentAlertSentTime";
            this.colAlertSent.Name = "colAlertSent";
            this.colAlertSent.OptionsColumn.AllowEdit = false;
            this.colAlertSent.Visible = true;
            this.colAlertSent.VisibleIndex = 3;
            // 
            // colDocumentName
            // 
            this.colDocumentName.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DDV_DocumentName;
            this.colDocumentName.ColumnEdit = this.ErrorMemoEdit;
            this.colDocumentName.FieldName = "DocumentName";
            this.colDocumentName.Name = "colDocumentName";
            this.colDocumentName.OptionsColumn.AllowEdit = false;
            this.colDocumentName.Visible = true;
            this.colDocumentName.VisibleIndex = 4;
            // 
            // StatusImageCombo
            // 
            this.StatusImageCombo.AutoHeight = false;
            this.StatusImageCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StatusImageCombo.Name = "StatusImageCombo";
            // 
            // ExportButton
            // 
            this.ExportButton.Enabled = false;
            this.ExportButton.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.ExportButton.ImageIndex = 0;
            this.ExportButton.Location = new System.Drawing.Point(726, 4);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(89, 24);
            this.ExportButton.StyleController = this.documentAlertStatusReportLayout;
            this.ExportButton.TabIndex = 3;
            this.ExportButton.Text = "Export...";
            this.ExportButton.Visible = false;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // documentAlertStatusReportLayout
            // 
            this.documentAlertStatusReportLayout.Controls.Add(this.lblDisclaimerMessage);
            this.documentAlertStatusReportLayout.Controls.Add(this.DistributionTitle);
            this.documentAlertStatusReportLayout.Controls.Add(this.gridControl1);
            this.documentAlertStatusReportLayout.Controls.Add(this.ExportButton);
            this.documentAlertStatusReportLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentAlertStatusReportLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.documentAlertStatusReportLayout.Location = new System.Drawing.Point(0, 0);
            this.documentAlertStatusReportLayout.Name = "documentAlertStatusReportLayout";
            this.documentAlertStatusReportLayout.Root = this.layoutControlGroup1;
            this.documentAlertStatusReportLayout.Size = new System.Drawing.Size(818, 406);
            this.documentAlertStatusReportLayout.TabIndex = 4;
            this.documentAlertStatusReportLayout.Text = "layoutControl1";
            // 
            // DistributionTitle
            // 
            this.DistributionTitle.Location = new System.Drawing.Point(4, 4);
            this.DistributionTitle.Name = "DistributionTitle";
            this.DistributionTitle.Size = new System.Drawing.Size(266, 13);
            this.DistributionTitle.StyleController = this.documentAlertStatusReportLayout;
            this.DistributionTitle.TabIndex = 4;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(154, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlItem3.Size = new System.Drawing.Size(76, 29);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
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
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(818, 406);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForGridControl
            // 
            this.ItemForGridControl.Control = this.gridControl1;
            this.ItemForGridControl.CustomizationFormText = "layoutControlItem1";
            this.ItemForGridControl.Location = new System.Drawing.Point(0, 29);
            this.ItemForGridControl.Name = "ItemForGridControl";
            this.ItemForGridControl.Size = new System.Drawing.Size(816, 351);
            this.ItemForGridControl.Text = "ItemForGridControl";
            this.ItemForGridControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGridControl.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGridControl.TextToControlDistance = 0;
            this.ItemForGridControl.TextVisible = false;
            // 
            // ItemForExportButton
            // 
            this.ItemForExportButton.Control = this.ExportButton;
            this.ItemForExportButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForExportButton.Location = new System.Drawing.Point(722, 0);
            this.ItemForExportButton.MaxSize = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.MinSize = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.Name = "ItemForExportButton";
            this.ItemForExportButton.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForExportButton.Size = new System.Drawing.Size(94, 29);
            this.ItemForExportButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForExportButton.Text = "ItemForExportButton";
            this.ItemForExportButton.TextLocation = DevExpress.Utils.Locations.Left;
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
            this.ItemForDistributionTitle.Size = new System.Drawing.Size(271, 29);
            this.ItemForDistributionTitle.Text = "ItemForDistributionTitle";
            this.ItemForDistributionTitle.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDistributionTitle.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDistributionTitle.TextToControlDistance = 0;
            this.ItemForDistributionTitle.TextVisible = false;
            // 
            // ItemForEmptySpace
            // 
            this.ItemForEmptySpace.CustomizationFormText = "emptySpaceItem1";
            this.ItemForEmptySpace.Location = new System.Drawing.Point(271, 0);
            this.ItemForEmptySpace.MinSize = new System.Drawing.Size(104, 24);
            this.ItemForEmptySpace.Name = "ItemForEmptySpace";
            this.ItemForEmptySpace.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForEmptySpace.Size = new System.Drawing.Size(451, 29);
            this.ItemForEmptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEmptySpace.Text = "ItemForEmptySpace";
            this.ItemForEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lblDisclaimerMessage
            // 
            this.lblDisclaimerMessage.Location = new System.Drawing.Point(7, 387);
            this.lblDisclaimerMessage.Name = "lblDisclaimerMessage";
            this.lblDisclaimerMessage.Size = new System.Drawing.Size(805, 13);
            this.lblDisclaimerMessage.StyleController = this.documentAlertStatusReportLayout;
            this.lblDisclaimerMessage.TabIndex = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblDisclaimerMessage;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 380);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(816, 24);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // DocumentAlertStatusReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 406);
            this.Controls.Add(this.documentAlertStatusReportLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentAlertStatusReportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alert Status Report";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAlertStatusReportLayout)).EndInit();
            this.documentAlertStatusReportLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExportButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource mappingColumnBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAlertRecipient;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colAlertSent;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox StatusImageCombo;
        private DevExpress.XtraEditors.LabelControl DistributionTitle;
        private DevExpress.XtraEditors.SimpleButton ExportButton;
        private DevExpress.XtraLayout.LayoutControl documentAlertStatusReportLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForGridControl;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExportButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDistributionTitle;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForEmptySpace;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit ErrorMemoEdit;
        private DevExpress.XtraEditors.LabelControl lblDisclaimerMessage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
