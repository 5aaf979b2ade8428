namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class TableOfContentsView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList treeList_TableOfContents;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Title;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ContentSize;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Export;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.Utils.ImageCollection imageCollection_Actions;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Print;
        private DevExpress.XtraEditors.SimpleButton btnSelect;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableOfContentsView));
            this.treeList_TableOfContents = new DevExpress.XtraTreeList.TreeList();
            this.Title = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Export = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.simpleButton_Print = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection_Actions = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList_TableOfContents)).BeginInit();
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
            this.Title});
            this.treeList_TableOfContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList_TableOfContents.Location = new System.Drawing.Point(0, 39);
            this.treeList_TableOfContents.Name = "treeList_TableOfContents";
            this.treeList_TableOfContents.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList_TableOfContents.OptionsBehavior.Editable = false;
            this.treeList_TableOfContents.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList_TableOfContents.OptionsMenu.EnableColumnMenu = false;
            this.treeList_TableOfContents.OptionsMenu.EnableFooterMenu = false;
            this.treeList_TableOfContents.OptionsNavigation.MoveOnEdit = false;
            this.treeList_TableOfContents.OptionsPrint.PrintAllNodes = true;
            this.treeList_TableOfContents.OptionsPrint.PrintHorzLines = false;
            this.treeList_TableOfContents.OptionsPrint.PrintTreeButtons = false;
            this.treeList_TableOfContents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList_TableOfContents.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList_TableOfContents.OptionsView.ShowButtons = false;
            this.treeList_TableOfContents.OptionsView.ShowColumns = false;
            this.treeList_TableOfContents.OptionsView.ShowHorzLines = false;
            this.treeList_TableOfContents.OptionsView.ShowIndicator = false;
            this.treeList_TableOfContents.OptionsView.ShowSummaryFooter = true;
            this.treeList_TableOfContents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.treeList_TableOfContents.SelectImageList = this.imageCollection1;
            this.treeList_TableOfContents.Size = new System.Drawing.Size(799, 690);
            this.treeList_TableOfContents.TabIndex = 0;
            this.treeList_TableOfContents.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(this.treeList_TableOfContents_ColumnWidthChanged);
            this.treeList_TableOfContents.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_TableOfContents_FocusedNodeChanged);
            this.treeList_TableOfContents.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList_TableOfContents_CustomDrawNodeCell);
            this.treeList_TableOfContents.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.treeList_TableOfContents_DragObjectOver);
            this.treeList_TableOfContents.DoubleClick += new System.EventHandler(this.treeList_TableOfContents_DoubleClick);
            this.treeList_TableOfContents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_TableOfContents_MouseDown);
            // 
            // Title
            // 
            this.Title.AllNodesSummary = true;
            this.Title.AppearanceCell.Options.UseTextOptions = true;
            this.Title.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.Title.Caption = "Title";
            this.Title.FieldName = "Title";
            this.Title.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.Title.Name = "Title";
            this.Title.OptionsColumn.AllowEdit = false;
            this.Title.OptionsColumn.AllowFocus = false;
            this.Title.OptionsColumn.AllowMove = false;
            this.Title.OptionsColumn.AllowSort = false;
            this.Title.OptionsColumn.ReadOnly = true;
            this.Title.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.Title.Visible = true;
            this.Title.VisibleIndex = 0;
            this.Title.Width = 188;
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
            this.panelControl1.Controls.Add(this.btnSelect);
            this.panelControl1.Controls.Add(this.simpleButton_Export);
            this.panelControl1.Controls.Add(this.simpleButton_Print);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(799, 39);
            this.panelControl1.TabIndex = 2;
            // 
            // btnSelect
            // 
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(5, 8);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // simpleButton_Export
            // 
            this.simpleButton_Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Export.ImageOptions.ImageIndex = 0;
            this.simpleButton_Export.ImageOptions.ImageList = this.imageCollection2;
            this.simpleButton_Export.Location = new System.Drawing.Point(581, 8);
            this.simpleButton_Export.Name = "simpleButton_Export";
            this.simpleButton_Export.Size = new System.Drawing.Size(95, 23);
            this.simpleButton_Export.TabIndex = 3;
            this.simpleButton_Export.Text = "Export...";
            this.simpleButton_Export.Visible = false;
            this.simpleButton_Export.Click += new System.EventHandler(this.simpleButton_Export_Click);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // simpleButton_Print
            // 
            this.simpleButton_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Print.ImageOptions.ImageIndex = 1;
            this.simpleButton_Print.ImageOptions.ImageList = this.imageCollection2;
            this.simpleButton_Print.Location = new System.Drawing.Point(692, 8);
            this.simpleButton_Print.Name = "simpleButton_Print";
            this.simpleButton_Print.Size = new System.Drawing.Size(95, 23);
            this.simpleButton_Print.TabIndex = 2;
            this.simpleButton_Print.Text = "Print";
            this.simpleButton_Print.Visible = false;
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
            this.ClientSize = new System.Drawing.Size(799, 729);
            this.Controls.Add(this.treeList_TableOfContents);
            this.Controls.Add(this.panelControl1);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "TableOfContentsView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Of Contents";
            this.Load += new System.EventHandler(this.TableOfContentsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList_TableOfContents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
