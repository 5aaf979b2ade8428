namespace Lanvivio.Client.WSBClientV2.WorkspaceTree {
    partial class BrowseWorkspaceView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseWorkspaceView));
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.treeBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.copyContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.newFolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.newPublicationContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.undeleteContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.newPlaceHolderContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.indexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.unIndexFolderNContentsContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.downloadContextItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.popupMenuNodes = new DevExpress.XtraBars.PopupMenu(this.components);
            this.workspaceTree = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.SelectButton = new DevExpress.XtraEditors.SimpleButton();
            this.BrowseWorkspaceLayout = new DevExpress.XtraLayout.LayoutControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForWorkspaceTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSelectItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowseWorkspaceLayout)).BeginInit();
            this.BrowseWorkspaceLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectItem)).BeginInit();
            this.SuspendLayout();
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // treeBarManager
            // 
            this.treeBarManager.DockControls.Add(this.barDockControl1);
            this.treeBarManager.DockControls.Add(this.barDockControl2);
            this.treeBarManager.DockControls.Add(this.barDockControl3);
            this.treeBarManager.DockControls.Add(this.barDockControlRight);
            this.treeBarManager.Form = this;
            this.treeBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.copyContextItem,
            this.pasteContextItem,
            this.newFolderContextItem,
            this.newPublicationContextItem,
            this.deleteContextItem,
            this.undeleteContextItem,
            this.renameContextItem,
            this.newPlaceHolderContextItem,
            this.indexFolderNContentsContextItem,
            this.unIndexFolderNContentsContextItem,
            this.downloadContextItem});
            this.treeBarManager.MaxItemId = 19;
            // 
            // copyContextItem
            // 
            this.copyContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Copy;
            this.copyContextItem.Id = 0;
            this.copyContextItem.Name = "copyContextItem";
            this.copyContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyContextItem_ItemClick);
            // 
            // pasteContextItem
            // 
            this.pasteContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Paste;
            this.pasteContextItem.Enabled = false;
            this.pasteContextItem.Id = 3;
            this.pasteContextItem.Name = "pasteContextItem";
            this.pasteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteContextItem_ItemClick);
            // 
            // newFolderContextItem
            // 
            this.newFolderContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreateFolder;
            this.newFolderContextItem.Id = 4;
            this.newFolderContextItem.Name = "newFolderContextItem";
            this.newFolderContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newFolderContextItem_ItemClick);
            // 
            // newPublicationContextItem
            // 
            this.newPublicationContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_CreatePublication;
            this.newPublicationContextItem.Id = 5;
            this.newPublicationContextItem.Name = "newPublicationContextItem";
            this.newPublicationContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newPublicationContextItem_ItemClick);
            // 
            // deleteContextItem
            // 
            this.deleteContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Delete;
            this.deleteContextItem.Id = 6;
            this.deleteContextItem.Name = "deleteContextItem";
            this.deleteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteContextItem_ItemClick);
            // 
            // undeleteContextItem
            // 
            this.undeleteContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Undelete;
            this.undeleteContextItem.Id = 7;
            this.undeleteContextItem.Name = "undeleteContextItem";
            this.undeleteContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undeleteContextItem_ItemClick);
            // 
            // renameContextItem
            // 
            this.renameContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WDV_Rename;
            this.renameContextItem.Id = 8;
            this.renameContextItem.Name = "renameContextItem";
            this.renameContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameContextItem_ItemClick);
            // 
            // newPlaceHolderContextItem
            // 
            this.newPlaceHolderContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_NewPlaceHolder;
            this.newPlaceHolderContextItem.Enabled = false;
            this.newPlaceHolderContextItem.Id = 11;
            this.newPlaceHolderContextItem.Name = "newPlaceHolderContextItem";
            this.newPlaceHolderContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newPlaceHolderContextItem_ItemClick);
            // 
            // indexFolderNContentsContextItem
            // 
            this.indexFolderNContentsContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_MakeIndex;
            this.indexFolderNContentsContextItem.Enabled = false;
            this.indexFolderNContentsContextItem.Id = 12;
            this.indexFolderNContentsContextItem.Name = "indexFolderNContentsContextItem";
            this.indexFolderNContentsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.indexFolderNContentsContextItem_ItemClick);
            // 
            // unIndexFolderNContentsContextItem
            // 
            this.unIndexFolderNContentsContextItem.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.WTLV_UnIndex;
            this.unIndexFolderNContentsContextItem.Enabled = false;
            this.unIndexFolderNContentsContextItem.Id = 13;
            this.unIndexFolderNContentsContextItem.Name = "unIndexFolderNContentsContextItem";
            this.unIndexFolderNContentsContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unIndexFolderNContentsContextItem_ItemClick);
            // 
            // downloadContextItem
            // 
            this.downloadContextItem.Caption = "Download";
            this.downloadContextItem.Id = 18;
            this.downloadContextItem.Name = "downloadContextItem";
            this.downloadContextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.downloadContextItem_ItemClick);
            // 
            // popupMenuNodes
            // 
            this.popupMenuNodes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newFolderContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newPublicationContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newPlaceHolderContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.indexFolderNContentsContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.unIndexFolderNContentsContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteContextItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.undeleteContextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadContextItem)});
            this.popupMenuNodes.Manager = this.treeBarManager;
            this.popupMenuNodes.Name = "popupMenuNodes";
            // 
            // workspaceTree
            // 
            this.workspaceTree.AllowDrop = true;
            this.workspaceTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.workspaceTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.workspaceTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.workspaceTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.workspaceTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.workspaceTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.workspaceTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.workspaceTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.workspaceTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.workspaceTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.workspaceTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.workspaceTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.workspaceTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.titleColumn});
            this.workspaceTree.Location = new System.Drawing.Point(7, 7);
            this.workspaceTree.Name = "workspaceTree";
            this.workspaceTree.OptionsBehavior.DragNodes = true;
            this.workspaceTree.OptionsBehavior.Editable = false;
            this.workspaceTree.OptionsMenu.EnableColumnMenu = false;
            this.workspaceTree.OptionsMenu.EnableFooterMenu = false;
            this.workspaceTree.OptionsSelection.InvertSelection = true;
            this.workspaceTree.OptionsView.ShowIndicator = false;
            this.workspaceTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor});
            this.workspaceTree.Size = new System.Drawing.Size(479, 346);
            this.workspaceTree.StateImageList = this.typeImageList;
            this.workspaceTree.TabIndex = 4;
            this.workspaceTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.workspaceTree_GetStateImage);
            this.workspaceTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.workspaceTree_BeforeExpand);
            this.workspaceTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.workspaceTree_BeforeDragNode);
            this.workspaceTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.workspaceTree_FocusedNodeChanged);
            this.workspaceTree.ShownEditor += new System.EventHandler(this.workspaceTree_ShownEditor);
            this.workspaceTree.HiddenEditor += new System.EventHandler(this.workspaceTree_HiddenEditor);
            this.workspaceTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.workspaceTree_CustomDrawNodeCell);
            this.workspaceTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.workspaceTree_CellValueChanged);
            this.workspaceTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.workspaceTree_ShowingEditor);
            this.workspaceTree.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.workspaceTree_EditorKeyDown);
            this.workspaceTree.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.workspaceTree_EditorKeyPress);
            this.workspaceTree.Click += new System.EventHandler(this.workspaceTree_Click);
            this.workspaceTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.workspaceTree_DragDrop);
            this.workspaceTree.DragOver += new System.Windows.Forms.DragEventHandler(this.workspaceTree_DragOver);
            this.workspaceTree.DoubleClick += new System.EventHandler(this.workspaceTree_DoubleClick);
            this.workspaceTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.workspaceTree_MouseDown);
            this.workspaceTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.workspaceTree_MouseMove);
            this.workspaceTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.workspaceTree_MouseUp);
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowSort = false;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // titleEditor
            // 
            this.titleEditor.AppearanceFocused.Options.UseBackColor = true;
            this.titleEditor.AppearanceFocused.Options.UseForeColor = true;
            this.titleEditor.AutoHeight = false;
            this.titleEditor.HideSelection = false;
            this.titleEditor.Name = "titleEditor";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Un Index Folder and Contents";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // SelectButton
            // 
            this.SelectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SelectButton.Location = new System.Drawing.Point(318, 364);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(86, 22);
            this.SelectButton.StyleController = this.BrowseWorkspaceLayout;
            this.SelectButton.TabIndex = 5;
            this.SelectButton.Text = "Select";
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // BrowseWorkspaceLayout
            // 
            this.BrowseWorkspaceLayout.Controls.Add(this.workspaceTree);
            this.BrowseWorkspaceLayout.Controls.Add(this.SelectButton);
            this.BrowseWorkspaceLayout.Controls.Add(this.CancelButton);
            this.BrowseWorkspaceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BrowseWorkspaceLayout.Location = new System.Drawing.Point(0, 0);
            this.BrowseWorkspaceLayout.Name = "BrowseWorkspaceLayout";
            this.BrowseWorkspaceLayout.Root = this.layoutControlGroup1;
            this.BrowseWorkspaceLayout.Size = new System.Drawing.Size(492, 392);
            this.BrowseWorkspaceLayout.TabIndex = 6;
            this.BrowseWorkspaceLayout.Text = "layoutControl1";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(415, 364);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(71, 22);
            this.CancelButton.StyleController = this.BrowseWorkspaceLayout;
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.ItemForWorkspaceTree,
            this.layoutControlItem2,
            this.ItemForSelectItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(492, 392);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 357);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(311, 33);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForWorkspaceTree
            // 
            this.ItemForWorkspaceTree.Control = this.workspaceTree;
            this.ItemForWorkspaceTree.CustomizationFormText = "layoutControlItem1";
            this.ItemForWorkspaceTree.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceTree.Name = "ItemForWorkspaceTree";
            this.ItemForWorkspaceTree.Size = new System.Drawing.Size(490, 357);
            this.ItemForWorkspaceTree.Text = "ItemForWorkspaceTree";
            this.ItemForWorkspaceTree.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceTree.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForWorkspaceTree.TextToControlDistance = 0;
            this.ItemForWorkspaceTree.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.CancelButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(408, 357);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(82, 33);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(82, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(82, 33);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // ItemForSelectItem
            // 
            this.ItemForSelectItem.Control = this.SelectButton;
            this.ItemForSelectItem.CustomizationFormText = "layoutControlItem2";
            this.ItemForSelectItem.Location = new System.Drawing.Point(311, 357);
            this.ItemForSelectItem.MaxSize = new System.Drawing.Size(97, 33);
            this.ItemForSelectItem.MinSize = new System.Drawing.Size(97, 33);
            this.ItemForSelectItem.Name = "ItemForSelectItem";
            this.ItemForSelectItem.Size = new System.Drawing.Size(97, 33);
            this.ItemForSelectItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSelectItem.Text = "ItemForSelectItem";
            this.ItemForSelectItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectItem.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectItem.TextToControlDistance = 0;
            this.ItemForSelectItem.TextVisible = false;
            // 
            // BrowseWorkspaceView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 392);
            this.Controls.Add(this.BrowseWorkspaceLayout);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "BrowseWorkspaceView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowseWorkspaceLayout)).EndInit();
            this.BrowseWorkspaceLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private fields
        private DevExpress.Utils.ImageCollection typeImageList;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.XtraBars.BarManager treeBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenuNodes;
        private DevExpress.XtraTreeList.TreeList workspaceTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraBars.BarButtonItem copyContextItem;
        private DevExpress.XtraBars.BarButtonItem pasteContextItem;
        private DevExpress.XtraBars.BarButtonItem newFolderContextItem;
        private DevExpress.XtraBars.BarButtonItem newPublicationContextItem;
        private DevExpress.XtraBars.BarButtonItem deleteContextItem;
        private DevExpress.XtraBars.BarButtonItem undeleteContextItem;
        private DevExpress.XtraBars.BarButtonItem renameContextItem;
        private DevExpress.XtraBars.BarButtonItem newPlaceHolderContextItem;
        private DevExpress.XtraBars.BarButtonItem indexFolderNContentsContextItem;
        private DevExpress.XtraBars.BarButtonItem unIndexFolderNContentsContextItem;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem downloadContextItem;
        private DevExpress.XtraEditors.SimpleButton SelectButton; 
        #endregion
        private DevExpress.XtraLayout.LayoutControl BrowseWorkspaceLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceTree;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSelectItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2; 
    }
}
