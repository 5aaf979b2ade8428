namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    partial class GroupPermissionsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupPermissionsView));
            this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.GroupsGrid = new DevExpress.XtraGrid.GridControl();
            this.groupUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GroupsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.colTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHasChildren = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDisplayStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colControl = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ControlPermissionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAllowCreate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CreateCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colProtect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ProtectPermissionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPreventPrint = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PreventPrintCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSee = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.SeePermissionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.uIPermissionContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.InformationLabel = new DevExpress.XtraEditors.LabelControl();
            this.ActionButtonsGroup = new DevExpress.XtraEditors.GroupControl();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectPermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventPrintCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeePermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIPermissionContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionButtonsGroup)).BeginInit();
            this.ActionButtonsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBar.EditValue = "";
            this.marqueeProgressBar.Location = new System.Drawing.Point(120, 143);
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
            this.marqueeProgressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.marqueeProgressBar.Properties.ShowTitle = true;
            this.marqueeProgressBar.Size = new System.Drawing.Size(440, 28);
            this.marqueeProgressBar.TabIndex = 3;
            this.marqueeProgressBar.Visible = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.GroupsGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.marqueeProgressBar);
            this.splitContainerControl1.Panel2.Controls.Add(this.ContentsTree);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(878, 384);
            this.splitContainerControl1.SplitterPosition = 196;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // GroupsGrid
            // 
            this.GroupsGrid.DataSource = this.groupUIObjectBindingSource;
            this.GroupsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupsGrid.Location = new System.Drawing.Point(0, 0);
            this.GroupsGrid.MainView = this.GroupsGridView;
            this.GroupsGrid.Name = "GroupsGrid";
            this.GroupsGrid.Size = new System.Drawing.Size(196, 384);
            this.GroupsGrid.TabIndex = 2;
            this.GroupsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GroupsGridView});
            // 
            // groupUIObjectBindingSource
            // 
            this.groupUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.WSBClientV2.Common.GroupUIObject);
            // 
            // GroupsGridView
            // 
            this.GroupsGridView.ActiveFilterEnabled = false;
            this.GroupsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.GroupsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.GroupsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GroupsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GroupsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.GroupsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.GroupsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GroupsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GroupsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupName});
            this.GroupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.GroupsGridView.GridControl = this.GroupsGrid;
            this.GroupsGridView.Name = "GroupsGridView";
            this.GroupsGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.GroupsGridView.OptionsBehavior.Editable = false;
            this.GroupsGridView.OptionsCustomization.AllowGroup = false;
            this.GroupsGridView.OptionsCustomization.AllowRowSizing = true;
            this.GroupsGridView.OptionsDetail.SmartDetailExpand = false;
            this.GroupsGridView.OptionsFilter.AllowFilterEditor = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.GroupsGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.GroupsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.GroupsGridView.OptionsView.ShowGroupPanel = false;
            this.GroupsGridView.OptionsView.ShowIndicator = false;
            this.GroupsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.GroupsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.GroupsGridView_DragObjectOver);
            this.GroupsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GroupsGridView_SelectionChanged);
            this.GroupsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GroupsGridView_FocusedRowChanged);
            this.GroupsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupsGridView_MouseDown);
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = "GroupName";
            this.colGroupName.FieldName = "GroupName";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 0;
            // 
            // ContentsTree
            // 
            this.ContentsTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.ContentsTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ContentsTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ContentsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ContentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colTitle,
            this.colItemType,
            this.colHasChildren,
            this.colDisplayStatus,
            this.colControl,
            this.colAllowCreate,
            this.colProtect,
            this.colPreventPrint,
            this.colSee,
            this.colObject});
            this.ContentsTree.DataSource = this.uIPermissionContentItemBindingSource;
            this.ContentsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsTree.Location = new System.Drawing.Point(0, 0);
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.ContentsTree.OptionsView.ShowIndicator = false;
            this.ContentsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SeePermissionCheckEdit,
            this.PreventPrintCheckEdit,
            this.ProtectPermissionCheckEdit,
            this.ControlPermissionCheckEdit,
            this.CreateCheckEdit});
            this.ContentsTree.Size = new System.Drawing.Size(672, 384);
            this.ContentsTree.StateImageList = this.typeImageList;
            this.ContentsTree.TabIndex = 0;
            this.ContentsTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.ContentsTree_GetStateImage);
            this.ContentsTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.ContentsTree_BeforeDragNode);
            this.ContentsTree.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.ContentsTree_CustomDrawNodeIndicator);
            this.ContentsTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.ContentsTree_CustomDrawNodeCell);
            this.ContentsTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ContentsTree_ShowingEditor);
            this.ContentsTree.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.ContentsTree_DragObjectOver);
            // 
            // colTitle
            // 
            this.colTitle.AppearanceHeader.Options.UseTextOptions = true;
            this.colTitle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTitle.Caption = "Title";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.AllowEdit = false;
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 0;
            this.colTitle.Width = 428;
            // 
            // colItemType
            // 
            this.colItemType.Caption = "ItemType";
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.Width = 36;
            // 
            // colHasChildren
            // 
            this.colHasChildren.Caption = "HasChildren";
            this.colHasChildren.FieldName = "HasChildren";
            this.colHasChildren.Name = "colHasChildren";
            this.colHasChildren.OptionsColumn.AllowEdit = false;
            this.colHasChildren.Width = 36;
            // 
            // colDisplayStatus
            // 
            this.colDisplayStatus.Caption = "DisplayStatus";
            this.colDisplayStatus.FieldName = "DisplayStatus";
            this.colDisplayStatus.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDisplayStatus.Name = "colDisplayStatus";
            this.colDisplayStatus.OptionsColumn.AllowEdit = false;
            this.colDisplayStatus.Width = 37;
            // 
            // colControl
            // 
            this.colControl.AppearanceHeader.Options.UseTextOptions = true;
            this.colControl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colControl.Caption = "Control";
            this.colControl.ColumnEdit = this.ControlPermissionCheckEdit;
            this.colControl.FieldName = "Control";
            this.colControl.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colControl.Name = "colControl";
            this.colControl.Visible = true;
            this.colControl.VisibleIndex = 2;
            this.colControl.Width = 57;
            // 
            // ControlPermissionCheckEdit
            // 
            this.ControlPermissionCheckEdit.AutoHeight = false;
            this.ControlPermissionCheckEdit.Name = "ControlPermissionCheckEdit";
            this.ControlPermissionCheckEdit.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_CheckedChanged);
            this.ControlPermissionCheckEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckEdit_MouseDown);
            // 
            // colAllowCreate
            // 
            this.colAllowCreate.Caption = "AllowCreate";
            this.colAllowCreate.ColumnEdit = this.CreateCheckEdit;
            this.colAllowCreate.FieldName = "AllowCreate";
            this.colAllowCreate.Name = "colAllowCreate";
            this.colAllowCreate.Visible = true;
            this.colAllowCreate.VisibleIndex = 5;
            // 
            // CreateCheckEdit
            // 
            this.CreateCheckEdit.AutoHeight = false;
            this.CreateCheckEdit.Name = "CreateCheckEdit";
            this.CreateCheckEdit.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_CheckedChanged);
            this.CreateCheckEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckEdit_MouseDown);
            // 
            // colProtect
            // 
            this.colProtect.AppearanceHeader.Options.UseTextOptions = true;
            this.colProtect.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colProtect.Caption = "Protect";
            this.colProtect.ColumnEdit = this.ProtectPermissionCheckEdit;
            this.colProtect.FieldName = "Protect";
            this.colProtect.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProtect.Name = "colProtect";
            this.colProtect.Visible = true;
            this.colProtect.VisibleIndex = 3;
            this.colProtect.Width = 53;
            // 
            // ProtectPermissionCheckEdit
            // 
            this.ProtectPermissionCheckEdit.AutoHeight = false;
            this.ProtectPermissionCheckEdit.Name = "ProtectPermissionCheckEdit";
            this.ProtectPermissionCheckEdit.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_CheckedChanged);
            this.ProtectPermissionCheckEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckEdit_MouseDown);
            // 
            // colPreventPrint
            // 
            this.colPreventPrint.AppearanceHeader.Options.UseTextOptions = true;
            this.colPreventPrint.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPreventPrint.Caption = "PreventPrint";
            this.colPreventPrint.ColumnEdit = this.PreventPrintCheckEdit;
            this.colPreventPrint.FieldName = "PreventPrint";
            this.colPreventPrint.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPreventPrint.Name = "colPreventPrint";
            this.colPreventPrint.Visible = true;
            this.colPreventPrint.VisibleIndex = 4;
            // 
            // PreventPrintCheckEdit
            // 
            this.PreventPrintCheckEdit.AutoHeight = false;
            this.PreventPrintCheckEdit.Name = "PreventPrintCheckEdit";
            this.PreventPrintCheckEdit.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_CheckedChanged);
            this.PreventPrintCheckEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckEdit_MouseDown);
            // 
            // colSee
            // 
            this.colSee.AppearanceHeader.Options.UseTextOptions = true;
            this.colSee.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSee.Caption = "See";
            this.colSee.ColumnEdit = this.SeePermissionCheckEdit;
            this.colSee.FieldName = "See";
            this.colSee.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSee.Name = "colSee";
            this.colSee.Visible = true;
            this.colSee.VisibleIndex = 1;
            this.colSee.Width = 55;
            // 
            // SeePermissionCheckEdit
            // 
            this.SeePermissionCheckEdit.AutoHeight = false;
            this.SeePermissionCheckEdit.Name = "SeePermissionCheckEdit";
            this.SeePermissionCheckEdit.CheckedChanged += new System.EventHandler(this.PermissionCheckEdit_CheckedChanged);
            this.SeePermissionCheckEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckEdit_MouseDown);
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            this.colObject.OptionsColumn.AllowEdit = false;
            // 
            // uIPermissionContentItemBindingSource
            // 
            this.uIPermissionContentItemBindingSource.DataSource = typeof(UIPermissionContentItem);
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // InformationLabel
            // 
            this.InformationLabel.Appearance.Options.UseTextOptions = true;
            this.InformationLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.InformationLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InformationLabel.Location = new System.Drawing.Point(2, 15);
            this.InformationLabel.Name = "InformationLabel";
            this.InformationLabel.Size = new System.Drawing.Size(0, 13);
            this.InformationLabel.TabIndex = 2;
            // 
            // ActionButtonsGroup
            // 
            this.ActionButtonsGroup.Appearance.BackColor = System.Drawing.Color.White;
            this.ActionButtonsGroup.Appearance.BackColor2 = System.Drawing.Color.White;
            this.ActionButtonsGroup.Appearance.Options.UseBackColor = true;
            this.ActionButtonsGroup.Controls.Add(this.CancelButton);
            this.ActionButtonsGroup.Controls.Add(this.ApplyButton);
            this.ActionButtonsGroup.Controls.Add(this.InformationLabel);
            this.ActionButtonsGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ActionButtonsGroup.Location = new System.Drawing.Point(0, 384);
            this.ActionButtonsGroup.Name = "ActionButtonsGroup";
            this.ActionButtonsGroup.ShowCaption = false;
            this.ActionButtonsGroup.Size = new System.Drawing.Size(878, 30);
            this.ActionButtonsGroup.TabIndex = 0;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(798, 4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 22);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyButton.Location = new System.Drawing.Point(717, 4);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 22);
            this.ApplyButton.TabIndex = 3;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // GroupPermissionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 414);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ActionButtonsGroup);
            this.IconOptions.Icon = Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "GroupPermissionsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GroupPermissionsView";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.GroupPermissionsView_Load);
            this.Shown += new System.EventHandler(this.GroupPermissionsView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectPermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventPrintCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeePermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIPermissionContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionButtonsGroup)).EndInit();
            this.ActionButtonsGroup.ResumeLayout(false);
            this.ActionButtonsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraGrid.GridControl GroupsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupsGridView;
        private System.Windows.Forms.BindingSource groupUIObjectBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupName;
        private DevExpress.Utils.ImageCollection typeImageList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTitle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHasChildren;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDisplayStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colControl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colProtect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colPreventPrint;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSee;
        private System.Windows.Forms.BindingSource uIPermissionContentItemBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SeePermissionCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ProtectPermissionCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PreventPrintCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ControlPermissionCheckEdit;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAllowCreate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CreateCheckEdit;
        private DevExpress.XtraEditors.LabelControl InformationLabel;
        private DevExpress.XtraEditors.GroupControl ActionButtonsGroup;
        private DevExpress.XtraEditors.SimpleButton ApplyButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
    }
}
