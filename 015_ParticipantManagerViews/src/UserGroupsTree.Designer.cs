namespace ParticipantManager.Views
{
    partial class UserGroupsTree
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserGroupsTree));
            this.treeListGroups = new DevExpress.XtraTreeList.TreeList();
            this.colGroupName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barmenu_AddUser = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_AddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_EditGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_DeleteGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Import = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Export = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_PasteUsers = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_UndelGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_SetPermission = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_EditGroupOrExchangeCustomFieldValues = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_Open = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_FreezeExchange = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_NewFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_NewLinkedFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_ConfigureCustomFields = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_CopyThisExchange = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_RemoveUsers = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_SynchronizeUsers = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_ViewUpdateSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_CloseExchange = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_DownloadAllFiles = new DevExpress.XtraBars.BarButtonItem();
            this.imagesGroups = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu_Group = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeListGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Group)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListGroups
            // 
            this.treeListGroups.AllowDrop = true;
            this.treeListGroups.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colGroupName});
            this.treeListGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListGroups.KeyFieldName = "";
            this.treeListGroups.Location = new System.Drawing.Point(0, 0);
            this.treeListGroups.MenuManager = this.barManager1;
            this.treeListGroups.Name = "treeListGroups";
            this.treeListGroups.BeginUnboundLoad();
            this.treeListGroups.AppendNode(new object[] {
            null}, -1);
            this.treeListGroups.EndUnboundLoad();
            this.treeListGroups.OptionsBehavior.AutoChangeParent = false;
            this.treeListGroups.OptionsBehavior.Editable = false;
            this.treeListGroups.OptionsBehavior.ResizeNodes = false;
            this.treeListGroups.OptionsMenu.EnableColumnMenu = false;
            this.treeListGroups.OptionsMenu.EnableFooterMenu = false;
            this.treeListGroups.OptionsSelection.InvertSelection = true;
            this.treeListGroups.OptionsSelection.MultiSelect = true;
            this.treeListGroups.OptionsView.ShowIndicator = false;
            this.treeListGroups.ParentFieldName = "";
            this.treeListGroups.Size = new System.Drawing.Size(221, 315);
            this.treeListGroups.StateImageList = this.imagesGroups;
            this.treeListGroups.TabIndex = 1;
            this.treeListGroups.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.treeListGroups_DragObjectOver);
            this.treeListGroups.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListGroups_MouseDown);
            this.treeListGroups.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeListGroups_MouseUp);
            this.treeListGroups.SelectionChanged += new System.EventHandler(this.treeListGroups_SelectionChanged);
            this.treeListGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListGroups_DragOver);
            this.treeListGroups.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListGroups_FocusedNodeChanged);
            this.treeListGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListGroups_DragDrop);
            // 
            // colGroupName
            // 
            this.colGroupName.Caption = "Workspace Groups";
            this.colGroupName.FieldName = "Workspace Groups";
            this.colGroupName.MinWidth = 37;
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.OptionsColumn.AllowEdit = false;
            this.colGroupName.OptionsColumn.ReadOnly = true;
            this.colGroupName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.colGroupName.Visible = true;
            this.colGroupName.VisibleIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barmenu_AddUser,
            this.barmenu_AddGroup,
            this.barmenu_EditGroup,
            this.barmenu_DeleteGroup,
            this.barmenu_Import,
            this.barmenu_Export,
            this.barmenu_PasteUsers,
            this.barmenu_UndelGroup,
            this.barmenu_SetPermission,
            this.barmenu_EditGroupOrExchangeCustomFieldValues,
            this.barItem_Open,
            this.barItem_FreezeExchange,
            this.barItem_NewFolder,
            this.barItem_NewLinkedFolder,
            this.barItem_ConfigureCustomFields,
            this.barItem_CopyThisExchange,
            this.barItem_RemoveUsers,
            this.barItem_SynchronizeUsers,
            this.barItem_ViewUpdateSettings,
            this.barItem_CloseExchange,
            this.barItem_DownloadAllFiles});
            this.barManager1.MaxItemId = 20;
            // 
            // barmenu_AddUser
            // 
            this.barmenu_AddUser.Caption = "Add Participant...";
            this.barmenu_AddUser.Id = 0;
            this.barmenu_AddUser.Name = "barmenu_AddUser";
            this.barmenu_AddUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_AddUser_ItemClick);
            // 
            // barmenu_AddGroup
            // 
            this.barmenu_AddGroup.Caption = "Add Group...";
            this.barmenu_AddGroup.Id = 1;
            this.barmenu_AddGroup.Name = "barmenu_AddGroup";
            this.barmenu_AddGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_AddGroup_ItemClick);
            // 
            // barmenu_EditGroup
            // 
            this.barmenu_EditGroup.Caption = "Edit Group...";
            this.barmenu_EditGroup.Id = 2;
            this.barmenu_EditGroup.Name = "barmenu_EditGroup";
            this.barmenu_EditGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_EditGroup_ItemClick);
            // 
            // barmenu_DeleteGroup
            // 
            this.barmenu_DeleteGroup.Caption = "Delete Group";
            this.barmenu_DeleteGroup.Id = 3;
            this.barmenu_DeleteGroup.Name = "barmenu_DeleteGroup";
            this.barmenu_DeleteGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_DeleteGroup_ItemClick);
            // 
            // barmenu_Import
            // 
            this.barmenu_Import.Caption = "Import Participants...";
            this.barmenu_Import.Id = 4;
            this.barmenu_Import.Name = "barmenu_Import";
            this.barmenu_Import.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barmenu_Import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Import_ItemClick);
            // 
            // barmenu_Export
            // 
            this.barmenu_Export.Caption = "Export Participants...";
            this.barmenu_Export.Id = 5;
            this.barmenu_Export.Name = "barmenu_Export";
            this.barmenu_Export.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barmenu_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Export_ItemClick);
            // 
            // barmenu_PasteUsers
            // 
            this.barmenu_PasteUsers.Caption = "Paste Participants";
            this.barmenu_PasteUsers.Id = 6;
            this.barmenu_PasteUsers.Name = "barmenu_PasteUsers";
            this.barmenu_PasteUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_PasteUsers_ItemClick);
            // 
            // barmenu_UndelGroup
            // 
            this.barmenu_UndelGroup.Caption = "Undelete Group";
            this.barmenu_UndelGroup.Id = 7;
            this.barmenu_UndelGroup.Name = "barmenu_UndelGroup";
            this.barmenu_UndelGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_UndelGroup_ItemClick);
            // 
            // barmenu_SetPermission
            // 
            this.barmenu_SetPermission.Caption = "set permissions";
            this.barmenu_SetPermission.Id = 8;
            this.barmenu_SetPermission.Name = "barmenu_SetPermission";
            this.barmenu_SetPermission.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_SetPermission_ItemClick);
            // 
            // barmenu_EditGroupOrExchangeCustomFieldValues
            // 
            this.barmenu_EditGroupOrExchangeCustomFieldValues.Caption = "Edit custom field Values";
            this.barmenu_EditGroupOrExchangeCustomFieldValues.Id = 9;
            this.barmenu_EditGroupOrExchangeCustomFieldValues.Name = "barmenu_EditGroupOrExchangeCustomFieldValues";
            this.barmenu_EditGroupOrExchangeCustomFieldValues.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_EditGroupCustomFieldValues_ItemClick);
            // 
            // barItem_Open
            // 
            this.barItem_Open.Caption = "open";
            this.barItem_Open.Enabled = false;
            this.barItem_Open.Id = 10;
            this.barItem_Open.Name = "barItem_Open";
            // 
            // barItem_FreezeExchange
            // 
            this.barItem_FreezeExchange.Caption = "freeze Exchange items";
            this.barItem_FreezeExchange.Id = 11;
            this.barItem_FreezeExchange.Name = "barItem_FreezeExchange";
            this.barItem_FreezeExchange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FreezeExchange_ItemClick);
            // 
            // barItem_NewFolder
            // 
            this.barItem_NewFolder.Caption = "new folder";
            this.barItem_NewFolder.Enabled = false;
            this.barItem_NewFolder.Id = 12;
            this.barItem_NewFolder.Name = "barItem_NewFolder";
            // 
            // barItem_NewLinkedFolder
            // 
            this.barItem_NewLinkedFolder.Caption = "new Linked folder";
            this.barItem_NewLinkedFolder.Enabled = false;
            this.barItem_NewLinkedFolder.Id = 13;
            this.barItem_NewLinkedFolder.Name = "barItem_NewLinkedFolder";
            // 
            // barItem_ConfigureCustomFields
            // 
            this.barItem_ConfigureCustomFields.Caption = "configure custom fields";
            this.barItem_ConfigureCustomFields.Id = 14;
            this.barItem_ConfigureCustomFields.Name = "barItem_ConfigureCustomFields";
            this.barItem_ConfigureCustomFields.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ConfigureCustomFields_ItemClick);
            // 
            // barItem_CopyThisExchange
            // 
            this.barItem_CopyThisExchange.Caption = "copy this exchange";
            this.barItem_CopyThisExchange.Enabled = false;
            this.barItem_CopyThisExchange.Id = 15;
            this.barItem_CopyThisExchange.Name = "barItem_CopyThisExchange";
            // 
            // barItem_RemoveUsers
            // 
            this.barItem_RemoveUsers.Caption = "remove users";
            this.barItem_RemoveUsers.Id = 16;
            this.barItem_RemoveUsers.Name = "barItem_RemoveUsers";
            this.barItem_RemoveUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_RemoveUsers_ItemClick);
            // 
            // barItem_SynchronizeUsers
            // 
            this.barItem_SynchronizeUsers.Caption = "synchronize users";
            this.barItem_SynchronizeUsers.Id = 17;
            this.barItem_SynchronizeUsers.Name = "barItem_SynchronizeUsers";
            this.barItem_SynchronizeUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_SynchronizeUsers_ItemClick);
            // 
            // barItem_ViewUpdateSettings
            // 
            this.barItem_ViewUpdateSettings.Caption = "view update settings";
            this.barItem_ViewUpdateSettings.Id = 18;
            this.barItem_ViewUpdateSettings.Name = "barItem_ViewUpdateSettings";
            this.barItem_ViewUpdateSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewUpdateSettings_ItemClick);
            // 
            // barItem_CloseExchange
            // 
            this.barItem_CloseExchange.Caption = "Close Exchange";
            this.barItem_CloseExchange.Id = 19;
            this.barItem_CloseExchange.Name = "barItem_CloseExchange";
            this.barItem_CloseExchange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_CloseExchange_ItemClick);
            // 
            // barItem_DownloadAllFiles
            // 
            this.barItem_DownloadAllFiles.Caption = "download all files";
            this.barItem_DownloadAllFiles.Enabled = false;
            this.barItem_DownloadAllFiles.Id = 20;
            this.barItem_DownloadAllFiles.Name = "barItem_DownloadAllFiles";
            // 
            // imagesGroups
            // 
            this.imagesGroups.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesGroups.ImageStream")));
            // 
            // popupMenu_Group
            // 
            this.popupMenu_Group.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_Open),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_FreezeExchange),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_NewFolder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_NewLinkedFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_AddUser, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_AddGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_RemoveUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_SynchronizeUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_PasteUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_DeleteGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_UndelGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_EditGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_ViewUpdateSettings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_CloseExchange, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_SetPermission),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Import),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Export),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_ConfigureCustomFields, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_EditGroupOrExchangeCustomFieldValues),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_CopyThisExchange, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_DownloadAllFiles, true)});
            this.popupMenu_Group.Manager = this.barManager1;
            this.popupMenu_Group.Name = "popupMenu_Group";
            // 
            // UserGroupsTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListGroups);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UserGroupsTree";
            this.Size = new System.Drawing.Size(221, 315);
            this.DoubleClick += new System.EventHandler(this.UserGroupsTree_DoubleClick);
            this.Enter += new System.EventHandler(this.UserGroupsTree_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.treeListGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Group)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListGroups;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGroupName;
        private DevExpress.Utils.ImageCollection imagesGroups;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barmenu_AddUser;
        private DevExpress.XtraBars.BarButtonItem barmenu_AddGroup;
        private DevExpress.XtraBars.BarButtonItem barmenu_EditGroup;
        private DevExpress.XtraBars.BarButtonItem barmenu_DeleteGroup;
        private DevExpress.XtraBars.PopupMenu popupMenu_Group;
        private DevExpress.XtraBars.BarButtonItem barmenu_Import;
        private DevExpress.XtraBars.BarButtonItem barmenu_Export;
        private DevExpress.XtraBars.BarButtonItem barmenu_PasteUsers;
        private DevExpress.XtraBars.BarButtonItem barmenu_UndelGroup;
        private DevExpress.XtraBars.BarButtonItem barmenu_SetPermission;
        private DevExpress.XtraBars.BarButtonItem barmenu_EditGroupOrExchangeCustomFieldValues;
        private DevExpress.XtraBars.BarButtonItem barItem_Open;
        private DevExpress.XtraBars.BarButtonItem barItem_FreezeExchange;
        private DevExpress.XtraBars.BarButtonItem barItem_NewFolder;
        private DevExpress.XtraBars.BarButtonItem barItem_NewLinkedFolder;
        private DevExpress.XtraBars.BarButtonItem barItem_ConfigureCustomFields;
        private DevExpress.XtraBars.BarButtonItem barItem_CopyThisExchange;
        private DevExpress.XtraBars.BarButtonItem barItem_RemoveUsers;
        private DevExpress.XtraBars.BarButtonItem barItem_SynchronizeUsers;
        private DevExpress.XtraBars.BarButtonItem barItem_ViewUpdateSettings;
        private DevExpress.XtraBars.BarButtonItem barItem_CloseExchange;
        private DevExpress.XtraBars.BarButtonItem barItem_DownloadAllFiles;
    }
}
