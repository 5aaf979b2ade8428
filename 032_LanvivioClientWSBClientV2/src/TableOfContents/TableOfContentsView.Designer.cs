using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Lanvivio.Client.WSBClientV2.TableOfContents
{
    partial class TableOfContentsView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableOfContentsView));
            this.treeList_TableOfContents = new DevExpress.XtraTreeList.TreeList();
            this.Title = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Action = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Size = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DateUpdated = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contextMenuStrip_TableOfContents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateUpdatedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declarationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectiveDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_Export = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.simpleButton_Print = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection_Actions = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList_TableOfContents)).BeginInit();
            this.contextMenuStrip_TableOfContents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList_TableOfContents
            // 
            this.treeList_TableOfContents.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.treeList_TableOfContents.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.treeList_TableOfContents.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeList_TableOfContents.AppearancePrint.FooterPanel.Options.UseTextOptions = true;
            this.treeList_TableOfContents.AppearancePrint.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.treeList_TableOfContents.AppearancePrint.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.treeList_TableOfContents.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.Title,
            this.Action,
            this.Size,
            this.DateUpdated});
            this.treeList_TableOfContents.ContextMenuStrip = this.contextMenuStrip_TableOfContents;
            this.treeList_TableOfContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList_TableOfContents.Location = new System.Drawing.Point(0, 39);
            this.treeList_TableOfContents.Name = "treeList_TableOfContents";
            this.treeList_TableOfContents.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList_TableOfContents.OptionsBehavior.Editable = false;
            this.treeList_TableOfContents.OptionsBehavior.ImmediateEditor = false;
            this.treeList_TableOfContents.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList_TableOfContents.OptionsBehavior.MoveOnEdit = false;
            this.treeList_TableOfContents.OptionsMenu.EnableColumnMenu = false;
            this.treeList_TableOfContents.OptionsMenu.EnableFooterMenu = false;
            this.treeList_TableOfContents.OptionsPrint.PrintAllNodes = true;
            this.treeList_TableOfContents.OptionsPrint.PrintHorzLines = false;
            this.treeList_TableOfContents.OptionsPrint.PrintTreeButtons = false;
            this.treeList_TableOfContents.OptionsPrint.UsePrintStyles = true;
            this.treeList_TableOfContents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList_TableOfContents.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList_TableOfContents.OptionsView.ShowButtons = false;
            this.treeList_TableOfContents.OptionsView.ShowFocusedFrame = false;
            this.treeList_TableOfContents.OptionsView.ShowHorzLines = false;
            this.treeList_TableOfContents.OptionsView.ShowIndicator = false;
            this.treeList_TableOfContents.OptionsView.ShowSummaryFooter = true;
            this.treeList_TableOfContents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.treeList_TableOfContents.SelectImageList = this.imageCollection1;
            this.treeList_TableOfContents.Size = new System.Drawing.Size(792, 692);
            this.treeList_TableOfContents.TabIndex = 0;
            this.treeList_TableOfContents.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.treeList_TableOfContents_DragObjectOver);
            this.treeList_TableOfContents.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList_TableOfContents_CustomDrawNodeCell);
            this.treeList_TableOfContents.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(this.treeList_TableOfContents_ColumnWidthChanged);
            this.treeList_TableOfContents.DoubleClick += new System.EventHandler(this.treeList_TableOfContents_DoubleClick);
            // 
            // Title
            // 
            this.Title.AllNodesSummary = true;
            this.Title.AppearanceCell.Options.UseTextOptions = true;
            this.Title.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Title.Caption = "Title";
            this.Title.FieldName = "Title";
            this.Title.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.Title.Name = "Title";
            this.Title.OptionsColumn.AllowEdit = false;
            this.Title.OptionsColumn.AllowFocus = false;
            this.Title.OptionsColumn.AllowMove = false;
            this.Title.OptionsColumn.AllowSort = false;
            this.Title.OptionsColumn.ReadOnly = true;
            this.Title.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Count;
            this.Title.Visible = true;
            this.Title.VisibleIndex = 0;
            this.Title.Width = 488;
            // 
            // Action
            // 
            this.Action.Caption = "Action";
            this.Action.FieldName = "Action";
            this.Action.Name = "Action";
            this.Action.OptionsColumn.AllowEdit = false;
            this.Action.OptionsColumn.AllowFocus = false;
            this.Action.OptionsColumn.AllowMove = false;
            this.Action.OptionsColumn.AllowSort = false;
            this.Action.OptionsColumn.ReadOnly = true;
            this.Action.Visible = true;
            this.Action.VisibleIndex = 1;
            this.Action.Width = 120;
            // 
            // Size
            // 
            this.Size.Caption = "Size";
            this.Size.FieldName = "SizeKB";
            this.Size.MinWidth = 50;
            this.Size.Name = "Size";
            this.Size.OptionsColumn.AllowEdit = false;
            this.Size.OptionsColumn.AllowFocus = false;
            this.Size.OptionsColumn.AllowMove = false;
            this.Size.OptionsColumn.AllowSort = false;
            this.Size.OptionsColumn.ReadOnly = true;
            this.Size.Visible = true;
            this.Size.VisibleIndex = 2;
            // 
            // DateUpdated
            // 
            this.DateUpdated.Caption = "Date Updated";
            this.DateUpdated.FieldName = "DateUpdated";
            this.DateUpdated.Format.FormatString = "G";
            this.DateUpdated.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.DateUpdated.Name = "DateUpdated";
            this.DateUpdated.OptionsColumn.AllowEdit = false;
            this.DateUpdated.OptionsColumn.AllowFocus = false;
            this.DateUpdated.OptionsColumn.AllowMove = false;
            this.DateUpdated.OptionsColumn.AllowSort = false;
            this.DateUpdated.OptionsColumn.ReadOnly = true;
            this.DateUpdated.Visible = true;
            this.DateUpdated.VisibleIndex = 3;
            // 
            // contextMenuStrip_TableOfContents
            // 
            this.contextMenuStrip_TableOfContents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indexToolStripMenuItem,
            this.titleToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.sizeToolStripMenuItem,
            this.dateUpdatedToolStripMenuItem,
            this.declarationToolStripMenuItem,
            this.effectiveDateToolStripMenuItem,
            this.typeToolStripMenuItem});
            this.contextMenuStrip_TableOfContents.Name = "contextMenuStrip_TableOfContents";
            this.contextMenuStrip_TableOfContents.Size = new System.Drawing.Size(148, 180);
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            this.indexToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.indexToolStripMenuItem.Text = "Index Numbers";
            // 
            // titleToolStripMenuItem
            // 
            this.titleToolStripMenuItem.Name = "titleToolStripMenuItem";
            this.titleToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.titleToolStripMenuItem.Text = "Title";
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            this.actionToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.actionToolStripMenuItem.Text = "Action";
            // 
            // sizeToolStripMenuItem
            // 
            this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
            this.sizeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.sizeToolStripMenuItem.Text = "Size";
            this.sizeToolStripMenuItem.Click += new System.EventHandler(this.sizeToolStripMenuItem_Click);
            // 
            // dateUpdatedToolStripMenuItem
            // 
            this.dateUpdatedToolStripMenuItem.Name = "dateUpdatedToolStripMenuItem";
            this.dateUpdatedToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.dateUpdatedToolStripMenuItem.Text = "Date Updated";
            this.dateUpdatedToolStripMenuItem.Click += new System.EventHandler(this.dateUpdatedToolStripMenuItem_Click);
            // 
            // declarationToolStripMenuItem
            // 
            this.declarationToolStripMenuItem.Name = "declarationToolStripMenuItem";
            this.declarationToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.declarationToolStripMenuItem.Text = "Declaration";
            this.declarationToolStripMenuItem.Click += new System.EventHandler(this.declarationToolStripMenuItem_Click);
            // 
            // effectiveDateToolStripMenuItem
            // 
            this.effectiveDateToolStripMenuItem.Name = "effectiveDateToolStripMenuItem";
            this.effectiveDateToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.effectiveDateToolStripMenuItem.Text = "Effective date";
            this.effectiveDateToolStripMenuItem.Click += new System.EventHandler(this.effectiveDateToolStripMenuItem_Click);
            // 
            // typeToolStripMenuItem
            // 
            this.typeToolStripMenuItem.Name = "typeToolStripMenuItem";
            this.typeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.typeToolStripMenuItem.Text = "Type";
            this.typeToolStripMenuItem.Click += new System.EventHandler(this.typeToolStripMenuItem_Click);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton_Export);
            this.panelControl1.Controls.Add(this.simpleButton_Print);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(792, 39);
            this.panelControl1.TabIndex = 2;
            // 
            // simpleButton_Export
            // 
            this.simpleButton_Export.ImageIndex = 0;
            this.simpleButton_Export.ImageList = this.imageCollection2;
            this.simpleButton_Export.Location = new System.Drawing.Point(121, 8);
            this.simpleButton_Export.Name = "simpleButton_Export";
            this.simpleButton_Export.Size = new System.Drawing.Size(99, 23);
            this.simpleButton_Export.TabIndex = 3;
            this.simpleButton_Export.Text = "Export...";
            this.simpleButton_Export.Click += new System.EventHandler(this.simpleButton_Export_Click);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // simpleButton_Print
            // 
            this.simpleButton_Print.ImageIndex = 1;
            this.simpleButton_Print.ImageList = this.imageCollection2;
            this.simpleButton_Print.Location = new System.Drawing.Point(11, 8);
            this.simpleButton_Print.Name = "simpleButton_Print";
            this.simpleButton_Print.Size = new System.Drawing.Size(95, 23);
            this.simpleButton_Print.TabIndex = 2;
            this.simpleButton_Print.Text = "Print";
            this.simpleButton_Print.Click += new System.EventHandler(this.simpleButton_Print_Click);
            // 
            // imageCollection_Actions
            // 
            this.imageCollection_Actions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Actions.ImageStream")));
            // 
            // TableOfContentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 731);
            this.Controls.Add(this.treeList_TableOfContents);
            this.Controls.Add(this.panelControl1);
            this.MinimizeBox = false;
            this.Name = "TableOfContentsView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Of Contents";
            this.Load += new System.EventHandler(this.TableOfContentsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList_TableOfContents)).EndInit();
            this.contextMenuStrip_TableOfContents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

		private TreeList treeList_TableOfContents;
		private TreeListColumn Title;
		private TreeListColumn Action;
		private TreeListColumn ContentSize;
		private TreeListColumn DateUpdated;
		private PanelControl panelControl1;
		private SimpleButton simpleButton_Print;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private SimpleButton simpleButton_Export;
		private ContextMenuStrip contextMenuStrip_TableOfContents;
		private ToolStripMenuItem indexToolStripMenuItem;
		private ToolStripMenuItem titleToolStripMenuItem;
		private ToolStripMenuItem actionToolStripMenuItem;
		private ToolStripMenuItem sizeToolStripMenuItem;
		private ToolStripMenuItem dateUpdatedToolStripMenuItem;
		private DevExpress.Utils.ImageCollection imageCollection2;
		private ToolStripMenuItem declarationToolStripMenuItem;
		private ToolStripMenuItem effectiveDateToolStripMenuItem;
		private ToolStripMenuItem typeToolStripMenuItem;
		private DevExpress.Utils.ImageCollection imageCollection_Actions;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		TreeListColumn Size;
    }
}
