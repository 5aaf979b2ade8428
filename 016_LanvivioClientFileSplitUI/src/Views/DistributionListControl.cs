/*
 * Shows a list of distributions in a grid that fills the control, bound through a BindingSource to
 * DistributionListUIObject. A BarManager attached to that grid owns the bar buttons, and a popup
 * menu links a subset of them. InitializeComponent creates every part and wires the columns, items
 * and menu links inside BeginInit/EndInit pairs. Dispose releases the container that owns the
 * BindingSource, the BarManager and the popup menu.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public class DistributionListControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        public DistributionListControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column VisibleIndex values differ from their order in Columns. Left to right, the grid
        /// shows Status, Size, Workspaces, IsErrors, ProcessingFrom, ChangeFrom, CreationFrom, and
        /// last DistributionName at index 7.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DistributionListGrid = new DevExpress.XtraGrid.GridControl();
            distributionListBindingSource = new BindingSource(components);
            editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colDistributionName = new DevExpress.XtraGrid.Columns.GridColumn();
            colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            colWorkspaces = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreationFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            colChangeFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            colProcessingFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsErrors = new DevExpress.XtraGrid.Columns.GridColumn();
            colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ValueSetBarManager = new DevExpress.XtraBars.BarManager(components);
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            copyContextItem = new DevExpress.XtraBars.BarButtonItem();
            pasteContextItem = new DevExpress.XtraBars.BarButtonItem();
            newFolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            newPublicationContextItem = new DevExpress.XtraBars.BarButtonItem();
            deleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            undeleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            renameContextItem = new DevExpress.XtraBars.BarButtonItem();
            newPlaceHolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            indexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            unIndexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            distributionListPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)DistributionListGrid).BeginInit();
            DistributionListGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)distributionListBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)valueTextEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ValueSetBarManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)distributionListPopupMenu).BeginInit();
            SuspendLayout();
            // 
            // DistributionListGrid
            // 
            DistributionListGrid.DataSource = distributionListBindingSource;
            DistributionListGrid.Dock = DockStyle.Fill;
            DistributionListGrid.Location = new Point(0, 0);
            DistributionListGrid.MainView = editFieldValuesGridView;
            DistributionListGrid.Name = "DistributionListGrid";
            DistributionListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
            DistributionListGrid.Size = new Size(419, 337);
            DistributionListGrid.TabIndex = 2;
            DistributionListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            editFieldValuesGridView});
            // 
            // distributionListBindingSource
            // 
            distributionListBindingSource.DataSource = typeof(Common.DataClasses.DistributionListUIObject);
            // 
            // editFieldValuesGridView
            // 
            editFieldValuesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDistributionName,
            this.colStatus,
            this.colWorkspaces,
            this.colCreationFrom,
            this.colChangeFrom,
            this.colProcessingFrom,
            this.colIsErrors,
            this.colSize});
            editFieldValuesGridView.GridControl = this.DistributionListGrid;
            editFieldValuesGridView.Name = "editFieldValuesGridView";
            // 
            // colDistributionName
            // 
            colDistributionName.Caption = "DistributionName";
            colDistributionName.FieldName = "DistributionName";
            colDistributionName.Name = "colDistributionName";
            colDistributionName.Visible = true;
            colDistributionName.VisibleIndex = 7;
            // 
            // colStatus
            // 
            colStatus.Caption = "Status";
            colStatus.FieldName = "Status";
            colStatus.Name = "colStatus";
            colStatus.Visible = true;
            colStatus.VisibleIndex = 0;
            // 
            // colWorkspaces
            // 
            colWorkspaces.Caption = "Workspaces";
            colWorkspaces.FieldName = "Workspaces";
            colWorkspaces.Name = "colWorkspaces";
            colWorkspaces.Visible = true;
            colWorkspaces.VisibleIndex = 2;
            // 
            // colCreationFrom
            // 
            colCreationFrom.Caption = "CreationFrom";
            colCreationFrom.FieldName = "CreationFrom";
            colCreationFrom.Name = "colCreationFrom";
            colCreationFrom.Visible = true;
            colCreationFrom.VisibleIndex = 6;
            // 
            // colChangeFrom
            // 
            colChangeFrom.Caption = "ChangeFrom";
            colChangeFrom.FieldName = "ChangeFrom";
            colChangeFrom.Name = "colChangeFrom";
            colChangeFrom.Visible = true;
            colChangeFrom.VisibleIndex = 5;
            // 
            // colProcessingFrom
            // 
            colProcessingFrom.Caption = "ProcessingFrom";
            colProcessingFrom.FieldName = "ProcessingFrom";
            colProcessingFrom.Name = "colProcessingFrom";
            colProcessingFrom.Visible = true;
            colProcessingFrom.VisibleIndex = 4;
            // 
            // colIsErrors
            // 
            colIsErrors.Caption = "IsErrors";
            colIsErrors.FieldName = "IsErrors";
            colIsErrors.Name = "colIsErrors";
            colIsErrors.Visible = true;
            colIsErrors.VisibleIndex = 3;
            // 
            // colSize
            // 
            colSize.Caption = "Size";
            colSize.FieldName = "Size";
            colSize.Name = "colSize";
            colSize.Visible = true;
            colSize.VisibleIndex = 1;
            // 
            // valueTextEditor
            // 
            valueTextEditor.AutoHeight = false;
            valueTextEditor.Name = "valueTextEditor";
            // 
            // ValueSetBarManager
            // 
            ValueSetBarManager.DockControls.Add(barDockControl1);
            ValueSetBarManager.DockControls.Add(barDockControl2);
            ValueSetBarManager.DockControls.Add(barDockControl3);
            ValueSetBarManager.DockControls.Add(barDockControlRight);
            ValueSetBarManager.Form = DistributionListGrid;
            ValueSetBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            copyContextItem,
            pasteContextItem,
            newFolderContextItem,
            newPublicationContextItem,
            deleteContextItem,
            undeleteContextItem,
            renameContextItem,
            newPlaceHolderContextItem,
            indexFolderNContentsContextItem,
            unIndexFolderNContentsContextItem,
            barButtonItem1,
            barButtonItem2,
            barButtonItem3,
            barButtonItem4,
            barButtonItem5,
            barButtonItem6,
            barButtonItem7,
            barButtonItem8,
            barButtonItem9,
            barButtonItem10,
            barButtonItem11});
            ValueSetBarManager.MaxItemId = 29;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = DockStyle.Top;
            barDockControl1.Location = new Point(0, 0);
            barDockControl1.Manager = ValueSetBarManager;
            barDockControl1.Size = new Size(419, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = DockStyle.Bottom;
            barDockControl2.Location = new Point(0, 337);
            barDockControl2.Manager = ValueSetBarManager;
            barDockControl2.Size = new Size(419, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = DockStyle.Left;
            barDockControl3.Location = new Point(0, 0);
            barDockControl3.Manager = ValueSetBarManager;
            barDockControl3.Size = new Size(0, 337);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(419, 0);
            barDockControlRight.Manager = ValueSetBarManager;
            barDockControlRight.Size = new Size(0, 337);
            // 
            // copyContextItem
            // 
            copyContextItem.Id = 0;
            copyContextItem.Name = "copyContextItem";
            // 
            // pasteContextItem
            // 
            pasteContextItem.Enabled = false;
            pasteContextItem.Id = 3;
            pasteContextItem.Name = "pasteContextItem";
            // 
            // newFolderContextItem
            // 
            newFolderContextItem.Id = 4;
            newFolderContextItem.Name = "newFolderContextItem";
            // 
            // newPublicationContextItem
            // 
            newPublicationContextItem.Id = 5;
            newPublicationContextItem.Name = "newPublicationContextItem";
            // 
            // deleteContextItem
            // 
            deleteContextItem.Id = 6;
            deleteContextItem.Name = "deleteContextItem";
            // 
            // undeleteContextItem
            // 
            undeleteContextItem.Id = 7;
            undeleteContextItem.Name = "undeleteContextItem";
            // 
            // renameContextItem
            // 
            renameContextItem.Id = 8;
            renameContextItem.Name = "renameContextItem";
            // 
            // newPlaceHolderContextItem
            // 
            newPlaceHolderContextItem.Enabled = false;
            newPlaceHolderContextItem.Id = 11;
            newPlaceHolderContextItem.Name = "newPlaceHolderContextItem";
            // 
            // indexFolderNContentsContextItem
            // 
            indexFolderNContentsContextItem.Enabled = false;
            indexFolderNContentsContextItem.Id = 12;
            indexFolderNContentsContextItem.Name = "indexFolderNContentsContextItem";
            // 
            // unIndexFolderNContentsContextItem
            // 
            unIndexFolderNContentsContextItem.Enabled = false;
            unIndexFolderNContentsContextItem.Id = 13;
            unIndexFolderNContentsContextItem.Name = "unIndexFolderNContentsContextItem";
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "New";
            barButtonItem1.Id = 18;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = "Rename";
            barButtonItem2.Id = 19;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            barButtonItem3.Caption = "Delete";
            barButtonItem3.Id = 20;
            barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            barButtonItem4.Caption = "barButtonItem4";
            barButtonItem4.Id = 21;
            barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            barButtonItem5.Caption = "Create New Distribution";
            barButtonItem5.Id = 22;
            barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            barButtonItem6.Caption = "Edit";
            barButtonItem6.Id = 23;
            barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            barButtonItem7.Caption = "Delete Distribution";
            barButtonItem7.Id = 24;
            barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            barButtonItem8.Caption = "Roolback Distribution";
            barButtonItem8.Id = 25;
            barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            barButtonItem9.Caption = "Rename";
            barButtonItem9.Id = 26;
            barButtonItem9.Name = "barButtonItem9";
            // 
            // barButtonItem10
            // 
            barButtonItem10.Caption = "Activate Alerts";
            barButtonItem10.Id = 27;
            barButtonItem10.Name = "barButtonItem10";
            // 
            // barButtonItem11
            // 
            barButtonItem11.Caption = "View Options";
            barButtonItem11.Id = 28;
            barButtonItem11.Name = "barButtonItem11";
            // 
            // distributionListPopupMenu
            // 
            distributionListPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(barButtonItem5),
            new LinkPersistInfo(barButtonItem6),
            new LinkPersistInfo(barButtonItem7),
            new LinkPersistInfo(barButtonItem8),
            new LinkPersistInfo(barButtonItem9),
            new LinkPersistInfo(barButtonItem10),
            new LinkPersistInfo(barButtonItem11),
            new LinkPersistInfo(barButtonItem1),
            new LinkPersistInfo(barButtonItem2),
            new LinkPersistInfo(barButtonItem3)});
            distributionListPopupMenu.Manager = ValueSetBarManager;
            distributionListPopupMenu.Name = "distributionListPopupMenu";
            // 
            // DistributionListControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.DistributionListGrid);
            Name = "DistributionListControl";
            Size = new Size(419, 337);
            ((System.ComponentModel.ISupportInitialize)DistributionListGrid).EndInit();
            DistributionListGrid.ResumeLayout(false);
            DistributionListGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)distributionListBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)editFieldValuesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)valueTextEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)ValueSetBarManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)distributionListPopupMenu).EndInit();
            ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl DistributionListGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colDistributionName;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colChangeFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessingFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colIsErrors;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraBars.BarButtonItem copyContextItem;
        /// <summary>
        /// Paste starts disabled, as do the placeholder, index and unindex items; none of the named
        /// context items sets a caption.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem pasteContextItem;
        private DevExpress.XtraBars.BarButtonItem newFolderContextItem;
        private DevExpress.XtraBars.BarButtonItem newPublicationContextItem;
        private DevExpress.XtraBars.BarButtonItem deleteContextItem;
        private DevExpress.XtraBars.BarButtonItem undeleteContextItem;
        private DevExpress.XtraBars.BarButtonItem renameContextItem;
        private DevExpress.XtraBars.BarButtonItem newPlaceHolderContextItem;
        private DevExpress.XtraBars.BarButtonItem indexFolderNContentsContextItem;
        private DevExpress.XtraBars.BarButtonItem unIndexFolderNContentsContextItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        /// <summary>
        /// Links ten items: barButtonItem5 through 11 first, then 1 through 3. barButtonItem4 and
        /// the named context items are not in it.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu distributionListPopupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
        /// <summary>
        /// Created with the components container, so Dispose releases it. Its DataSource is typed
        /// by DistributionListUIObject and holds no rows until a list is assigned.
        /// </summary>
        private System.Windows.Forms.BindingSource distributionListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkspaces;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Item Ids run from 0 to 28 with gaps; MaxItemId of 29 lets the next created item take an
        /// unused Id. No Bar is defined, so all four dock controls keep zero thickness.
        /// </summary>
        private BarManager ValueSetBarManager;
    }
}
