/*
 * Shows one distribution's details: a top strip with a name label and Print and Export buttons
 * sits above a grid. The grid's seven columns bind by field name to DistributionDetailsUIObject
 * properties through a BindingSource. The constructor builds everything in InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public class DistributionDetailsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        public DistributionDetailsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing the components container also disposes the BindingSource, which was created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill grid is added before TopPanel, so TopPanel comes later in the Controls
        /// collection and docks first. The grid then fills only the space under the panel's
        /// 30-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TopPanel = new Panel();
            lblSelectedDistributionName = new LabelControl();
            btnPrint = new SimpleButton();
            btnExport = new SimpleButton();
            editFieldValuesGrid = new DevExpress.XtraGrid.GridControl();
            distributionDetailsBindingSource = new BindingSource(components);
            editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colMappingColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            colFolderName = new DevExpress.XtraGrid.Columns.GridColumn();
            colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            colPublication = new DevExpress.XtraGrid.Columns.GridColumn();
            colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)distributionDetailsBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)valueTextEditor).BeginInit();
            SuspendLayout();
            // 
            // TopPanel
            // 
            TopPanel.Controls.Add(lblSelectedDistributionName);
            TopPanel.Controls.Add(btnPrint);
            TopPanel.Controls.Add(btnExport);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new Point(0, 0);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new Size(387, 30);
            TopPanel.TabIndex = 0;

            // 
            // lblSelectedDistributionName
            // 
            lblSelectedDistributionName.Location = new Point(13, 13);
            lblSelectedDistributionName.Name = "lblSelectedDistributionName";
            lblSelectedDistributionName.Size = new Size(122, 13);
            lblSelectedDistributionName.TabIndex = 2;
            lblSelectedDistributionName.Text = "SelectedDistributionName";
            // 
            // btnPrint
            // 
            btnPrint.Location = new Point(199, 3);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(75, 23);
            btnPrint.TabIndex = 1;
            btnPrint.Text = "Print";
            // 
            // btnExport
            // 
            btnExport.Location = new Point(293, 3);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(75, 23);
            btnExport.TabIndex = 0;
            btnExport.Text = "Export";

            editFieldValuesGrid.DataSource = distributionDetailsBindingSource;
            editFieldValuesGrid.Dock = DockStyle.Fill;
            editFieldValuesGrid.Location = new Point(0, 30);
            editFieldValuesGrid.MainView = editFieldValuesGridView;
            editFieldValuesGrid.Name = "editFieldValuesGrid";
            editFieldValuesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
            editFieldValuesGrid.Size = new Size(387, 243);
            editFieldValuesGrid.TabIndex = 1;
            editFieldValuesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            editFieldValuesGridView});
            // 
            // distributionDetailsBindingSource
            // 
            distributionDetailsBindingSource.DataSource = typeof(Common.DataClasses.DistributionDetailsUIObject);
            // 
            // editFieldValuesGridView
            // 
            editFieldValuesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMappingColumn,
            this.colStatus,
            this.colErrorMessage,
            this.colFolderName,
            this.colFileName,
            this.colPublication,
            this.colGroup});
            editFieldValuesGridView.GridControl = this.editFieldValuesGrid;
            editFieldValuesGridView.Name = "editFieldValuesGridView";
            // 
            // colMappingColumn
            // 
            colMappingColumn.Caption = "MappingColumn";
            colMappingColumn.FieldName = "MappingColumn";
            colMappingColumn.Name = "colMappingColumn";
            colMappingColumn.Visible = true;
            colMappingColumn.VisibleIndex = 0;
            // 
            // colStatus
            // 
            colStatus.Caption = "Status";
            colStatus.FieldName = "Status";
            colStatus.Name = "colStatus";
            colStatus.Visible = true;
            colStatus.VisibleIndex = 1;
            // 
            // colErrorMessage
            // 
            colErrorMessage.Caption = "ErrorMessage";
            colErrorMessage.FieldName = "ErrorMessage";
            colErrorMessage.Name = "colErrorMessage";
            colErrorMessage.Visible = true;
            colErrorMessage.VisibleIndex = 2;
            // 
            // colFolderName
            // 
            colFolderName.Caption = "FolderName";
            colFolderName.FieldName = "FolderName";
            colFolderName.Name = "colFolderName";
            colFolderName.Visible = true;
            colFolderName.VisibleIndex = 3;
            // 
            // colFileName
            // 
            colFileName.Caption = "FileName";
            colFileName.FieldName = "FileName";
            colFileName.Name = "colFileName";
            colFileName.Visible = true;
            colFileName.VisibleIndex = 4;
            // 
            // colPublication
            // 
            colPublication.Caption = "Publication";
            colPublication.FieldName = "Publication";
            colPublication.Name = "colPublication";
            colPublication.Visible = true;
            colPublication.VisibleIndex = 5;
            // 
            // colGroup
            // 
            colGroup.Caption = "Group";
            colGroup.FieldName = "Group";
            colGroup.Name = "colGroup";
            colGroup.Visible = true;
            colGroup.VisibleIndex = 6;

            valueTextEditor.AutoHeight = false;
            valueTextEditor.Name = "valueTextEditor";
            // 
            // DistributionDetailsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.editFieldValuesGrid);
            Controls.Add(TopPanel);
            Name = "DistributionDetailsControl";
            Size = new Size(387, 273);
            TopPanel.ResumeLayout(false);
            TopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)distributionDetailsBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)valueTextEditor).EndInit();
            ResumeLayout(false);

        }

        private System.Windows.Forms.Panel TopPanel;
        private DevExpress.XtraEditors.LabelControl lblSelectedDistributionName;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraGrid.GridControl editFieldValuesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colMappingColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderName;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colPublication;
        private DevExpress.XtraGrid.Columns.GridColumn colGroup;
        /// <summary>
        /// Its DataSource is a type, so it gives the grid its column schema but holds no rows until
        /// a list is assigned.
        /// </summary>
        private System.Windows.Forms.BindingSource distributionDetailsBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
    }
}
