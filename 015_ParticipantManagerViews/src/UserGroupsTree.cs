/*
 * Displays one workspace as the root of a DevExpress tree with its user groups as children, and
 * turns mouse, drag-and-drop and context-menu actions into events for listeners. The constructor
 * creates a UserGroupsPresenter with this view, loads the state icons and localizes the menu
 * captions. ShowGroups rebuilds the tree and UpdateGroup refreshes one child node; each node's Tag
 * holds the workspace or group object that later events pass out in
 * GroupSelectedArg.ContainerSelections. A right-click enables menu items from the actions in
 * CommonData.Instance().CurrentActions, while ShowContextMenuItem toggles their visibility.
 * Several items set CurrentAction, which raises ProcessAction; MarkDeleted must be set before a
 * rebuild to decide whether pending-delete groups are visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using ParticipantManager.Views.Properties;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.ConfigManagerUI;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using ParticipantManager.Presenters;

namespace ParticipantManager.Views
{
    /// <summary>
    /// Derived container for the tree of groups.
    /// </summary>
    public partial class UserGroupsTree : DevExpress.XtraEditors.XtraUserControl, IUserGroups
    {
        /// <summary>
        /// Created in the constructor with this view and exposed read-only through Presenter.
        /// </summary>
        private UserGroupsPresenter m_presenter;
        /// <summary>
        /// Backing field for CurrentAction; assign through the property so that ProcessAction is
        /// raised.
        /// </summary>
        private AvailableActions currentAction;
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UserGroupsTree()
        {
            // Set before any Resources string is read below, so every caption resolves in the
            // current thread's culture.
            Resources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Must run first: it creates imagesGroups, the bar items and colGroupName, which the
            // rest of the constructor changes.
            InitializeComponent();

            // Created after InitializeComponent, so any control the presenter reaches through this
            // view already exists.
            m_presenter = new UserGroupsPresenter(this);

            // The trailing numbers are the indexes that ShowGroups, UpdateGroup and
            // GetStateImageIndex compute, so inserting or reordering an image here shifts every
            // state icon. Group icons come in blocks of four per GroupType (plain, added, deleted,
            // modified); for example GroupType 1 with status Updated gives 1 * 4 + 3 = 7,
            // GroupBuyerMod.
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupWrkspc); //0
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupWrkspcAdd); //1
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupWrkspcDel); //2
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupWrkspcMod); //3

            // Block for GroupType 1, indexes 4 to 7.
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupBuyer); //4
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupBuyerAdd); //5
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupBuyerDel); //6
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupBuyerMod); //7

            // Block for GroupType 2, indexes 8 to 11.
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupCollab); //8
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupCollabAdd); //9
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupCollabDel); //10
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.GroupCollabMod); //11

            //Arc workspace image
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.WorkspaceArc); //12
           
            //Buyer/sell side workspace image
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.Workspace5x); //13

            //Secured arc workspace images
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.securedarcworkspace); //14
            // Indexes 15 and 16 are returned by GetStateImageIndex for Arc workspaces with HTML
            // view enabled or with secure HTML view.
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.HtmlEnabledWorkspace); //15
            imagesGroups.Images.Add(global::ParticipantManager.Views.Properties.Resources.HtmlEnabledSecuredArcWorkspace); //16

            // These localized captions replace the fixed captions set in InitializeComponent.
            barmenu_AddUser.Caption = Resources.UGT_CMenuNewUser;
            barmenu_AddGroup.Caption = Resources.UGT_CMenuNewGroup;
            barmenu_DeleteGroup.Caption = Resources.UGT_CMenuDelGroup;
            barmenu_EditGroup.Caption = Resources.UGT_CMenuEditGroup;
            barmenu_Export.Caption = Resources.UGT_CMenuExportUsers;
            barmenu_Import.Caption = Resources.UGT_CMenuImportUsers;
            barmenu_PasteUsers.Caption = Resources.UGT_CMenuPasteUsers;
            barmenu_UndelGroup.Caption = Resources.UGT_CMenuUndoDelete;
            barmenu_SetPermission.Caption = Resources.UGT_SetPermissions;
            barmenu_EditGroupOrExchangeCustomFieldValues.Caption = Resources.UGT_EditCustomFieldValues;

            colGroupName.Caption = Resources.UGT_ColumnGroupName;

            barItem_Open.Caption = Resources.UGT_Open;
            barItem_FreezeExchange.Caption = Resources.UGT_FreezeExchange;
            barItem_NewFolder.Caption = Resources.UGT_NewFolder;
            barItem_NewLinkedFolder.Caption = Resources.UGT_NewLinkedFolder;
            // The linked-folder item starts disabled and hidden. ShowContextMenuItem with
            // AddLinkedFolder can make it visible again, but nothing here enables it, so it would
            // show greyed.
            barItem_NewLinkedFolder.Enabled = false;
            barItem_NewLinkedFolder.Visibility = BarItemVisibility.Never;
            barItem_ConfigureCustomFields.Caption = Resources.UGT_ConfigureCustomFields;
            barItem_CopyThisExchange.Caption = Resources.UGT_CopyThisExchange;
            barItem_RemoveUsers.Caption = Resources.UGT_RemoveUsers;
            barItem_SynchronizeUsers.Caption = Resources.UGT_SynchronizeUsers;
            barItem_ViewUpdateSettings.Caption = Resources.UGT_ViewUpdateSettings;
            barItem_CloseExchange.Caption = Resources.UGT_CloseExchange;
            barItem_DownloadAllFiles.Caption = Resources.UGT_Download;
        }

        /// <summary>
        /// Does nothing when the message is null or empty; otherwise shows a modal error box with a
        /// single OK button.
        /// </summary>
        public void ShowErrorMessage(String title, String errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ILMessageBox.Show(errorMessage, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, new string[] { Lanvivio.Common.ILResources.ILResources.MB_BtnOk });
            }
        }

        #endregion

        #region event rising members

        /// <summary>
        /// Raised from nodeSelected with a single tag, and from treeListGroups_SelectionChanged
        /// with the tags of every selected node.
        /// </summary>
        public event EventHandler<GroupSelectedArg> GroupSelected;
        /// <summary>
        /// Raised only when participants are dropped onto a node whose Tag is not null.
        /// </summary>
        public event EventHandler<GroupSelectedArg> DropParticipants;
        public event EventHandler<EventArgs> AddUser;
        public event EventHandler<EventArgs> PasteUser;
        public event EventHandler<EventArgs> AddGroup;
        public event EventHandler<EventArgs> EditGroup;
        public event EventHandler<EventArgs> DeleteGroup;
        public event EventHandler<EventArgs> UndeleteGroup;
        public event EventHandler<EventArgs> ImportUsers;
        public event EventHandler<EventArgs> ExportUsers;
        /// <summary>
        /// Raised while dragging participants over a node; a handler sets Allow on the argument to
        /// permit a copy drop.
        /// </summary>
        public event EventHandler<GroupSelectedArg> DragOverObj;
        public event EventHandler<EventArgs> SetPermission;
        public event EventHandler<EventArgs> EditGroupCustomFieldValues;
        /// <summary>
        /// Raised on every assignment to CurrentAction, even when the value does not change.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        #endregion
        #region properties and methods

        /// <summary>
        /// Accessor for the corresponding presenter
        /// </summary>
        public UserGroupsPresenter Presenter
        {
            get { return m_presenter; }
        }


        /// <summary>
        /// Reports only this control's own Visible flag.
        /// </summary>
        public bool CtrlVisible
        {
            get { return Visible; }
        }

        /// <summary>
        /// Show the the current groups in the current workspace
        /// </summary>
        /// <param name="workspace">The current workspace</param>
        /// <param name="groups">The curent list of groups</param>
        public void ShowGroups(IUIWorkspace workspace, IUIWorkspaceUserGroup[] groups)
        {
            // Cleared first, so a null workspace leaves the tree empty.
            this.treeListGroups.Nodes.Clear();
            if (workspace == null) return;
            // add the workspace as the root node
            TreeListNode rootNode = treeListGroups.AppendNode(workspace, null, workspace);
            rootNode.SetValue(0, workspace.ToString());
            rootNode.StateImageIndex = GetStateImageIndex(workspace);

            if (groups != null)
            {
                foreach (IUIWorkspaceUserGroup group in groups)
                {
                    // Shows GroupName, falling back to Name when GroupName is null; the group
                    // itself is stored as the Tag for UpdateGroup, drag-and-drop and selection
                    // events.
                    TreeListNode node = treeListGroups.AppendNode(new object[] { (group.GroupName != null ? group.GroupName : group.Name) }, rootNode, group);
                    // Icon index is GroupType * 4 plus a status offset: Added 1,
                    // PENDING_WORKSPACE_DELETE 2, Updated 3, any other status 0. For example
                    // GroupType 2 pending delete gives 8 + 2 = 10, GroupCollabDel. UpdateGroup
                    // repeats this formula, so change both together.
                    node.StateImageIndex = (group.GroupType * 4) +
                                   (group.DisplayStatus == ChangeStatus.Added ? 1 : group.DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE ? 2 : group.DisplayStatus == ChangeStatus.Updated ? 3 : 0);
                    // Pending-delete groups are visible only while markDeleted is true; other
                    // nodes keep their default visibility.
                    if (group.DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE) node.Visible = markDeleted;
                }
                // Expansion happens only when a group list was supplied.
                rootNode.ExpandAll();
            }

            // When the rebuild leaves no focused node, the root gets focus, so later ShowAddGroup
            // and ShowEditGroup calls have a focused node to re-announce.
            if (treeListGroups.FocusedNode == null)
            {
                treeListGroups.FocusedNode = rootNode;
            }
        }

        /// <summary>
        /// Non-Arc workspaces get 13. For Arc: secure Arc without secure HTML view gives 14; else
        /// HTML view enabled without secure HTML view gives 15; else secure HTML view gives 16;
        /// otherwise 12. For example an Arc workspace that is secure and has secure HTML view fails
        /// the first two tests and returns 16.
        /// </summary>
        private int GetStateImageIndex(IUIWorkspace workspace)
        {
            if (workspace.IsArc())
            {
                if(workspace.IsArcSecure() && !workspace.IsSecureHtmlView())
                    return 14;
                else if (workspace.IsHtmlViewEnabled() && !workspace.IsSecureHtmlView())
                    return 15; // HTML+ Arc             
                else if (workspace.IsSecureHtmlView())
                    return 16; // HTML+ Arc               
                else 
                    return 12;
            }
            else
                return 13;
        }

        /// <summary>
        /// Updates the display name in the tree for a group that has been renamed
        /// </summary>
        /// <param name="group">the group that was renamed</param>
        public void UpdateGroup(IUIWorkspaceUserGroup group)
        {
            // With no root node there are no groups to update.
            if (treeListGroups.Nodes == null || treeListGroups.Nodes.FirstNode == null)
                return;

            TreeListNode selectedNode = treeListGroups.FocusedNode;
            // Only the direct children of the root are searched, so the workspace node itself is
            // never matched; groups are compared by their Group property, not by reference.
            foreach (TreeListNode node in treeListGroups.Nodes.FirstNode.Nodes)
            {
                if ((node.Tag as IUIWorkspaceUserGroup).Group == group.Group)
                {
                    // Same display-text rule as ShowGroups.
                    node.SetValue(0, (group.GroupName != null ? group.GroupName : group.Name));

                    // Same icon formula and pending-delete visibility rule as ShowGroups.
                    node.StateImageIndex = (group.GroupType * 4) +
                                   (group.DisplayStatus == ChangeStatus.Added ? 1 : group.DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE ? 2 : group.DisplayStatus == ChangeStatus.Updated ? 3 : 0);
                    if (group.DisplayStatus == ChangeStatus.PENDING_WORKSPACE_DELETE) node.Visible = markDeleted;
                    // When the updated node is not the focused one, only its text and icon change
                    // and no selection event is raised.
                    if (selectedNode != node)
                    {
                        break;
                    }
                    //Ensure that the tree redraws correctly to have edited row highlighted
                    treeListGroups.FocusedNode = null;
                    treeListGroups.FocusedNode = node;
                    treeListGroups_SelectionChanged(this, EventArgs.Empty);
                    break;
                }
            }

        }

        /// <summary>
        /// launch the add group dialog
        /// </summary>
        /// <param name="workspace">The current workspace</param>
        public void ShowAddGroup(IUIWorkspace workspace)
        {
            // The dialog is modal; after it closes the focused node is announced again through
            // GroupSelected so listeners can refresh.
            AddGroupView form = new AddGroupView(workspace);
            form.ShowDialog(this);

            if (treeListGroups.FocusedNode != null)
            {
                nodeSelected(treeListGroups.FocusedNode);
            }
        }

        /// <summary>
        /// launch the group edit dialog
        /// </summary>
        /// <param name="workspace">The current workspace</param>
        /// <param name="group">the selected group</param>
        public void ShowEditGroup(IUIWorkspace workspace, IUIWorkspaceUserGroup group)
        {
            // Same pattern as ShowAddGroup, with the dialog opened on the existing group.
            AddGroupView form = new AddGroupView(workspace, group);
            form.ShowDialog(this);

            if (treeListGroups.FocusedNode != null)
            {
                nodeSelected(treeListGroups.FocusedNode);
            }
        }

        /// <summary>
        /// Read by ProcessAction handlers to learn which menu command was chosen.
        /// </summary>
        public AvailableActions CurrentAction
        {
            get
            {
                return currentAction;
            }
            set
            {
                currentAction = value;
                if (ProcessAction != null)
                    ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// launches the group delete dialog
        /// </summary>
        /// <param name="workspace">The current workspace</param>
        /// <param name="group">The selected group</param>
        /// <param name="isUndelete">Is the group being restored</param>
        public void PromptDeleteGroup(IUIWorkspace workspace, IUIWorkspaceUserGroup group, bool isUndelete)
        {
            // The same view serves delete and undelete, chosen by isUndelete; the focused node is
            // announced again once ShowForm returns.
            RemoveGroupView removeGroup = new RemoveGroupView(workspace, group, isUndelete);
            removeGroup.ShowForm(this);

            //Ensure NumExternalUsers is updated
            if (treeListGroups.FocusedNode != null)
            {
                nodeSelected(treeListGroups.FocusedNode);
            }
        }

        /// <summary>
        /// launches the settings window
        /// </summary>
        /// <param name="name">The name of the selected entity</param>
        public void ShowSettings(string name)
        {
            // Opens the settings window for the LDAP adapter on the named entity, flagged as a
            // child launch and shown modally over this control.
            var settingsForm = new MainForm(AdapterType.LDAP, name);
            settingsForm.IsChildLaunch = true;
            settingsForm.ShowDialog(this);
        }

        /// <summary>
        /// Accessor for whether the tree has focus
        /// </summary>
        public bool HasFocus
        {
            get
            {
                // ContainsFocus is true when this control or any child control, such as the tree,
                // has focus.
                return base.ContainsFocus;
            }            
        }

        #endregion

        /// <summary>
        /// Does nothing without subscribers or a node; otherwise sends a one-element array holding
        /// the node's Tag, which is null when the Tag is not an IUIObject, and shows a wait cursor
        /// while handlers run.
        /// </summary>
        private void nodeSelected(TreeListNode node)
        {
            if (GroupSelected != null && node != null)
            {
                this.Cursor = Cursors.WaitCursor;
                GroupSelectedArg e = new GroupSelectedArg();
                e.ContainerSelections= new[]{node.Tag as IUIObject};
                GroupSelected(this, e);
                this.Cursor = Cursors.Default;
            }
        }

    
        /// <summary>
        /// Focus changes alone raise nothing; listeners hear about them through SelectionChanged or
        /// nodeSelected.
        /// </summary>
        private void treeListGroups_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only data stored as an IUIParticipant[] is handled. e.X and e.Y are screen coordinates,
        /// so they are converted to tree client coordinates before hit testing.
        /// </summary>
        private void treeListGroups_DragDrop(object sender, DragEventArgs e)  
         {
             IUIParticipant[] participants = (IUIParticipant[])e.Data.GetData(typeof(IUIParticipant[]));

             if (participants != null)
             {
                 // add the event
                 Point pt = treeListGroups.PointToClient(new Point(e.X, e.Y));
                 DevExpress.XtraTreeList.TreeListHitInfo hi = treeListGroups.CalcHitInfo(pt);
                 if (hi.Node != null && hi.Node.Tag != null && DropParticipants != null)
                 {
                     // A Tag that is not an IUIWorkspaceUserGroup arrives as a null entry in
                     // ContainerSelections.
                     var arg = new GroupSelectedArg
                     {
                         Participants = participants,
                         ContainerSelections = new[] { hi.Node.Tag as IUIWorkspaceUserGroup }
                     };
                     // The tree, not this control, is passed on as the sender.
                     DropParticipants(sender, arg);
                 }
             }
         }

        /// <summary>
        /// The effect is Copy only when a DragOverObj handler sets Allow on a node under the
        /// cursor; no participant data, no node or no handler all give None.
        /// </summary>
        private void treeListGroups_DragOver(object sender, DragEventArgs e)
        {
            IUIParticipant[] participants = (IUIParticipant[])e.Data.GetData(typeof(IUIParticipant[]));

            if (participants != null)
            {
                // add the event
                Point pt = treeListGroups.PointToClient(new Point(e.X, e.Y));
                DevExpress.XtraTreeList.TreeListHitInfo hi = treeListGroups.CalcHitInfo(pt);
                if (DragOverObj != null && hi.Node != null)
                {
                    var arg = new GroupSelectedArg()
                    {
                        ContainerSelections = new[] { hi.Node.Tag as IUIObject },
                        Participants = participants
                    };
                    DragOverObj(sender, arg);

                    e.Effect = arg.Allow ? DragDropEffects.Copy : DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
           
        }

        /// <summary>
        /// False by default, so pending-delete groups stay hidden until MarkDeleted is set. The
        /// property is write-only and only affects nodes built by later ShowGroups or UpdateGroup
        /// calls.
        /// </summary>
        bool markDeleted = false;

        public bool MarkDeleted
        {
            set { markDeleted = value; }
        }
        // Unselect nodes except selected node. For selected nodes, 
        // parent node should be deselected and child node should be selected. TFS id: 43800
        private void unselectNodes(TreeListNode selectedNode)
        {
            // Keeps the root and its groups from being selected together: clicking the root
            // deselects all of its children, and clicking a child deselects the root. For example,
            // with the root and group A selected, a ctrl-click on group B leaves only A and B
            // selected.
            if (selectedNode != null)
            {
                if (selectedNode.ParentNode == null)
                {
                    for (int i = 0; i < selectedNode.Nodes.Count; i++)
                    {
                        selectedNode.Nodes[i].Selected = false;
                    }
                }
                else
                {
                    if (selectedNode.ParentNode.Selected)
                        selectedNode.ParentNode.Selected = false;
                }
            }
        }
        /// <summary>
        /// Coordinates come from the tree's own event, so they are already tree client coordinates.
        /// </summary>
        private void treeListGroups_MouseDown(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            DevExpress.XtraTreeList.TreeListHitInfo hi = treeListGroups.CalcHitInfo(pt);
            if (hi.Node != null)
            {
                // When the clicked node is already focused but the tree lacks focus, setting
                // FocusedNode would change nothing, so nodeSelected announces the node directly.
                if(!treeListGroups.HasFocus && treeListGroups.FocusedNode == hi.Node)
                {
                    nodeSelected(hi.Node);
                }
                else
                {
                treeListGroups.FocusedNode = hi.Node;
                }
                treeListGroups.Focus();
            }
        }

        /// <summary>
        /// When user doesn't click on any node.No nodes should be selected. Task 8267.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListGroups_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);

            DevExpress.XtraTreeList.TreeListHitInfo hi = treeListGroups.CalcHitInfo(pt);
            // Left clicks on a node apply the root-versus-child selection rule; clicks outside any
            // node do nothing.
            if (hi.Node != null & e.Button == MouseButtons.Left)
            {
                unselectNodes(hi.Node);
            }
            else if (hi.Node != null && e.Button == MouseButtons.Right)
            {
                // Enabled states are recomputed on every right-click from the shared action list,
                // not from the clicked node, except Import, which depends only on whether the node
                // is the workspace root.
                var currentActions = CommonData.Instance().CurrentActions;
                barmenu_AddUser.Enabled = currentActions.Contains(AvailableActions.AddUser);
                barmenu_AddGroup.Enabled = currentActions.Contains(AvailableActions.AddGroup);
                barmenu_DeleteGroup.Enabled = currentActions.Contains(AvailableActions.Delete);
                barmenu_UndelGroup.Enabled = currentActions.Contains(AvailableActions.Undelete);
                barmenu_EditGroup.Enabled = currentActions.Contains(AvailableActions.GROUP_PROPERTIES);
                barmenu_PasteUsers.Enabled = currentActions.Contains(AvailableActions.Paste);
                barmenu_SetPermission.Enabled = currentActions.Contains(AvailableActions.SetGroupPermissions);
                // Enabled when either the group or the exchange custom-field action is available.
                barmenu_EditGroupOrExchangeCustomFieldValues.Enabled = currentActions.Contains(AvailableActions.UpdateCustomFieldValues) || currentActions.Contains(AvailableActions.UpdateExchangeCustomFieldValues);

                barmenu_Import.Enabled = hi.Node.Tag is IUIWorkspace;

                barItem_FreezeExchange.Enabled = currentActions.Contains(AvailableActions.FreezeExchangeItems);
                barItem_ConfigureCustomFields.Enabled = currentActions.Contains(AvailableActions.DefineCustomFields);
                barItem_RemoveUsers.Enabled = currentActions.Contains(AvailableActions.RemoveUsersAcrossExchange);
                barItem_SynchronizeUsers.Enabled = currentActions.Contains(AvailableActions.SynchronizeUsersAcrossExchange);
                barItem_ViewUpdateSettings.Enabled = currentActions.Contains(AvailableActions.ViewUpdateWorkspaceSettings);
                barItem_CloseExchange.Enabled = currentActions.Contains(AvailableActions.CloseExchangeWizard);

                // Delete and Undelete are hidden when disabled, while the other items stay visible
                // but greyed.
                barmenu_DeleteGroup.Visibility = barmenu_DeleteGroup.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                barmenu_UndelGroup.Visibility = barmenu_UndelGroup.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The point is converted from this control's client coordinates to screen
                // coordinates for the popup.
                popupMenu_Group.ShowPopup(this.PointToScreen(pt));
            }

        }
        /// <summary>
        /// Like the other menu forwarders, raises its event only when it has subscribers and passes
        /// on the original sender and click arguments.
        /// </summary>
        private void barmenu_AddUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (AddUser != null)
            {
                AddUser(sender, e);
            }
        }

        private void barmenu_PasteUsers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (PasteUser != null)
            {
                PasteUser(sender, e);
            }
        }

        private void barmenu_AddGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (AddGroup != null)
            {
                AddGroup(sender, e);
            }
        }

        private void barmenu_EditGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (EditGroup != null)
            {
                EditGroup(sender, e);
            }
        }

        private void barmenu_DeleteGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DeleteGroup != null)
            {
                DeleteGroup(sender, e);
            }
        }

        private void barmenu_Import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ImportUsers != null)
            {
                ImportUsers(sender, e);
            }
        }

        private void barmenu_Export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ExportUsers != null)
            {
                ExportUsers(sender, e);
            }
        }

        private void barmenu_UndelGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (UndeleteGroup != null)
            {
                UndeleteGroup(sender, e);
            }
        }

        /// <summary>
        /// Double-clicking the control raises EditGroup, the same event as the Edit Group menu
        /// item, but with plain EventArgs.
        /// </summary>
        private void UserGroupsTree_DoubleClick(object sender, EventArgs e)
        {
            if (EditGroup != null)
            {
                EditGroup(sender, e);
            }
        }

        /// <summary>
        /// Entering the control triggers no action.
        /// </summary>
        private void UserGroupsTree_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes EventArgs.Empty instead of the click arguments, as does the custom-field handler
        /// below.
        /// </summary>
        private void barmenu_SetPermission_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SetPermission != null)
            {
                SetPermission(sender, EventArgs.Empty);
            }
        }

        private void barmenu_EditGroupCustomFieldValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (EditGroupCustomFieldValues != null)
            {
                EditGroupCustomFieldValues(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps an action to one menu item and changes only its visibility; actions without a case
        /// are ignored and Enabled is left to the right-click logic. The mapping differs from the
        /// right-click enabling: here SetGroupPermissions controls the Edit Group item and
        /// SetPermissionToContent the Set Permission item, and only UpdateCustomFieldValues reaches
        /// the custom-field item.
        /// </summary>
        public void ShowContextMenuItem (AvailableActions action, bool show)
        {          
            BarButtonItem item = null;
            switch(action)
            {
                case AvailableActions.AddFolder:
                    item = barItem_NewFolder;
                    break;
                case AvailableActions.AddLinkedFolder:
                    item = barItem_NewLinkedFolder;
                    break;
                case AvailableActions.AddUser:
                    item = barmenu_AddUser;
                    break;
                case AvailableActions.AddGroup:
                    item = barmenu_AddGroup;
                    break;
                case AvailableActions.RemoveUsersAcrossExchange:
                    item = barItem_RemoveUsers;
                    break;
                case AvailableActions.SynchronizeUsersAcrossExchange:
                    item = barItem_SynchronizeUsers;
                    break;
                case AvailableActions.PasteParticipants:
                    item = barmenu_PasteUsers;
                    break;
                case AvailableActions.IMPORT_PARTICIPANT:
                    item = barmenu_Import;
                    break;
                case AvailableActions.ACTION_PM_EXPORT:
                    item = barmenu_Export;
                    break;
                case AvailableActions.DownloadDocuments:
                    item = barItem_DownloadAllFiles;
                    break;
                case AvailableActions.Open:
                    item = barItem_Open;
                    break;
                case AvailableActions.FreezeExchangeItems:
                    item = barItem_FreezeExchange;
                    break;
                case AvailableActions.SetGroupPermissions:
                    item = barmenu_EditGroup;
                    break;
                case AvailableActions.CloseExchangeWizard:
                    item = barItem_CloseExchange;
                    break;
                case AvailableActions.ViewUpdateWorkspaceSettings:
                    item = barItem_ViewUpdateSettings;
                    break;
                case AvailableActions.SetPermissionToContent:
                    item = barmenu_SetPermission;
                    break;
                case AvailableActions.DefineCustomFields:
                    item = barItem_ConfigureCustomFields;
                    break;
                case AvailableActions.UpdateCustomFieldValues:
                    item = barmenu_EditGroupOrExchangeCustomFieldValues;
                    break;
                case AvailableActions.CopyWorkspace:
                    item = barItem_CopyThisExchange;
                    break;
            }

            if (item != null)
                item.Visibility = show ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// These handlers raise no event of their own; setting CurrentAction raises ProcessAction,
        /// whose handlers read CurrentAction to learn the command.
        /// </summary>
        private void barItem_FreezeExchange_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.FreezeExchangeItems;
        }

        private void barItem_ConfigureCustomFields_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.DefineCustomFields;
        }

        private void barItem_RemoveUsers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.RemoveUsersAcrossExchange;
        }

        private void barItem_SynchronizeUsers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.SynchronizeUsersAcrossExchange;
        }

        private void barItem_ViewUpdateSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.ViewUpdateWorkspaceSettings;
        }

        private void barItem_CloseExchange_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CurrentAction = AvailableActions.CloseExchangeWizard;
        }

        /// <summary>
        /// Collects the Tag of every selected node in selection order. An empty selection still
        /// raises GroupSelected with an empty array. UpdateGroup also calls this handler directly.
        /// </summary>
        private void treeListGroups_SelectionChanged(object sender, EventArgs e)
        {
            if (GroupSelected != null && treeListGroups.Selection != null)
            {
                this.Cursor = Cursors.WaitCursor;
                var arg = new GroupSelectedArg();
                var selections = new List<IUIObject>();
                foreach (TreeListNode node in treeListGroups.Selection)
                {
                    selections.Add(node.Tag as IUIObject);
                }
                arg.ContainerSelections = selections.ToArray();
                GroupSelected(this, arg);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A column drag whose drop index is negative is marked invalid and refused; other drag
        /// objects and non-negative indexes are left for the tree to decide.
        /// </summary>
        private void treeListGroups_DragObjectOver(object sender, DevExpress.XtraTreeList.DragObjectOverEventArgs e)
        {
            if (e.DragObject is DevExpress.XtraTreeList.Columns.TreeListColumn)
            { 
                // we don't allow column headers to be dragged over this treelist
                if (e.DropInfo.Index < 0)
                    e.DropInfo.Valid = false;
            }
        }
    }
}
