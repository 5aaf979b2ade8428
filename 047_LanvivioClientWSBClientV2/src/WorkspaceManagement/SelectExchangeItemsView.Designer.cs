namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    partial class SelectExchangeItemsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectExchangeItemsView));
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CopyExchangeLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.chkSendWelcomeAlert = new DevExpress.XtraEditors.CheckEdit();
            this.ItemCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.BatchErrorsPanel = new DevExpress.XtraEditors.PanelControl();
            this.FilterUnAssignedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AssignBatchValueLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AssignBatchInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.ErrorMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CopyExchangeWizardTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.SelectGroupsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.GroupsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.GroupsGrid = new DevExpress.XtraGrid.GridControl();
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GroupsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColGroupOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColGroupTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.ColGroupSelectedForCloning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectGroupCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColGroupType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.GridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectContentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ContentSelectionLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSelectedForClone = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CloneSelectionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectBusinessProcesses = new DevExpress.XtraTab.XtraTabPage();
            this.BizProcessSelectionLayout = new DevExpress.XtraLayout.LayoutControl();
            this.BizProcessGridControl = new DevExpress.XtraGrid.GridControl();
            this.BizProcessGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBizProcOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBizProcTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.colBizProcIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectBizProcCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colBizProcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectUsersTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.UsersGridControl = new DevExpress.XtraGrid.GridControl();
            this.uIUserSelectionItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.UsersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUserSelectedForCloning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserSelectedForCloningCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsKeyContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUserTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.ColUserRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserRoleImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colOrganizationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SettingsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SettingsGridControl = new DevExpress.XtraGrid.GridControl();
            this.uIExchangeSettingCloneItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SettingsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSettingName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotCopiedReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InformationPanel = new System.Windows.Forms.Panel();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl_Info = new DevExpress.XtraEditors.LabelControl();
            this.CopyExchangeLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCopyExchangeWizardTabControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNextButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForInformationPanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBatchErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUserCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.sendWelcomeAlertLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.imagesGroups = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.uICloneOptionFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExchangeDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectExchangeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ExchangeItemsListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EditCustomFieldPermissionsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControl)).BeginInit();
            this.CopyExchangeLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendWelcomeAlert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatchErrorsPanel)).BeginInit();
            this.BatchErrorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterUnAssignedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeWizardTabControl)).BeginInit();
            this.CopyExchangeWizardTabControl.SuspendLayout();
            this.SelectGroupsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsLayout)).BeginInit();
            this.GroupsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectGroupCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SelectContentTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentSelectionLayout)).BeginInit();
            this.ContentSelectionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneSelectionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SelectBusinessProcesses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessSelectionLayout)).BeginInit();
            this.BizProcessSelectionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectBizProcCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            this.SelectUsersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIUserSelectionItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserSelectedForCloningCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleImageComboBox)).BeginInit();
            this.SettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIExchangeSettingCloneItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridView)).BeginInit();
            this.InformationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCopyExchangeWizardTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNextButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInformationPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBatchErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUserCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendWelcomeAlertLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // CopyExchangeLayoutControl
            // 
            this.CopyExchangeLayoutControl.Controls.Add(this.chkSendWelcomeAlert);
            this.CopyExchangeLayoutControl.Controls.Add(this.ItemCountLabel);
            this.CopyExchangeLayoutControl.Controls.Add(this.BatchErrorsPanel);
            this.CopyExchangeLayoutControl.Controls.Add(this.CancelButton);
            this.CopyExchangeLayoutControl.Controls.Add(this.SaveButton);
            this.CopyExchangeLayoutControl.Controls.Add(this.CopyExchangeWizardTabControl);
            this.CopyExchangeLayoutControl.Controls.Add(this.InformationPanel);
            this.CopyExchangeLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CopyExchangeLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.CopyExchangeLayoutControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CopyExchangeLayoutControl.Name = "CopyExchangeLayoutControl";
            this.CopyExchangeLayoutControl.Root = this.CopyExchangeLayoutControlGroup;
            this.CopyExchangeLayoutControl.Size = new System.Drawing.Size(878, 608);
            this.CopyExchangeLayoutControl.TabIndex = 0;
            this.CopyExchangeLayoutControl.Text = "layoutControl1";
            // 
            // chkSendWelcomeAlert
            // 
            this.chkSendWelcomeAlert.Location = new System.Drawing.Point(7, 570);
            this.chkSendWelcomeAlert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSendWelcomeAlert.Name = "chkSendWelcomeAlert";
            this.chkSendWelcomeAlert.Properties.Caption = "Send Welcome Alert";
            this.chkSendWelcomeAlert.Size = new System.Drawing.Size(289, 24);
            this.chkSendWelcomeAlert.TabIndex = 5;
            this.chkSendWelcomeAlert.Visible = false;
            this.chkSendWelcomeAlert.CheckedChanged += new System.EventHandler(this.chkSendWelcomeAlert_CheckedChanged);
            // 
            // ItemCountLabel
            // 
            this.ItemCountLabel.Location = new System.Drawing.Point(12, 101);
            this.ItemCountLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ItemCountLabel.Name = "ItemCountLabel";
            this.ItemCountLabel.Size = new System.Drawing.Size(155, 19);
            this.ItemCountLabel.StyleController = this.CopyExchangeLayoutControl;
            this.ItemCountLabel.TabIndex = 5;
            this.ItemCountLabel.Text = "0 groups to be copied";
            // 
            // BatchErrorsPanel
            // 
            this.BatchErrorsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BatchErrorsPanel.Controls.Add(this.FilterUnAssignedCheckEdit);
            this.BatchErrorsPanel.Controls.Add(this.AssignBatchValueLinkLabel);
            this.BatchErrorsPanel.Controls.Add(this.AssignBatchInfoLabel);
            this.BatchErrorsPanel.Controls.Add(this.ErrorMessageLabel);
            this.BatchErrorsPanel.Controls.Add(this.pictureEdit1);
            this.BatchErrorsPanel.Location = new System.Drawing.Point(2, 2);
            this.BatchErrorsPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BatchErrorsPanel.Name = "BatchErrorsPanel";
            this.BatchErrorsPanel.Size = new System.Drawing.Size(875, 98);
            this.BatchErrorsPanel.TabIndex = 13;
            // 
            // FilterUnAssignedCheckEdit
            // 
            this.FilterUnAssignedCheckEdit.Location = new System.Drawing.Point(44, 58);
            this.FilterUnAssignedCheckEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FilterUnAssignedCheckEdit.Name = "FilterUnAssignedCheckEdit";
            this.FilterUnAssignedCheckEdit.Properties.Caption = "Filter list. Show only groups without a type assigned.";
            this.FilterUnAssignedCheckEdit.Size = new System.Drawing.Size(663, 24);
            this.FilterUnAssignedCheckEdit.TabIndex = 4;
            this.FilterUnAssignedCheckEdit.CheckedChanged += new System.EventHandler(this.FilterUnAssignedCheckEdit_CheckedChanged);
            // 
            // AssignBatchValueLinkLabel
            // 
            this.AssignBatchValueLinkLabel.AutoSize = true;
            this.AssignBatchValueLinkLabel.Location = new System.Drawing.Point(342, 26);
            this.AssignBatchValueLinkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AssignBatchValueLinkLabel.Name = "AssignBatchValueLinkLabel";
            this.AssignBatchValueLinkLabel.Size = new System.Drawing.Size(119, 19);
            this.AssignBatchValueLinkLabel.TabIndex = 3;
            this.AssignBatchValueLinkLabel.TabStop = true;
            this.AssignBatchValueLinkLabel.Text = "assign in batch.";
            this.AssignBatchValueLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AssignBatchValueLinkLabel_LinkClicked);
            // 
            // AssignBatchInfoLabel
            // 
            this.AssignBatchInfoLabel.Location = new System.Drawing.Point(46, 26);
            this.AssignBatchInfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AssignBatchInfoLabel.Name = "AssignBatchInfoLabel";
            this.AssignBatchInfoLabel.Size = new System.Drawing.Size(299, 19);
            this.AssignBatchInfoLabel.TabIndex = 2;
            this.AssignBatchInfoLabel.Text = " You may assign this value individually or ";
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.Location = new System.Drawing.Point(46, 7);
            this.ErrorMessageLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            this.ErrorMessageLabel.Size = new System.Drawing.Size(657, 19);
            this.ErrorMessageLabel.TabIndex = 1;
            this.ErrorMessageLabel.Text = "There are one or more users whose role is not supported by the selected exchange t" +
    "emplate.";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP;
            this.pictureEdit1.Location = new System.Drawing.Point(6, 11);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(36, 36);
            this.pictureEdit1.TabIndex = 0;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(687, 580);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(85, 22);
            this.CancelButton.StyleController = this.CopyExchangeLayoutControl;
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = "Cancel";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(783, 580);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(89, 22);
            this.SaveButton.StyleController = this.CopyExchangeLayoutControl;
            this.SaveButton.TabIndex = 11;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CopyExchangeWizardTabControl
            // 
            this.CopyExchangeWizardTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CopyExchangeWizardTabControl.Appearance.Options.UseBackColor = true;
            this.CopyExchangeWizardTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CopyExchangeWizardTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CopyExchangeWizardTabControl.Location = new System.Drawing.Point(2, 196);
            this.CopyExchangeWizardTabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CopyExchangeWizardTabControl.Name = "CopyExchangeWizardTabControl";
            this.CopyExchangeWizardTabControl.SelectedTabPage = this.SelectGroupsTabPage;
            this.CopyExchangeWizardTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.CopyExchangeWizardTabControl.Size = new System.Drawing.Size(875, 368);
            this.CopyExchangeWizardTabControl.TabIndex = 4;
            this.CopyExchangeWizardTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SelectContentTabPage,
            this.SelectGroupsTabPage,
            this.SelectBusinessProcesses,
            this.SelectUsersTabPage,
            this.SettingsTabPage});
            this.CopyExchangeWizardTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.CopyExchangeWizardTabControl_SelectedPageChanged);
            // 
            // SelectGroupsTabPage
            // 
            this.SelectGroupsTabPage.Controls.Add(this.GroupsLayout);
            this.SelectGroupsTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SelectGroupsTabPage.Name = "SelectGroupsTabPage";
            this.SelectGroupsTabPage.Size = new System.Drawing.Size(866, 359);
            this.SelectGroupsTabPage.Text = "Choose Groups";
            // 
            // GroupsLayout
            // 
            this.GroupsLayout.Controls.Add(this.GroupsGrid);
            this.GroupsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupsLayout.Location = new System.Drawing.Point(0, 0);
            this.GroupsLayout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GroupsLayout.Name = "GroupsLayout";
            this.GroupsLayout.Root = this.layoutControlGroup2;
            this.GroupsLayout.Size = new System.Drawing.Size(866, 359);
            this.GroupsLayout.TabIndex = 0;
            this.GroupsLayout.Text = "layoutControl2";
            // 
            // GroupsGrid
            // 
            this.GroupsGrid.AllowDrop = true;
            this.GroupsGrid.DataSource = this.uIContentItemBindingSource;
            this.GroupsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GroupsGrid.Location = new System.Drawing.Point(7, 7);
            this.GroupsGrid.MainView = this.GroupsGridView;
            this.GroupsGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GroupsGrid.Name = "GroupsGrid";
            this.GroupsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectGroupCheckEdit,
            this.GroupTypeImageComboBox});
            this.GroupsGrid.Size = new System.Drawing.Size(853, 346);
            this.GroupsGrid.TabIndex = 13;
            this.GroupsGrid.ToolTipController = this.GridToolTipController;
            this.GroupsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GroupsGridView});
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
            this.GroupsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GroupsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColGroupOrder,
            this.ColGroupTitle,
            this.ColGroupSelectedForCloning,
            this.ColGroupType});
            this.GroupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GroupsGridView.GridControl = this.GroupsGrid;
            this.GroupsGridView.Name = "GroupsGridView";
            this.GroupsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.GroupsGridView.OptionsCustomization.AllowGroup = false;
            this.GroupsGridView.OptionsCustomization.AllowRowSizing = true;
            this.GroupsGridView.OptionsDetail.ShowDetailTabs = false;
            this.GroupsGridView.OptionsFilter.AllowFilterEditor = false;
            this.GroupsGridView.OptionsMenu.EnableColumnMenu = false;
            this.GroupsGridView.OptionsMenu.EnableFooterMenu = false;
            this.GroupsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.GroupsGridView.OptionsSelection.MultiSelect = true;
            this.GroupsGridView.OptionsView.ShowDetailButtons = false;
            this.GroupsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.GroupsGridView.OptionsView.ShowGroupPanel = false;
            this.GroupsGridView.OptionsView.ShowHorzLines = false;
            this.GroupsGridView.OptionsView.ShowIndicator = false;
            this.GroupsGridView.OptionsView.ShowVertLines = false;
            this.GroupsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.GroupsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            this.GroupsGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.GroupsGridView_CustomDrawColumnHeader);
            this.GroupsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.GroupsGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GroupsGridView_CustomColumnSort);
            this.GroupsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupsGridView_MouseDown);
            // 
            // ColGroupOrder
            // 
            this.ColGroupOrder.Caption = "Order";
            this.ColGroupOrder.FieldName = "Order";
            this.ColGroupOrder.Name = "ColGroupOrder";
            this.ColGroupOrder.OptionsColumn.AllowEdit = false;
            // 
            // ColGroupTitle
            // 
            this.ColGroupTitle.AppearanceCell.Options.UseTextOptions = true;
            this.ColGroupTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.ColGroupTitle.Caption = "Title";
            this.ColGroupTitle.FieldName = "Title";
            this.ColGroupTitle.Name = "ColGroupTitle";
            this.ColGroupTitle.OptionsColumn.AllowEdit = false;
            this.ColGroupTitle.OptionsColumn.ReadOnly = true;
            this.ColGroupTitle.Visible = true;
            this.ColGroupTitle.VisibleIndex = 1;
            this.ColGroupTitle.Width = 308;
            // 
            // ColGroupSelectedForCloning
            // 
            this.ColGroupSelectedForCloning.ColumnEdit = this.SelectGroupCheckEdit;
            this.ColGroupSelectedForCloning.FieldName = "SelectedForCloning";
            this.ColGroupSelectedForCloning.Name = "ColGroupSelectedForCloning";
            this.ColGroupSelectedForCloning.OptionsColumn.AllowMove = false;
            this.ColGroupSelectedForCloning.OptionsColumn.AllowSize = false;
            this.ColGroupSelectedForCloning.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ColGroupSelectedForCloning.OptionsColumn.FixedWidth = true;
            this.ColGroupSelectedForCloning.OptionsColumn.ShowCaption = false;
            this.ColGroupSelectedForCloning.OptionsFilter.AllowAutoFilter = false;
            this.ColGroupSelectedForCloning.OptionsFilter.AllowFilter = false;
            this.ColGroupSelectedForCloning.Visible = true;
            this.ColGroupSelectedForCloning.VisibleIndex = 0;
            this.ColGroupSelectedForCloning.Width = 20;
            // 
            // SelectGroupCheckEdit
            // 
            this.SelectGroupCheckEdit.AutoHeight = false;
            this.SelectGroupCheckEdit.Caption = "";
            this.SelectGroupCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.SelectGroupCheckEdit.Name = "SelectGroupCheckEdit";
            this.SelectGroupCheckEdit.CheckedChanged += new System.EventHandler(this.SelectGroupCheckEdit_CheckedChanged);
            // 
            // ColGroupType
            // 
            this.ColGroupType.Caption = "Type";
            this.ColGroupType.ColumnEdit = this.GroupTypeImageComboBox;
            this.ColGroupType.FieldName = "DisplayType";
            this.ColGroupType.Name = "ColGroupType";
            this.ColGroupType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColGroupType.Visible = true;
            this.ColGroupType.VisibleIndex = 2;
            this.ColGroupType.Width = 139;
            // 
            // GroupTypeImageComboBox
            // 
            this.GroupTypeImageComboBox.AutoHeight = false;
            this.GroupTypeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupTypeImageComboBox.Name = "GroupTypeImageComboBox";
            this.GroupTypeImageComboBox.EditValueChanged += new System.EventHandler(this.GroupTypeImageComboBox_EditValueChanged);
            // 
            // GridToolTipController
            // 
            this.GridToolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.GridToolTipController_BeforeShow);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(866, 359);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.GroupsGrid;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(864, 357);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // SelectContentTabPage
            // 
            this.SelectContentTabPage.Controls.Add(this.ContentSelectionLayout);
            this.SelectContentTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SelectContentTabPage.Name = "SelectContentTabPage";
            this.SelectContentTabPage.Size = new System.Drawing.Size(866, 359);
            this.SelectContentTabPage.Text = "Choose Folders and Documents";
            // 
            // ContentSelectionLayout
            // 
            this.ContentSelectionLayout.Controls.Add(this.ContentsTree);
            this.ContentSelectionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentSelectionLayout.Location = new System.Drawing.Point(0, 0);
            this.ContentSelectionLayout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ContentSelectionLayout.Name = "ContentSelectionLayout";
            this.ContentSelectionLayout.Root = this.layoutControlGroup1;
            this.ContentSelectionLayout.Size = new System.Drawing.Size(866, 359);
            this.ContentSelectionLayout.TabIndex = 3;
            this.ContentSelectionLayout.Text = "layoutControl1";
            // 
            // ContentsTree
            // 
            this.ContentsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ContentsTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ContentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colObject,
            this.colSelectedForClone,
            this.titleColumn});
            this.ContentsTree.DataSource = this.uIContentItemBindingSource;
            this.ContentsTree.Location = new System.Drawing.Point(2, 2);
            this.ContentsTree.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsBehavior.Editable = false;
            this.ContentsTree.OptionsBehavior.KeepSelectedOnClick = false;
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ContentsTree.OptionsView.ShowColumns = false;
            this.ContentsTree.OptionsView.ShowFocusedFrame = false;
            this.ContentsTree.OptionsView.ShowHorzLines = false;
            this.ContentsTree.OptionsView.ShowIndicator = false;
            this.ContentsTree.OptionsView.ShowVertLines = false;
            this.ContentsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor,
            this.CloneSelectionCheckEdit});
            this.ContentsTree.Size = new System.Drawing.Size(863, 356);
            this.ContentsTree.StateImageList = this.typeImageList;
            this.ContentsTree.TabIndex = 13;
            this.ContentsTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.ContentsTree_CustomDrawNodeCell);
            this.ContentsTree.Click += new System.EventHandler(this.ContentsTree_Click);
            this.ContentsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ContentsTree_MouseDown);
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            // 
            // colSelectedForClone
            // 
            this.colSelectedForClone.ColumnEdit = this.CloneSelectionCheckEdit;
            this.colSelectedForClone.FieldName = "SelectedForCloning";
            this.colSelectedForClone.Name = "colSelectedForClone";
            this.colSelectedForClone.OptionsColumn.AllowEdit = false;
            this.colSelectedForClone.OptionsColumn.FixedWidth = true;
            this.colSelectedForClone.OptionsColumn.ReadOnly = true;
            this.colSelectedForClone.Visible = true;
            this.colSelectedForClone.VisibleIndex = 0;
            this.colSelectedForClone.Width = 20;
            // 
            // CloneSelectionCheckEdit
            // 
            this.CloneSelectionCheckEdit.AutoHeight = false;
            this.CloneSelectionCheckEdit.Caption = "";
            this.CloneSelectionCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.CloneSelectionCheckEdit.Name = "CloneSelectionCheckEdit";
            this.CloneSelectionCheckEdit.CheckedChanged += new System.EventHandler(this.CloneSelectionCheckEdit_CheckedChanged);
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowEdit = false;
            this.titleColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 1;
            // 
            // titleEditor
            // 
            this.titleEditor.AppearanceFocused.Options.UseBackColor = true;
            this.titleEditor.AppearanceFocused.Options.UseForeColor = true;
            this.titleEditor.AutoHeight = false;
            this.titleEditor.HideSelection = false;
            this.titleEditor.Name = "titleEditor";
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(866, 359);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ContentsTree;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(864, 357);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // SelectBusinessProcesses
            // 
            this.SelectBusinessProcesses.Controls.Add(this.BizProcessSelectionLayout);
            this.SelectBusinessProcesses.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SelectBusinessProcesses.Name = "SelectBusinessProcesses";
            this.SelectBusinessProcesses.Size = new System.Drawing.Size(866, 359);
            this.SelectBusinessProcesses.Text = "Choose Business Processes";
            // 
            // BizProcessSelectionLayout
            // 
            this.BizProcessSelectionLayout.Controls.Add(this.BizProcessGridControl);
            this.BizProcessSelectionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BizProcessSelectionLayout.Location = new System.Drawing.Point(0, 0);
            this.BizProcessSelectionLayout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BizProcessSelectionLayout.Name = "BizProcessSelectionLayout";
            this.BizProcessSelectionLayout.Root = this.layoutControlGroup3;
            this.BizProcessSelectionLayout.Size = new System.Drawing.Size(866, 359);
            this.BizProcessSelectionLayout.TabIndex = 0;
            this.BizProcessSelectionLayout.Text = "layoutControl3";
            // 
            // BizProcessGridControl
            // 
            this.BizProcessGridControl.AllowDrop = true;
            this.BizProcessGridControl.DataSource = this.uIContentItemBindingSource;
            this.BizProcessGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BizProcessGridControl.Location = new System.Drawing.Point(7, 7);
            this.BizProcessGridControl.MainView = this.BizProcessGridView;
            this.BizProcessGridControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BizProcessGridControl.Name = "BizProcessGridControl";
            this.BizProcessGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectBizProcCheckEdit});
            this.BizProcessGridControl.Size = new System.Drawing.Size(853, 346);
            this.BizProcessGridControl.TabIndex = 14;
            this.BizProcessGridControl.ToolTipController = this.GridToolTipController;
            this.BizProcessGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BizProcessGridView});
            // 
            // BizProcessGridView
            // 
            this.BizProcessGridView.ActiveFilterEnabled = false;
            this.BizProcessGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.BizProcessGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.BizProcessGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.BizProcessGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.BizProcessGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BizProcessGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.BizProcessGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.BizProcessGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.BizProcessGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BizProcessGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBizProcOrder,
            this.colBizProcTitle,
            this.colBizProcIsSelected,
            this.colBizProcStatus});
            this.BizProcessGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.BizProcessGridView.GridControl = this.BizProcessGridControl;
            this.BizProcessGridView.Name = "BizProcessGridView";
            this.BizProcessGridView.OptionsCustomization.AllowGroup = false;
            this.BizProcessGridView.OptionsCustomization.AllowRowSizing = true;
            this.BizProcessGridView.OptionsDetail.ShowDetailTabs = false;
            this.BizProcessGridView.OptionsFilter.AllowFilterEditor = false;
            this.BizProcessGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.BizProcessGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.BizProcessGridView.OptionsSelection.MultiSelect = true;
            this.BizProcessGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.BizProcessGridView.OptionsView.ShowGroupPanel = false;
            this.BizProcessGridView.OptionsView.ShowHorzLines = false;
            this.BizProcessGridView.OptionsView.ShowIndicator = false;
            this.BizProcessGridView.OptionsView.ShowVertLines = false;
            this.BizProcessGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.BizProcessGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            this.BizProcessGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            // 
            // colBizProcOrder
            // 
            this.colBizProcOrder.Caption = "Order";
            this.colBizProcOrder.FieldName = "Order";
            this.colBizProcOrder.Name = "colBizProcOrder";
            this.colBizProcOrder.OptionsColumn.AllowEdit = false;
            // 
            // colBizProcTitle
            // 
            this.colBizProcTitle.AppearanceCell.Options.UseTextOptions = true;
            this.colBizProcTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.colBizProcTitle.Caption = "Title";
            this.colBizProcTitle.FieldName = "Title";
            this.colBizProcTitle.Name = "colBizProcTitle";
            this.colBizProcTitle.OptionsColumn.AllowEdit = false;
            this.colBizProcTitle.OptionsColumn.ReadOnly = true;
            this.colBizProcTitle.Visible = true;
            this.colBizProcTitle.VisibleIndex = 1;
            this.colBizProcTitle.Width = 490;
            // 
            // colBizProcIsSelected
            // 
            this.colBizProcIsSelected.ColumnEdit = this.SelectBizProcCheckEdit;
            this.colBizProcIsSelected.FieldName = "SelectedForCloning";
            this.colBizProcIsSelected.Name = "colBizProcIsSelected";
            this.colBizProcIsSelected.Visible = true;
            this.colBizProcIsSelected.VisibleIndex = 0;
            this.colBizProcIsSelected.Width = 20;
            // 
            // SelectBizProcCheckEdit
            // 
            this.SelectBizProcCheckEdit.AutoHeight = false;
            this.SelectBizProcCheckEdit.Name = "SelectBizProcCheckEdit";
            this.SelectBizProcCheckEdit.CheckedChanged += new System.EventHandler(this.SelectBizProcCheckEdit_CheckedChanged);
            // 
            // colBizProcStatus
            // 
            this.colBizProcStatus.Caption = "Status";
            this.colBizProcStatus.FieldName = "StatusString";
            this.colBizProcStatus.Name = "colBizProcStatus";
            this.colBizProcStatus.OptionsColumn.AllowEdit = false;
            this.colBizProcStatus.OptionsColumn.ReadOnly = true;
            this.colBizProcStatus.Visible = true;
            this.colBizProcStatus.VisibleIndex = 2;
            this.colBizProcStatus.Width = 100;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(866, 359);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.BizProcessGridControl;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(864, 357);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // SelectUsersTabPage
            // 
            this.SelectUsersTabPage.Controls.Add(this.UsersGridControl);
            this.SelectUsersTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SelectUsersTabPage.Name = "SelectUsersTabPage";
            this.SelectUsersTabPage.Size = new System.Drawing.Size(866, 359);
            this.SelectUsersTabPage.Text = "Users";
            // 
            // UsersGridControl
            // 
            this.UsersGridControl.AllowDrop = true;
            this.UsersGridControl.DataSource = this.uIUserSelectionItemBindingSource;
            this.UsersGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsersGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.UsersGridControl.Location = new System.Drawing.Point(0, 0);
            this.UsersGridControl.MainView = this.UsersGridView;
            this.UsersGridControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.UsersGridControl.Name = "UsersGridControl";
            this.UsersGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.UserSelectedForCloningCheckEdit,
            this.UserRoleImageComboBox});
            this.UsersGridControl.Size = new System.Drawing.Size(866, 359);
            this.UsersGridControl.TabIndex = 15;
            this.UsersGridControl.ToolTipController = this.GridToolTipController;
            this.UsersGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.UsersGridView});
            // 
            // uIUserSelectionItemBindingSource
            // 
            this.uIUserSelectionItemBindingSource.DataSource = typeof(UIUserSelectionItem);
            // 
            // UsersGridView
            // 
            this.UsersGridView.ActiveFilterEnabled = false;
            this.UsersGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.UsersGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.UsersGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.UsersGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.UsersGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UsersGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.UsersGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.UsersGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.UsersGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.UsersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColUserOrder,
            this.ColUserSelectedForCloning,
            this.colIsKeyContact,
            this.ColUserTitle,
            this.ColUserRole,
            this.colOrganizationName,
            this.colPhoneNumber,
            this.colEmailAddress});
            this.UsersGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.UsersGridView.GridControl = this.UsersGridControl;
            this.UsersGridView.Name = "UsersGridView";
            this.UsersGridView.OptionsCustomization.AllowColumnMoving = false;
            this.UsersGridView.OptionsCustomization.AllowGroup = false;
            this.UsersGridView.OptionsCustomization.AllowRowSizing = true;
            this.UsersGridView.OptionsDetail.EnableMasterViewMode = false;
            this.UsersGridView.OptionsDetail.ShowDetailTabs = false;
            this.UsersGridView.OptionsDetail.SmartDetailExpand = false;
            this.UsersGridView.OptionsFilter.AllowFilterEditor = false;
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.UsersGridView.OptionsSelection.MultiSelect = true;
            this.UsersGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.UsersGridView.OptionsView.ShowGroupPanel = false;
            this.UsersGridView.OptionsView.ShowHorzLines = false;
            this.UsersGridView.OptionsView.ShowIndicator = false;
            this.UsersGridView.OptionsView.ShowVertLines = false;
            this.UsersGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.UsersGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            this.UsersGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.UsersGridView_CustomDrawColumnHeader);
            this.UsersGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.UsersGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UsersGridView_MouseDown);
            // 
            // ColUserOrder
            // 
            this.ColUserOrder.FieldName = "Order";
            this.ColUserOrder.Name = "ColUserOrder";
            this.ColUserOrder.OptionsColumn.AllowEdit = false;
            this.ColUserOrder.OptionsColumn.ReadOnly = true;
            // 
            // ColUserSelectedForCloning
            // 
            this.ColUserSelectedForCloning.ColumnEdit = this.UserSelectedForCloningCheckEdit;
            this.ColUserSelectedForCloning.FieldName = "SelectedForCloning";
            this.ColUserSelectedForCloning.Name = "ColUserSelectedForCloning";
            this.ColUserSelectedForCloning.OptionsColumn.AllowMove = false;
            this.ColUserSelectedForCloning.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ColUserSelectedForCloning.OptionsFilter.AllowAutoFilter = false;
            this.ColUserSelectedForCloning.OptionsFilter.AllowFilter = false;
            this.ColUserSelectedForCloning.Visible = true;
            this.ColUserSelectedForCloning.VisibleIndex = 0;
            this.ColUserSelectedForCloning.Width = 31;
            // 
            // UserSelectedForCloningCheckEdit
            // 
            this.UserSelectedForCloningCheckEdit.AutoHeight = false;
            this.UserSelectedForCloningCheckEdit.Name = "UserSelectedForCloningCheckEdit";
            this.UserSelectedForCloningCheckEdit.CheckedChanged += new System.EventHandler(this.UserSelectedForCloningCheckEdit_CheckedChanged);
            // 
            // colIsKeyContact
            // 
            this.colIsKeyContact.FieldName = "IsKeyContact";
            this.colIsKeyContact.Name = "colIsKeyContact";
            this.colIsKeyContact.OptionsColumn.AllowEdit = false;
            this.colIsKeyContact.OptionsColumn.ReadOnly = true;
            this.colIsKeyContact.Visible = true;
            this.colIsKeyContact.VisibleIndex = 1;
            this.colIsKeyContact.Width = 30;
            // 
            // ColUserTitle
            // 
            this.ColUserTitle.AppearanceCell.Options.UseTextOptions = true;
            this.ColUserTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.ColUserTitle.Caption = "Name";
            this.ColUserTitle.FieldName = "Title";
            this.ColUserTitle.Name = "ColUserTitle";
            this.ColUserTitle.OptionsColumn.AllowEdit = false;
            this.ColUserTitle.OptionsColumn.ReadOnly = true;
            this.ColUserTitle.Visible = true;
            this.ColUserTitle.VisibleIndex = 2;
            this.ColUserTitle.Width = 91;
            // 
            // ColUserRole
            // 
            this.ColUserRole.Caption = "Role";
            this.ColUserRole.ColumnEdit = this.UserRoleImageComboBox;
            this.ColUserRole.FieldName = "UserRole";
            this.ColUserRole.Name = "ColUserRole";
            this.ColUserRole.Visible = true;
            this.ColUserRole.VisibleIndex = 3;
            this.ColUserRole.Width = 92;
            // 
            // UserRoleImageComboBox
            // 
            this.UserRoleImageComboBox.AutoHeight = false;
            this.UserRoleImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UserRoleImageComboBox.Name = "UserRoleImageComboBox";
            this.UserRoleImageComboBox.EditValueChanged += new System.EventHandler(this.UserRoleImageComboBox_EditValueChanged);
            // 
            // colOrganizationName
            // 
            this.colOrganizationName.Caption = "Organization";
            this.colOrganizationName.FieldName = "OrganizationName";
            this.colOrganizationName.Name = "colOrganizationName";
            this.colOrganizationName.OptionsColumn.AllowEdit = false;
            this.colOrganizationName.OptionsColumn.ReadOnly = true;
            this.colOrganizationName.Visible = true;
            this.colOrganizationName.VisibleIndex = 4;
            this.colOrganizationName.Width = 69;
            // 
            // colPhoneNumber
            // 
            this.colPhoneNumber.Caption = "Phone";
            this.colPhoneNumber.FieldName = "PhoneNumber";
            this.colPhoneNumber.Name = "colPhoneNumber";
            this.colPhoneNumber.OptionsColumn.AllowEdit = false;
            this.colPhoneNumber.OptionsColumn.ReadOnly = true;
            this.colPhoneNumber.Visible = true;
            this.colPhoneNumber.VisibleIndex = 5;
            this.colPhoneNumber.Width = 69;
            // 
            // colEmailAddress
            // 
            this.colEmailAddress.Caption = "Email";
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            this.colEmailAddress.OptionsColumn.AllowEdit = false;
            this.colEmailAddress.OptionsColumn.ReadOnly = true;
            this.colEmailAddress.Visible = true;
            this.colEmailAddress.VisibleIndex = 6;
            this.colEmailAddress.Width = 48;
            // 
            // SettingsTabPage
            // 
            this.SettingsTabPage.Controls.Add(this.SettingsGridControl);
            this.SettingsTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SettingsTabPage.Name = "SettingsTabPage";
            this.SettingsTabPage.Size = new System.Drawing.Size(866, 359);
            this.SettingsTabPage.Text = "Settings";
            // 
            // SettingsGridControl
            // 
            this.SettingsGridControl.AllowDrop = true;
            this.SettingsGridControl.DataSource = this.uIExchangeSettingCloneItemBindingSource;
            this.SettingsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SettingsGridControl.Location = new System.Drawing.Point(0, 0);
            this.SettingsGridControl.MainView = this.SettingsGridView;
            this.SettingsGridControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SettingsGridControl.Name = "SettingsGridControl";
            this.SettingsGridControl.Size = new System.Drawing.Size(866, 359);
            this.SettingsGridControl.TabIndex = 15;
            this.SettingsGridControl.ToolTipController = this.GridToolTipController;
            this.SettingsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SettingsGridView});
            // 
            // uIExchangeSettingCloneItemBindingSource
            // 
            this.uIExchangeSettingCloneItemBindingSource.DataSource = typeof(UIExchangeSettingCloneItem);
            // 
            // SettingsGridView
            // 
            this.SettingsGridView.ActiveFilterEnabled = false;
            this.SettingsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.SettingsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.SettingsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.SettingsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.SettingsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SettingsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.SettingsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.SettingsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.SettingsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SettingsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSettingName,
            this.colCopyStatus,
            this.colNotCopiedReason});
            this.SettingsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.SettingsGridView.GridControl = this.SettingsGridControl;
            this.SettingsGridView.Name = "SettingsGridView";
            this.SettingsGridView.OptionsBehavior.Editable = false;
            this.SettingsGridView.OptionsCustomization.AllowGroup = false;
            this.SettingsGridView.OptionsCustomization.AllowRowSizing = true;
            this.SettingsGridView.OptionsDetail.ShowDetailTabs = false;
            this.SettingsGridView.OptionsFilter.AllowFilterEditor = false;
            this.SettingsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SettingsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.SettingsGridView.OptionsSelection.MultiSelect = true;
            this.SettingsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.SettingsGridView.OptionsView.ShowGroupPanel = false;
            this.SettingsGridView.OptionsView.ShowIndicator = false;
            this.SettingsGridView.OptionsView.ShowVertLines = false;
            this.SettingsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.SettingsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            // 
            // colSettingName
            // 
            this.colSettingName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.colSettingName.Caption = "SettingName";
            this.colSettingName.FieldName = "SettingName";
            this.colSettingName.Name = "colSettingName";
            this.colSettingName.OptionsColumn.ReadOnly = true;
            this.colSettingName.Visible = true;
            this.colSettingName.VisibleIndex = 0;
            // 
            // colCopyStatus
            // 
            this.colCopyStatus.Caption = "CopyStatus";
            this.colCopyStatus.FieldName = "CopyStatus";
            this.colCopyStatus.Name = "colCopyStatus";
            this.colCopyStatus.OptionsColumn.ReadOnly = true;
            this.colCopyStatus.Visible = true;
            this.colCopyStatus.VisibleIndex = 1;
            this.colCopyStatus.Width = 40;
            // 
            // colNotCopiedReason
            // 
            this.colNotCopiedReason.Caption = "NotCopiedReason";
            this.colNotCopiedReason.FieldName = "NotCopiedReason";
            this.colNotCopiedReason.Name = "colNotCopiedReason";
            this.colNotCopiedReason.OptionsColumn.ReadOnly = true;
            this.colNotCopiedReason.Visible = true;
            this.colNotCopiedReason.VisibleIndex = 2;
            // 
            // InformationPanel
            // 
            this.InformationPanel.BackColor = System.Drawing.Color.Transparent;
            this.InformationPanel.Controls.Add(this.pictureEdit2);
            this.InformationPanel.Controls.Add(this.labelControl_Info);
            this.InformationPanel.Location = new System.Drawing.Point(7, 126);
            this.InformationPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.InformationPanel.Name = "InformationPanel";
            this.InformationPanel.Size = new System.Drawing.Size(865, 64);
            this.InformationPanel.TabIndex = 6;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = global::Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP;
            this.pictureEdit2.Location = new System.Drawing.Point(6, 7);
            this.pictureEdit2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit2.Size = new System.Drawing.Size(42, 33);
            this.pictureEdit2.TabIndex = 3;
            // 
            // labelControl_Info
            // 
            this.labelControl_Info.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl_Info.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Info.Appearance.Options.UseBackColor = true;
            this.labelControl_Info.Appearance.Options.UseForeColor = true;
            this.labelControl_Info.Appearance.Options.UseTextOptions = true;
            this.labelControl_Info.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl_Info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl_Info.Location = new System.Drawing.Point(57, 0);
            this.labelControl_Info.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControl_Info.Name = "labelControl_Info";
            this.labelControl_Info.Size = new System.Drawing.Size(688, 55);
            this.labelControl_Info.TabIndex = 2;
            this.labelControl_Info.Text = "Any exchange settings that will not be copied as part of the cloning of the excha" +
    "nge will be listed below. Settings that will be copied will also be listed below" +
    ".";
            // 
            // CopyExchangeLayoutControlGroup
            // 
            this.CopyExchangeLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.CopyExchangeLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCopyExchangeWizardTabControl,
            this.ItemForNextButton,
            this.ItemForCancelButton,
            this.emptySpaceItem4,
            this.emptySpaceItem6,
            this.ItemForInformationPanel,
            this.ItemForBatchErrors,
            this.ItemForUserCount,
            this.sendWelcomeAlertLayout});
            this.CopyExchangeLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.CopyExchangeLayoutControlGroup.Name = "CopyExchangeLayoutControlGroup";
            this.CopyExchangeLayoutControlGroup.Size = new System.Drawing.Size(878, 608);
            this.CopyExchangeLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CopyExchangeLayoutControlGroup.Text = "CopyExchangeLayoutControlGroup";
            this.CopyExchangeLayoutControlGroup.TextVisible = false;
            // 
            // ItemForCopyExchangeWizardTabControl
            // 
            this.ItemForCopyExchangeWizardTabControl.Control = this.CopyExchangeWizardTabControl;
            this.ItemForCopyExchangeWizardTabControl.CustomizationFormText = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.Location = new System.Drawing.Point(0, 194);
            this.ItemForCopyExchangeWizardTabControl.Name = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForCopyExchangeWizardTabControl.Size = new System.Drawing.Size(876, 369);
            this.ItemForCopyExchangeWizardTabControl.Text = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForCopyExchangeWizardTabControl.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCopyExchangeWizardTabControl.TextToControlDistance = 0;
            this.ItemForCopyExchangeWizardTabControl.TextVisible = false;
            // 
            // ItemForNextButton
            // 
            this.ItemForNextButton.Control = this.SaveButton;
            this.ItemForNextButton.CustomizationFormText = "layoutControlItem5";
            this.ItemForNextButton.Location = new System.Drawing.Point(776, 573);
            this.ItemForNextButton.MaxSize = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.MinSize = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.Name = "ItemForNextButton";
            this.ItemForNextButton.Size = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNextButton.Text = "ItemForNextButton";
            this.ItemForNextButton.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForNextButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNextButton.TextToControlDistance = 0;
            this.ItemForNextButton.TextVisible = false;
            // 
            // ItemForCancelButton
            // 
            this.ItemForCancelButton.Control = this.CancelButton;
            this.ItemForCancelButton.CustomizationFormText = "layoutControlItem6";
            this.ItemForCancelButton.Location = new System.Drawing.Point(680, 573);
            this.ItemForCancelButton.MaxSize = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.MinSize = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.Name = "ItemForCancelButton";
            this.ItemForCancelButton.Size = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancelButton.Text = "ItemForCancelButton";
            this.ItemForCancelButton.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancelButton.TextToControlDistance = 0;
            this.ItemForCancelButton.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(680, 563);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(196, 10);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(300, 563);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(380, 43);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForInformationPanel
            // 
            this.ItemForInformationPanel.Control = this.InformationPanel;
            this.ItemForInformationPanel.CustomizationFormText = "layoutControlItem13";
            this.ItemForInformationPanel.Location = new System.Drawing.Point(0, 119);
            this.ItemForInformationPanel.MinSize = new System.Drawing.Size(111, 31);
            this.ItemForInformationPanel.Name = "ItemForInformationPanel";
            this.ItemForInformationPanel.Size = new System.Drawing.Size(876, 75);
            this.ItemForInformationPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForInformationPanel.Text = "ItemForInformationPanel";
            this.ItemForInformationPanel.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForInformationPanel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForInformationPanel.TextToControlDistance = 0;
            this.ItemForInformationPanel.TextVisible = false;
            this.ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForBatchErrors
            // 
            this.ItemForBatchErrors.Control = this.BatchErrorsPanel;
            this.ItemForBatchErrors.CustomizationFormText = "ItemForBatchErrors";
            this.ItemForBatchErrors.Location = new System.Drawing.Point(0, 0);
            this.ItemForBatchErrors.Name = "ItemForBatchErrors";
            this.ItemForBatchErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForBatchErrors.Size = new System.Drawing.Size(876, 99);
            this.ItemForBatchErrors.Text = "ItemForBatchErrors";
            this.ItemForBatchErrors.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForBatchErrors.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBatchErrors.TextToControlDistance = 0;
            this.ItemForBatchErrors.TextVisible = false;
            this.ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForUserCount
            // 
            this.ItemForUserCount.Control = this.ItemCountLabel;
            this.ItemForUserCount.CustomizationFormText = "ItemForUserCount";
            this.ItemForUserCount.Location = new System.Drawing.Point(0, 99);
            this.ItemForUserCount.Name = "ItemForUserCount";
            this.ItemForUserCount.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.ItemForUserCount.Size = new System.Drawing.Size(876, 20);
            this.ItemForUserCount.Text = "ItemForUserCount";
            this.ItemForUserCount.TextLocation = DevExpress.Utils.Locations.Default;
            this.ItemForUserCount.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForUserCount.TextToControlDistance = 0;
            this.ItemForUserCount.TextVisible = false;
            this.ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // sendWelcomeAlertLayout
            // 
            this.sendWelcomeAlertLayout.Control = this.chkSendWelcomeAlert;
            this.sendWelcomeAlertLayout.CustomizationFormText = "sendWelcomeAlertLayout";
            this.sendWelcomeAlertLayout.Location = new System.Drawing.Point(0, 563);
            this.sendWelcomeAlertLayout.Name = "sendWelcomeAlertLayout";
            this.sendWelcomeAlertLayout.Size = new System.Drawing.Size(300, 43);
            this.sendWelcomeAlertLayout.Text = "sendWelcomeAlertLayout";
            this.sendWelcomeAlertLayout.TextLocation = DevExpress.Utils.Locations.Default;
            this.sendWelcomeAlertLayout.TextSize = new System.Drawing.Size(0, 0);
            this.sendWelcomeAlertLayout.TextToControlDistance = 0;
            this.sendWelcomeAlertLayout.TextVisible = false;
            // 
            // imagesGroups
            // 
            this.imagesGroups.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesGroups.ImageStream")));
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // uICloneOptionFieldColumnBindingSource
            // 
            this.uICloneOptionFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.CloningOptionUIObject);
            // 
            // ItemForWorkspaceName
            // 
            this.ItemForWorkspaceName.CustomizationFormText = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(558, 56);
            this.ItemForWorkspaceName.Text = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(150, 20);
            // 
            // ItemForExchangeDesc
            // 
            this.ItemForExchangeDesc.CustomizationFormText = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Location = new System.Drawing.Point(0, 56);
            this.ItemForExchangeDesc.Name = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Size = new System.Drawing.Size(558, 116);
            this.ItemForExchangeDesc.Text = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeDesc.TextSize = new System.Drawing.Size(150, 20);
            // 
            // SelectExchangeLayoutItem
            // 
            this.SelectExchangeLayoutItem.CustomizationFormText = "Select exchange:";
            this.SelectExchangeLayoutItem.Location = new System.Drawing.Point(0, 172);
            this.SelectExchangeLayoutItem.Name = "SelectExchangeLayoutItem";
            this.SelectExchangeLayoutItem.Size = new System.Drawing.Size(558, 31);
            this.SelectExchangeLayoutItem.Text = "Select exchange:";
            this.SelectExchangeLayoutItem.TextLocation = DevExpress.Utils.Locations.Default;
            this.SelectExchangeLayoutItem.TextSize = new System.Drawing.Size(150, 20);
            // 
            // ExchangeItemsListLayoutItem
            // 
            this.ExchangeItemsListLayoutItem.CustomizationFormText = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.Location = new System.Drawing.Point(0, 203);
            this.ExchangeItemsListLayoutItem.Name = "ExchangeItemsListLayoutItem";
            this.ExchangeItemsListLayoutItem.Size = new System.Drawing.Size(558, 194);
            this.ExchangeItemsListLayoutItem.Text = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.ExchangeItemsListLayoutItem.TextSize = new System.Drawing.Size(150, 20);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem7.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem7.Name = "layoutControlItem1";
            this.layoutControlItem7.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem7.Text = "layoutControlItem1";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem8.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem8.Name = "layoutControlItem2";
            this.layoutControlItem8.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem8.Text = "layoutControlItem2";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem3.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem3.Name = "emptySpaceItem1";
            this.emptySpaceItem3.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem1";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem9.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem9.Name = "layoutControlItem2";
            this.layoutControlItem9.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem9.Text = "layoutControlItem2";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem10.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem10.Name = "layoutControlItem1";
            this.layoutControlItem10.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem10.Text = "layoutControlItem1";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem2.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem2.Name = "emptySpaceItem5";
            this.emptySpaceItem2.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem2.Text = "emptySpaceItem5";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // treeList1
            // 
            this.treeList1.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Empty.Options.UseBackColor = true;
            this.treeList1.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.treeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.treeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeList1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeList1.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.treeList1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeList1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeList1.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Row.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.treeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.treeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeList1.DataSource = this.uIContentItemBindingSource;
            this.treeList1.Location = new System.Drawing.Point(7, 36);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(284, 31);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(50, 20);
            // 
            // EditCustomFieldPermissionsButtonEdit
            // 
            this.EditCustomFieldPermissionsButtonEdit.AutoHeight = false;
            this.EditCustomFieldPermissionsButtonEdit.Name = "EditCustomFieldPermissionsButtonEdit";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // SelectExchangeItemsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 608);
            this.Controls.Add(this.CopyExchangeLayoutControl);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "SelectExchangeItemsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Exchange Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControl)).EndInit();
            this.CopyExchangeLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSendWelcomeAlert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatchErrorsPanel)).EndInit();
            this.BatchErrorsPanel.ResumeLayout(false);
            this.BatchErrorsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterUnAssignedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeWizardTabControl)).EndInit();
            this.CopyExchangeWizardTabControl.ResumeLayout(false);
            this.SelectGroupsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupsLayout)).EndInit();
            this.GroupsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectGroupCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.SelectContentTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentSelectionLayout)).EndInit();
            this.ContentSelectionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneSelectionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.SelectBusinessProcesses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessSelectionLayout)).EndInit();
            this.BizProcessSelectionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectBizProcCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            this.SelectUsersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIUserSelectionItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserSelectedForCloningCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleImageComboBox)).EndInit();
            this.SettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIExchangeSettingCloneItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridView)).EndInit();
            this.InformationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCopyExchangeWizardTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNextButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInformationPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBatchErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUserCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendWelcomeAlertLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
