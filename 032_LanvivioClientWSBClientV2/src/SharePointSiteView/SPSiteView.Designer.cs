namespace Lanvivio.Client.WSBClientV2.SharePointSiteView
{
    partial class SPSiteView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPSiteView));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.SiteFoldersTree = new DevExpress.XtraTreeList.TreeList();
            this.colFileName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.listItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.changeServerHyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.detailGrid = new DevExpress.XtraGrid.GridControl();
            this.detailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFileName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageCollection_Actions = new DevExpress.Utils.ImageCollection(this.components);
            this.SPSiteTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.SiteContentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ChangeServerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ChnageServerLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ErrorMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.ConnectButton = new DevExpress.XtraEditors.SimpleButton();
            this.SiteURLTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ChangeSvrLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForServerAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBottmEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForError = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForConnect = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiteFoldersTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.changeServerHyperLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SPSiteTabControl)).BeginInit();
            this.SPSiteTabControl.SuspendLayout();
            this.SiteContentTabPage.SuspendLayout();
            this.ChangeServerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChnageServerLayoutControl)).BeginInit();
            this.ChnageServerLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiteURLTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeSvrLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForServerAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBottmEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.SiteFoldersTree);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.changeServerHyperLinkEdit);
            this.splitContainerControl1.Panel2.Controls.Add(this.detailGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(569, 366);
            this.splitContainerControl1.SplitterPosition = 206;
            this.splitContainerControl1.TabIndex = 11;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // SiteFoldersTree
            // 
            this.SiteFoldersTree.AllowDrop = true;
            this.SiteFoldersTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.SiteFoldersTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.SiteFoldersTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.SiteFoldersTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.SiteFoldersTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SiteFoldersTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.SiteFoldersTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.SiteFoldersTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.SiteFoldersTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.SiteFoldersTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.SiteFoldersTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.SiteFoldersTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.SiteFoldersTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colFileName,
            this.colObject});
            this.SiteFoldersTree.DataSource = this.listItemBindingSource;
            this.SiteFoldersTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiteFoldersTree.Location = new System.Drawing.Point(0, 0);
            this.SiteFoldersTree.Name = "SiteFoldersTree";
            this.SiteFoldersTree.OptionsBehavior.DragNodes = true;
            this.SiteFoldersTree.OptionsBehavior.Editable = false;
            this.SiteFoldersTree.OptionsMenu.EnableColumnMenu = false;
            this.SiteFoldersTree.OptionsMenu.EnableFooterMenu = false;
            this.SiteFoldersTree.OptionsSelection.InvertSelection = true;
            this.SiteFoldersTree.OptionsView.ShowIndicator = false;
            this.SiteFoldersTree.Size = new System.Drawing.Size(202, 362);
            this.SiteFoldersTree.StateImageList = this.typeImageList;
            this.SiteFoldersTree.TabIndex = 10;
            this.SiteFoldersTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SiteFoldersTree_MouseDown);
            this.SiteFoldersTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.SiteFoldersTree_CustomDrawNodeCell);
            this.SiteFoldersTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.SiteFoldersTree_FocusedNodeChanged);
            this.SiteFoldersTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.SiteFoldersTree_GetStateImage);
            this.SiteFoldersTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SiteFoldersTree_MouseMove);
            // 
            // colFileName
            // 
            this.colFileName.Caption = "Title";
            this.colFileName.FieldName = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 0;
            this.colFileName.Width = 30;
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            // 
            // listItemBindingSource
            // 
            this.listItemBindingSource.DataSource = typeof(Lanvivio.Client.SharePointCommunicator.Common.ListItem);
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // changeServerHyperLinkEdit
            // 
            this.changeServerHyperLinkEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.changeServerHyperLinkEdit.EditValue = "Change SharePoint Server";
            this.changeServerHyperLinkEdit.Location = new System.Drawing.Point(200, 341);
            this.changeServerHyperLinkEdit.Name = "changeServerHyperLinkEdit";
            this.changeServerHyperLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.changeServerHyperLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.changeServerHyperLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.changeServerHyperLinkEdit.Size = new System.Drawing.Size(135, 18);
            this.changeServerHyperLinkEdit.TabIndex = 2;
            this.changeServerHyperLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.changeServerHyperLinkEdit_OpenLink);
            // 
            // detailGrid
            // 
            this.detailGrid.AllowDrop = true;
            this.detailGrid.DataSource = this.listItemBindingSource;
            this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailGrid.EmbeddedNavigator.Name = "";
            this.detailGrid.Location = new System.Drawing.Point(0, 0);
            this.detailGrid.MainView = this.detailGridView;
            this.detailGrid.Name = "detailGrid";
            this.detailGrid.Size = new System.Drawing.Size(353, 362);
            this.detailGrid.TabIndex = 1;
            this.detailGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.detailGridView});
            this.detailGrid.DoubleClick += new System.EventHandler(this.detailGrid_DoubleClick);
            // 
            // detailGridView
            // 
            this.detailGridView.ActiveFilterEnabled = false;
            this.detailGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.detailGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.detailGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.detailGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.detailGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.detailGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.detailGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.detailGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.detailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileName1,
            this.colCreated,
            this.colModified,
            this.colModifiedBy});
            this.detailGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.detailGridView.GridControl = this.detailGrid;
            this.detailGridView.Name = "detailGridView";
            this.detailGridView.OptionsCustomization.AllowGroup = false;
            this.detailGridView.OptionsCustomization.AllowRowSizing = true;
            this.detailGridView.OptionsDetail.SmartDetailExpand = false;
            this.detailGridView.OptionsFilter.AllowFilterEditor = false;
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.detailGridView.OptionsSelection.MultiSelect = true;
            this.detailGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.detailGridView.OptionsView.ShowGroupPanel = false;
            this.detailGridView.OptionsView.ShowIndicator = false;
            this.detailGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.detailGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.detailGridView_SelectionChanged);
            this.detailGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.detailGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.detailGridView_MouseMove);
            this.detailGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.detailGridView_MouseDown);
            // 
            // colFileName1
            // 
            this.colFileName1.Caption = "Title";
            this.colFileName1.FieldName = "FileName";
            this.colFileName1.Name = "colFileName1";
            this.colFileName1.Visible = true;
            this.colFileName1.VisibleIndex = 0;
            // 
            // colCreated
            // 
            this.colCreated.Caption = "Created";
            this.colCreated.FieldName = "Created";
            this.colCreated.Name = "colCreated";
            // 
            // colModified
            // 
            this.colModified.Caption = "Last modified";
            this.colModified.FieldName = "Modified";
            this.colModified.Name = "colModified";
            this.colModified.Visible = true;
            this.colModified.VisibleIndex = 1;
            // 
            // colModifiedBy
            // 
            this.colModifiedBy.Caption = "Modified by";
            this.colModifiedBy.FieldName = "ModifiedBy";
            this.colModifiedBy.Name = "colModifiedBy";
            this.colModifiedBy.Visible = true;
            this.colModifiedBy.VisibleIndex = 2;
            // 
            // imageCollection_Actions
            // 
            this.imageCollection_Actions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Actions.ImageStream")));
            // 
            // SPSiteTabControl
            // 
            this.SPSiteTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SPSiteTabControl.Location = new System.Drawing.Point(0, 0);
            this.SPSiteTabControl.Name = "SPSiteTabControl";
            this.SPSiteTabControl.SelectedTabPage = this.SiteContentTabPage;
            this.SPSiteTabControl.Size = new System.Drawing.Size(578, 397);
            this.SPSiteTabControl.TabIndex = 12;
            this.SPSiteTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SiteContentTabPage,
            this.ChangeServerTabPage});
            this.SPSiteTabControl.Text = "xtraTabControl1";
            // 
            // SiteContentTabPage
            // 
            this.SiteContentTabPage.Controls.Add(this.splitContainerControl1);
            this.SiteContentTabPage.Name = "SiteContentTabPage";
            this.SiteContentTabPage.Size = new System.Drawing.Size(569, 366);
            this.SiteContentTabPage.Text = "xtraTabPage1";
            // 
            // ChangeServerTabPage
            // 
            this.ChangeServerTabPage.Controls.Add(this.ChnageServerLayoutControl);
            this.ChangeServerTabPage.Name = "ChangeServerTabPage";
            this.ChangeServerTabPage.Size = new System.Drawing.Size(569, 366);
            this.ChangeServerTabPage.Text = "xtraTabPage2";
            // 
            // ChnageServerLayoutControl
            // 
            this.ChnageServerLayoutControl.Controls.Add(this.CancelButton);
            this.ChnageServerLayoutControl.Controls.Add(this.ErrorMessageLabel);
            this.ChnageServerLayoutControl.Controls.Add(this.ConnectButton);
            this.ChnageServerLayoutControl.Controls.Add(this.SiteURLTextEdit);
            this.ChnageServerLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChnageServerLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.ChnageServerLayoutControl.Name = "ChnageServerLayoutControl";
            this.ChnageServerLayoutControl.Root = this.ChangeSvrLayoutGroup;
            this.ChnageServerLayoutControl.Size = new System.Drawing.Size(569, 366);
            this.ChnageServerLayoutControl.TabIndex = 0;
            this.ChnageServerLayoutControl.Text = "layoutControl1";
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(488, 38);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 22);
            this.CancelButton.StyleController = this.ChnageServerLayoutControl;
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.Location = new System.Drawing.Point(117, 38);
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            this.ErrorMessageLabel.Size = new System.Drawing.Size(253, 22);
            this.ErrorMessageLabel.StyleController = this.ChnageServerLayoutControl;
            this.ErrorMessageLabel.TabIndex = 6;
            // 
            // ConnectButton
            // 
            this.ConnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ConnectButton.Location = new System.Drawing.Point(381, 38);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(96, 22);
            this.ConnectButton.StyleController = this.ChnageServerLayoutControl;
            this.ConnectButton.TabIndex = 5;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // SiteURLTextEdit
            // 
            this.SiteURLTextEdit.EnterMoveNextControl = true;
            this.SiteURLTextEdit.Location = new System.Drawing.Point(86, 7);
            this.SiteURLTextEdit.Name = "SiteURLTextEdit";
            this.SiteURLTextEdit.Size = new System.Drawing.Size(477, 20);
            this.SiteURLTextEdit.StyleController = this.ChnageServerLayoutControl;
            this.SiteURLTextEdit.TabIndex = 4;
            // 
            // ChangeSvrLayoutGroup
            // 
            this.ChangeSvrLayoutGroup.CustomizationFormText = "ChangeSvrLayoutGroup";
            this.ChangeSvrLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForServerAddress,
            this.ItemForBottmEmptySpace,
            this.ItemForError,
            this.emptySpaceItem1,
            this.ItemForCancel,
            this.emptySpaceItem2,
            this.ItemForConnect});
            this.ChangeSvrLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.ChangeSvrLayoutGroup.Name = "ChangeSvrLayoutGroup";
            this.ChangeSvrLayoutGroup.Size = new System.Drawing.Size(569, 366);
            this.ChangeSvrLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ChangeSvrLayoutGroup.Text = "ChangeSvrLayoutGroup";
            this.ChangeSvrLayoutGroup.TextVisible = false;
            // 
            // ItemForServerAddress
            // 
            this.ItemForServerAddress.Control = this.SiteURLTextEdit;
            this.ItemForServerAddress.CustomizationFormText = "Server Address";
            this.ItemForServerAddress.Location = new System.Drawing.Point(0, 0);
            this.ItemForServerAddress.Name = "ItemForServerAddress";
            this.ItemForServerAddress.Size = new System.Drawing.Size(567, 31);
            this.ItemForServerAddress.Text = "Server Address";
            this.ItemForServerAddress.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForServerAddress.TextSize = new System.Drawing.Size(74, 20);
            // 
            // ItemForBottmEmptySpace
            // 
            this.ItemForBottmEmptySpace.CustomizationFormText = "emptySpaceItem1";
            this.ItemForBottmEmptySpace.Location = new System.Drawing.Point(0, 94);
            this.ItemForBottmEmptySpace.Name = "ItemForBottmEmptySpace";
            this.ItemForBottmEmptySpace.Size = new System.Drawing.Size(567, 270);
            this.ItemForBottmEmptySpace.Text = "ItemForBottmEmptySpace";
            this.ItemForBottmEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForError
            // 
            this.ItemForError.Control = this.ErrorMessageLabel;
            this.ItemForError.CustomizationFormText = "layoutControlItem3";
            this.ItemForError.Location = new System.Drawing.Point(110, 31);
            this.ItemForError.Name = "ItemForError";
            this.ItemForError.Size = new System.Drawing.Size(264, 33);
            this.ItemForError.Text = "ItemForError";
            this.ItemForError.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForError.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForError.TextToControlDistance = 0;
            this.ItemForError.TextVisible = false;
            this.ItemForError.TrimClientAreaToControl = false;
            // 
            // ItemForConnect
            // 
            this.ItemForConnect.Control = this.ConnectButton;
            this.ItemForConnect.CustomizationFormText = "layoutControlItem2";
            this.ItemForConnect.Location = new System.Drawing.Point(374, 31);
            this.ItemForConnect.MaxSize = new System.Drawing.Size(107, 0);
            this.ItemForConnect.MinSize = new System.Drawing.Size(107, 33);
            this.ItemForConnect.Name = "ItemForConnect";
            this.ItemForConnect.Size = new System.Drawing.Size(107, 33);
            this.ItemForConnect.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForConnect.Text = "ItemForConnect";
            this.ItemForConnect.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForConnect.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForConnect.TextToControlDistance = 0;
            this.ItemForConnect.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 31);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(110, 33);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForCancel
            // 
            this.ItemForCancel.Control = this.CancelButton;
            this.ItemForCancel.CustomizationFormText = "ItemForCancel";
            this.ItemForCancel.Location = new System.Drawing.Point(481, 31);
            this.ItemForCancel.MaxSize = new System.Drawing.Size(86, 33);
            this.ItemForCancel.MinSize = new System.Drawing.Size(86, 33);
            this.ItemForCancel.Name = "ItemForCancel";
            this.ItemForCancel.Size = new System.Drawing.Size(86, 33);
            this.ItemForCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancel.Text = "ItemForCancel";
            this.ItemForCancel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancel.TextToControlDistance = 0;
            this.ItemForCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 64);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(567, 30);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SPSiteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SPSiteTabControl);
            this.Name = "SPSiteView";
            this.Size = new System.Drawing.Size(578, 397);
            this.Load += new System.EventHandler(this.SPSiteView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SiteFoldersTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.changeServerHyperLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Actions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SPSiteTabControl)).EndInit();
            this.SPSiteTabControl.ResumeLayout(false);
            this.SiteContentTabPage.ResumeLayout(false);
            this.ChangeServerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChnageServerLayoutControl)).EndInit();
            this.ChnageServerLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SiteURLTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeSvrLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForServerAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBottmEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Site folder tree list
        /// </summary>
        private DevExpress.XtraTreeList.TreeList SiteFoldersTree;

        /// <summary>
        /// Grid control for displaying detail contents
        /// </summary>
        private DevExpress.XtraGrid.GridControl detailGrid;

        /// <summary>
        /// Grid view for displaying detail contents
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView detailGridView;

        /// <summary>
        /// Folder column
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFileName;

        /// <summary>
        /// Binding source
        /// </summary>
        private System.Windows.Forms.BindingSource listItemBindingSource;

        /// <summary>
        /// Image collection
        /// </summary>
        private DevExpress.Utils.ImageCollection typeImageList;

        /// <summary>
        /// Object type column
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;

        /// <summary>
        /// Action image collection
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection_Actions;

        /// <summary>
        /// Grid view file name column
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colFileName1;

        /// <summary>
        /// Modified column
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colModified;

        /// <summary>
        /// Created column
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCreated;

        /// <summary>
        /// Modified by column
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedBy;

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl SPSiteTabControl;
        private DevExpress.XtraTab.XtraTabPage SiteContentTabPage;
        private DevExpress.XtraTab.XtraTabPage ChangeServerTabPage;
        private DevExpress.XtraLayout.LayoutControl ChnageServerLayoutControl;
        private DevExpress.XtraEditors.SimpleButton ConnectButton;
        private DevExpress.XtraEditors.TextEdit SiteURLTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup ChangeSvrLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForServerAddress;
        private DevExpress.XtraLayout.LayoutControlItem ItemForConnect;
        private DevExpress.XtraLayout.EmptySpaceItem ItemForBottmEmptySpace;
        private DevExpress.XtraEditors.HyperLinkEdit changeServerHyperLinkEdit;
        private DevExpress.XtraEditors.LabelControl ErrorMessageLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForError;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancel;
    }
}
