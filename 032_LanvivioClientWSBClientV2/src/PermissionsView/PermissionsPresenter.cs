/*
 * Drives the permissions page: when a launch event arrives it stages the workspace's permissions
 * for the selected content, picks a permissions context from the workspace settings and the mix of
 * folders and documents selected, and fills the view with a content list, the groups that already
 * hold permissions and the groups that hold none. Each group row is bound to its business object,
 * so checkbox edits raised through PropertyChanged and the groups picked in the view lead back to
 * workspace objects. The view's ProcessAction event then stages adds and removes, applies the
 * staged set to the server or reverts it, and reloads both group lists after each staging step.
 * The selection, the fetched permissions and groups, and the chosen context live in fields that
 * the launch handler fills before any action uses them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using ILResources = Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.PermissionsView
{
    /// <summary>
    /// Presenter class for Permissions Page
    /// </summary>
    public class PermissionsPresenter : WorkspacePresenter
    {
        #region ctor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">View</param>
        public PermissionsPresenter(IPermissionsView view)
            : base(view)
        {
            // The view is kept under its IPermissionsView type because the handlers below use
            // members the base presenter does not expose, such as the alerts, the group lists and
            // CurrentAction.
            this.mView = view;

            // Must follow the assignment above, since Initialize subscribes to an event on mView.
            this.Initialize();
        }
        #endregion

        #region methods

        private void Initialize()
        {
            // Every Add, AddAll, Remove, RemoveAll, Apply and Cancel request from the page arrives
            // through this one subscription.
            this.mView.ProcessAction += new EventHandler<System.ComponentModel.CancelEventArgs>(this.OnProcessAction);
        }
 
        /// <summary>
        /// Handles LaunchPermissions event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectedPubEventArgs</param>
        private void OnLaunchPermissions(object sender, SelectedPubEventArgs e)
        {
            // Clear all the objects
            this.UnbindAll();

            //Quit if there is nothing
            if (e.SelectedWorkspace == null)
            {
                // The bindings have already been cleared at this point, so returning here leaves
                // no rows mapped to business objects.
                return;
            }

            // keep copy of current workspace
            CurrentWorkspace = e.SelectedWorkspace;
            
            // 4.12 change because this was resulting in the 'Permissions for New Content'
            // window showing all items in the workspace, instead of an arc-generated view
            if (e.PermissionNewContentOnly)
            {
                // The caller's selection is replaced by the workspace's list of newly created
                // content, and every later step works only on that list.
                e.SelectedObjects = e.SelectedWorkspace.GetNewlyCreatedContentList();
            }

            // ignore launch the permissions page if there is no content
            if (e.SelectedObjects == null || e.SelectedObjects.Count < 1)
            {
                // The same check runs again after the replacement above, so an empty new-content
                // list also stops the launch before anything is staged.
                return;
            }

            // Save the currently selected objects
            this.selectedBizObjectsArray = e.SelectedObjects is List<IBusinessObject> ? (e.SelectedObjects as List<IBusinessObject>).ToArray() : e.SelectedObjects as IBusinessObject[];
            // The conflict check runs before staging, so declining the alert leaves the workspace
            // with nothing staged and the page not shown.
            if (e.SelectedWorkspace.IsConflictingPermissionsForContent(selectedBizObjectsArray))
            {
                // warn the user about possible data loss
                if (!this.mView.ShowPermissionsAlert(ILResources.ILResources.Permissions_ConfiltMessage))
                {
                    // do not launch permissions page
                    return;
                }
            }

            //Set the group permissions for the selected content from the server
            //This will enable changes in the permission page to cause no changes to the workspace
            e.SelectedWorkspace.SetStagingPermissions(selectedBizObjectsArray);

            //Update the current permissions context to see folderpermissioning enabled or not
            this.mView.CurrentPermissionsContext = this.UpdateCurrentPermissionContext(e.SelectedWorkspace, selectedBizObjectsArray);
            
            // get the currently selected object(s)
            // convert to flat content list
            if (this.currentPermissionsContext != PermissionsContext.DocumentPermissions)
            {
                // This branch reads currentPermissionsContext, which
                // UpdateCurrentPermissionContext set a moment earlier; in any folder or
                // limited-publisher context the selection is used exactly as chosen, without
                // expanding folders.
                this.selectedItems = this.selectedBizObjectsArray;
            }
            else
            {
                // In the plain document context the workspace supplies a flat content list for the
                // selection, and that list, not the raw selection, is what the page shows and what
                // group permissions are fetched for.
                this.selectedItems = e.SelectedWorkspace.GetFlatContentList(this.selectedBizObjectsArray);
            }

            // ignore launch the permissions page if there is no content
            if (this.selectedItems == null || this.selectedItems.Length < 1)
            {
                // Staging permissions has already happened above, so this early exit comes after
                // SetStagingPermissions was called for the selection.
                this.mView.ShowPermissionsMessage(ILResources.ILResources.GetString("Permissions_NoContent"));

                return;
            }

            // create content uilist
            if (this.currentPermissionsContext != PermissionsContext.DocumentPermissions)
            {
                // Outside the document context the page gets one row per selected object with no
                // folder tree and no bindings.
                this.mView.FlatContentUIList = this.GetContentUIList(this.selectedItems);
            }
            else
            {
                // In the document context the flat list is rebuilt as a tree of folders and
                // documents by GetFlatContentUIList.
                this.mView.FlatContentUIList = this.GetFlatContentUIList(this.selectedItems);
            }

            // get permission information 
            this.LoadPermissions();

            // Set Protect checkbox control
            mView.ShowProtection = CurrentWorkspace.IsDRMEnabled;
            // With DRM off the protection checkbox stays hidden; with DRM on it is shown only when
            // at least one displayed item has content to protect.
            if (CurrentWorkspace.IsDRMEnabled)
            {
                mView.ShowProtection = CurrentWorkspace.IsAnyContentToProtect(this.selectedItems);
            }

            // show the permission screen
            this.mView.ShowPermissions();
        }

        /// <summary>
        /// Picks the page mode from three flags: folder permissioning in the settings, whether
        /// create permission can be applied, and whether the selection holds only folders or only
        /// documents. Example: settings missing, create allowed, two folders selected gives
        /// LimtedPublisherOnly; a mix of a folder and a document matches no branch and stays
        /// DocumentPermissions.
        /// </summary>
        private PermissionsContext UpdateCurrentPermissionContext(IWorkspace exchange, IBusinessObject[]selectedBusinessOBjects)
        {
            // Reset to the default first so that a context chosen on an earlier launch does not
            // survive when no branch below matches.
            this.currentPermissionsContext = PermissionsContext.DocumentPermissions;
            bool folderPermissioningEnabled = false;
            global::Lanvivio.Common.BusinessObject.WorkspaceSettings wsettings = exchange.GetWorkspaceSettings();
            // Missing settings are treated as folder permissioning switched off.
            if (wsettings != null)
            {
                folderPermissioningEnabled = wsettings.FolderPermissioningEnabled;
            }

            // need to find any bizobjcet is of type folder or document
            // See if its coming for document only alert or folder only
            // if for folder, then how it can be document only
            // if for document, make it document only as default

            bool anyFolder = WorkspacePresenter.HasAnyFolder(this.selectedBizObjectsArray);
            // Both flags are read from the saved selection field, which OnLaunchPermissions
            // assigns before calling here; the parameter holds that same array.
            bool anyDocument = WorkspacePresenter.HasAnyDocument(this.selectedBizObjectsArray);
            // Reads the selection passed in, because OnLaunchPermissions assigns this.selectedItems
            // only after this method returns.
            bool applyPermissionPublish = exchange.CanApplyCreatePermissionOnContent(selectedBusinessOBjects);

            //if the user has limited publisher permissions and
            //he only selected folders, he can only apply create permissions
            //to folders
            if ((folderPermissioningEnabled && applyPermissionPublish && 
                !anyDocument) && anyFolder)
            {
                // Folders only, with folder permissioning on and create permission applicable.
                this.currentPermissionsContext = PermissionsContext.FolderPermissionsLP;
            }
            else if ((folderPermissioningEnabled && !applyPermissionPublish &&
                !anyDocument) && anyFolder)
            {
                // Folders only, with folder permissioning on but create permission not applicable.
                this.currentPermissionsContext = PermissionsContext.FolderPermissions;
            }
            else if ((folderPermissioningEnabled && applyPermissionPublish)
                    && anyDocument && !anyFolder)
            {
                // Documents only with folder permissioning on; this branch and the next give the
                // same context whatever the create flag is.
                this.currentPermissionsContext = PermissionsContext.FPDocumentPermissions;
            }
            else if ((folderPermissioningEnabled && !applyPermissionPublish)
                             && anyDocument && !anyFolder)
            {
                this.currentPermissionsContext = PermissionsContext.FPDocumentPermissions;
            }
            else if ((!folderPermissioningEnabled && !applyPermissionPublish) &&
                anyDocument && !anyFolder)
            {
                // Documents only with folder permissioning off; this branch and the next keep the
                // default whatever the create flag is.
                this.currentPermissionsContext = PermissionsContext.DocumentPermissions;
            }
            else if (!folderPermissioningEnabled && applyPermissionPublish &&
                anyDocument && !anyFolder)
            {
                this.currentPermissionsContext = PermissionsContext.DocumentPermissions;
            }
            else if ((!folderPermissioningEnabled && applyPermissionPublish) &&
                !anyDocument && anyFolder)
            {
                // Folders only, with folder permissioning off and create permission applicable;
                // folders only with both flags off falls through to DocumentPermissions.
                this.currentPermissionsContext = PermissionsContext.LimtedPublisherOnly;
            }

            // The same value is kept in the field, because OnLaunchPermissions and the Apply
            // action branch on it later.
            return this.currentPermissionsContext;
        }

        /// <summary>
        /// Loads the group permissions and the groups lists into the view
        /// </summary>
        private void LoadPermissions()
        {
            // Both lists are fetched for the workspace held by CommonData rather than the
            // CurrentWorkspace field, and each call overwrites currentPermissions or
            // currentWorkspaceGroups, which OnProcessAction later passes back to the workspace.
            this.mView.GroupPermissionsList = this.GetGroupPermissonUIObjectList(this.selectedItems,
                CommonData.Instance().CurrentWorkspace);

            this.mView.GroupsList = this.GetGroupUIObjectList(
                this.selectedItems, CommonData.Instance().CurrentWorkspace);
        }

        /// <summary>
        /// Creates the group permisisons list
        /// </summary>
        /// <param name="selectedObjects">IBusinessObject[]</param>
        /// <param name="workspace">IWorkspace</param>
        /// <returns>ICollection</returns>
        private ICollection<GroupPermissionUIObject> GetGroupPermissonUIObjectList(IBusinessObject[] selectedObjects, 
            IWorkspace workspace)
        {
            // member groups that already have permissions
            IList<GroupPermissionUIObject> permissonedGroupsList = new List<GroupPermissionUIObject>();

            // When either argument is null an empty list is returned and currentPermissions keeps
            // whatever an earlier call stored.
            if (selectedObjects != null && workspace != null)
            {
                // Kept in a field so that staging, removing and applying act on the same set of
                // permissions that the rows were built from.
                this.currentPermissions = workspace.GetGroupPermissions(selectedObjects);

                if (this.currentPermissions != null && this.currentPermissions.Length > 0)
                {
                    // iterate though group permissions list for workspace
                    foreach (IGroupPermission groupPermission in this.currentPermissions)
                    {
                        // Entries without a permission or without group details get no row, though
                        // they stay in currentPermissions and are still passed on by RemoveAll and
                        // Apply.
                        if (groupPermission != null && groupPermission.Permission != null)
                        {
                            // first get workspacesUserGroup
                            IWorkspaceUserGroup workspaceUserGroup = groupPermission.WorkspaceUserGroup;
                            if (workspaceUserGroup != null && workspaceUserGroup.GroupDetails != null)
                            {
                                GroupPermissionUIObject groupPermissionObj = 
                                    new GroupPermissionUIObject(groupPermission.DisplayName,
                                    groupPermission.Permission.IsControlAllowed, 
                                    groupPermission.Permission.ProtectionType,
                                    groupPermission.WorkspaceUserGroup.GroupDetails.GroupType, 
                                    groupPermission.CreateAllowed, groupPermission.Permission.IsSeeAllowed,
                                    groupPermission.OverridePermission,
                                    groupPermission.IsOverrideAvailable,
                                    groupPermission.IsControlAvailable,groupPermission.IsCreateAllowedAvailable);
                                // This subscription is what pushes each checkbox edit on a row
                                // back into its group permission.
                                groupPermissionObj.PropertyChanged +=
                                    new System.ComponentModel.PropertyChangedEventHandler(
                                    this.OnPermissionUIObjectPropertyChanged);

                                // Any earlier mapping for this permission is dropped before the
                                // new row is bound, so lookups from either side find only the
                                // newest row.
                                this.unbind(groupPermission);
                                this.bind(groupPermissionObj, groupPermission);

                                permissonedGroupsList.Add(groupPermissionObj);
                            }
                        }
                    }
                }
            }

            // Returns an empty list, never null, when there are no permissions.
            return permissonedGroupsList;
        }

        /// <summary>
        /// Writes one changed row value into the bound group permission; property names not listed
        /// below are ignored.
        /// </summary>
        private void OnPermissionUIObjectPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            GroupPermissionUIObject groupPermissionUIObject = sender as GroupPermissionUIObject;
            if (args == null || groupPermissionUIObject == null)
                return;

            // Rows that were never bound, or whose binding was dropped, change nothing.
            IGroupPermission groupPermission = this.findBusinessObject(groupPermissionUIObject) as IGroupPermission;
            if (groupPermission == null)
                return;

            switch (args.PropertyName)
            {
                case "GroupPermission":
                    // Only PermissionApplied.Full turns the setting on; every other value turns it
                    // off.
                    groupPermission.SetControl(groupPermissionUIObject.GroupPermission == 
                        PermissionApplied.Full);
                    break;
                case "Protection":
                    // The protection value is passed through unchanged.
                    groupPermission.SetProtectionType(groupPermissionUIObject.Protection);
                    break;
                case "AllowCreate":
                    groupPermission.SetCreate(groupPermissionUIObject.AllowCreate == PermissionApplied.Full);
                    break;
                case "AllowOverride":
                    groupPermission.SetOverride(groupPermissionUIObject.AllowOverride == PermissionApplied.Full);
                    break;
                case "AllowSee":
                    groupPermission.SetSee(groupPermissionUIObject.AllowSee == PermissionApplied.Full);
                    break;
            }
        }

        /// <summary>
        /// Returns true only when there is a workspace and a selection, the workspace is
        /// arc-enabled, its settings exist with limited publishing on, and at least one displayed
        /// item is a folder. Example: limited publishing on with documents only gives false.
        /// </summary>
        private bool ShowCreateColumn()
        {
            if (this.CurrentWorkspace == null || this.selectedItems == null ||
                !this.CurrentWorkspace.ArcEnabled)
            {
                return false;
            }

            global::Lanvivio.Common.BusinessObject.WorkspaceSettings settings = this.CurrentWorkspace.GetWorkspaceSettings();
            if (settings == null)
                return false;

            if (!settings.LimitedPublishingEnabled)
                return false;

            // One folder is enough; documents and null entries are skipped.
            foreach (IBusinessObject selected in this.selectedItems)
            {
                if (selected != null && selected is IFolder)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the group uiobject list
        /// </summary>
        /// <param name="selectedObjects">IBusinessObject[]</param>
        /// <param name="workspace">IWorkspace</param>
        /// <returns>ICollection</returns>
        private ICollection<GroupUIObject> GetGroupUIObjectList(IBusinessObject[] selectedObjects, IWorkspace workspace)
        {
            // member groups that already have permissions will be returned by the wsb api
            // at this time, only the member groups that don't have permissions are shown.
            // member user groups   
            IList<GroupUIObject> nonPermissionedGroupsList = new List<GroupUIObject>();

            if (selectedObjects != null && workspace != null)
            {
                // Kept so that AddAll can add every group that held no permission when the list
                // was loaded.
                this.currentWorkspaceGroups = workspace.GetNonPermissionedGroups(selectedObjects);

                if (this.currentWorkspaceGroups != null && this.currentWorkspaceGroups.Length > 0)
                {
                    // iterate though group permissions list for workspace
                    foreach (IWorkspaceUserGroup workspaceUserGroup in this.currentWorkspaceGroups)
                    {
                        if (workspaceUserGroup != null && workspaceUserGroup.GroupDetails != null)
                        {
                            // The row shows the group name and the localized text of the group's
                            // type.
                            GroupUIObject groupPublisherObj = 
                                new GroupUIObject(workspaceUserGroup.GroupDetails.GroupName,
                                ILResources.ILResources.GetEnumString(workspaceUserGroup.GroupDetails.GroupType));

                            // Binding the row lets GetGroupBusinessObjectList turn the groups
                            // picked in the view back into workspace groups.
                            this.unbind(workspaceUserGroup);
                            this.bind(groupPublisherObj, workspaceUserGroup); 

                            nonPermissionedGroupsList.Add(groupPublisherObj);
                        }
                    }
                }
            }
         
            return nonPermissionedGroupsList;
        }

        /// <summary>
        /// Builds one top-level row per object in input order, without parents, children or
        /// bindings.
        /// </summary>
        private UIContentList GetContentUIList(IBusinessObject[] selectedObjects)
        {
            UIContentList selectedContent = new UIContentList();
            foreach (IBusinessObject bo in selectedObjects)
            {
                UIContentItem uiContent = new UIContentItem(bo, null);
                selectedContent.Add(uiContent);
            }
            return selectedContent;
        }

        /// <summary>
        /// Create uilist from flat list
        /// </summary>
        /// <param name="selectedObjects">IBusinessObject[]</param>
        /// <returns>UIContentItem Collection</returns>
        private UIContentList GetFlatContentUIList(IBusinessObject[] selectedObjects)
        {
            // Rebuilds the flat list as a tree: each item is hung under the row of its parent when
            // that row already exists, otherwise its ancestor chain is built and the top-most
            // ancestor becomes a root row. Example: documents D1 in folder A and D2 in folder B,
            // with A and B under root R, give one root R with children A and B.
            UIContentList selectedContent = new UIContentList();
            foreach (IBusinessObject bo in selectedObjects)
            {
                UIContentItem uiContent = new UIContentItem(bo, null);

                // Objects that are neither folders nor documents get no row.
                if (bo is IFolder)
                {
                    // 1) get parent
                    IFolder ifolder = bo as IFolder;
                    // Binding the folder's row is what lets items later in the array find it as
                    // their parent.
                    this.unbind(ifolder);
                    this.bind(uiContent, ifolder);
                    // Only parents bound earlier in the loop or by an earlier GetHierarchy call
                    // are found here, so the order of the input affects how the tree is assembled.
                    UIContentItem uiParent = this.findUIObject(ifolder.Parent) as UIContentItem;
                    if (uiParent != null)
                    {
                        // parent is already created, add to it
                        if (uiParent.Children == null)
                        {
                            uiParent.Children = new UIContentList();
                        }

                        uiParent.Children.Add(uiContent);
                    }
                    else
                    {
                        // 2) if no parent exists, create the hierachy upwards and add the uiContent in there
                        UIContentItem firstToBeAdded = GetHierarchy(ifolder.Parent, uiContent);
                        // In the example above, D2's chain ends at R, which D1 already added as a
                        // root, so the Contains check keeps R from appearing twice.
                        if (firstToBeAdded != null && !selectedContent.Contains(firstToBeAdded))
                        {
                            selectedContent.Add(firstToBeAdded);
                        }
                    }
                }
                else if (bo is IDocument)
                {
                    // 1) get parent
                    IDocument iDoc = bo as IDocument;
                    // Documents are never bound, so a document row can never be found as a parent.
                    UIContentItem uiParent = this.findUIObject(iDoc.Parent) as UIContentItem;
                    if (uiParent != null)
                    {
                        // parent is already created, add to it
                        if (uiParent.Children == null)
                        {
                            uiParent.Children = new UIContentList();
                        }

                        uiParent.Children.Add(uiContent);
                    }
                    else
                    {
                        // 2) if no parent exists, create the hierachy upwards and add the uiContent in there
                        UIContentItem firstToBeAdded = GetHierarchy(iDoc.Parent, uiContent);
                        if (firstToBeAdded != null && !selectedContent.Contains(firstToBeAdded))
                        {
                            selectedContent.Add(firstToBeAdded);
                        }
                    }
                }
            }

            return selectedContent;
        }

        /// <summary>
        /// Walks up the parent chain one folder per call, finding or creating and binding each
        /// folder's row and attaching the row from the level below as its child. It returns the row
        /// of the top-most folder reached, or the given item unchanged when the starting object is
        /// not a folder, null included.
        /// </summary>
        private UIContentItem GetHierarchy(IBusinessObject selectedFolder, UIContentItem currentItem)
        {
            if (selectedFolder is IFolder)
            {
                IFolder folder = (selectedFolder as IFolder);
                
                UIContentItem uiFolder = null;
                // An existing row is reused, so branches whose chains meet at a shared ancestor
                // are joined under one row.
                uiFolder = this.findUIObject(folder) as UIContentItem;
                if (uiFolder == null)
                {
                    uiFolder = new UIContentItem(folder, null);

                    this.unbind(folder);
                    this.bind(uiFolder, folder);
                }

                if (currentItem != null)
                {
                    // add currentItem as child
                    if (uiFolder.Children == null)
                    {
                        uiFolder.Children = new UIContentList();
                    }

                    // The Contains check stops a row from being attached twice when the same chain
                    // is walked again.
                    if (uiFolder.Children != null && !uiFolder.Children.Contains(currentItem))
                    {
                        uiFolder.Children.Add(currentItem);
                    }
                     
                    currentItem = uiFolder;
                }
                else
                {
                    currentItem = uiFolder;
                }

                // A folder without a parent ends the walk, and its row is the root.
                if (folder.Parent == null)
                {
                    return currentItem;
                }
                
                // call the next level for rest of the parents
                currentItem = GetHierarchy(folder.Parent, currentItem);
            }

            return currentItem;
        }

        /// <summary>
        /// on process action from permission
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAction(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Actions run against the workspace held by CommonData, the same one LoadPermissions
            // reads.
            IWorkspace exch = CommonData.Instance().CurrentWorkspace;

            if (exch == null)
            {
                // shouldn't happen
                return;
            }

            // Staging actions fall through to the reload at the end; Apply, Cancel and unknown
            // actions return without reloading.
            switch (this.mView.CurrentAction)
            {
                // The picked group rows are mapped back to workspace groups; with nothing picked
                // the mapping yields null and that null is passed on as is.
                case PermissionAction.Add:
                    // add a group to the files selected
                    exch.AddStagedGroupPermissionToContent(this.selectedBizObjectsArray,
                        this.currentPermissions,
                        this.GetGroupBusinessObjectList(this.mView.SelectedGroups));
                    break;

                // Uses the groups without permissions that the last LoadPermissions fetched.
                case PermissionAction.AddAll:
                    // add all member groups to the file selected
                    exch.AddStagedGroupPermissionToContent(this.selectedBizObjectsArray,
                        this.currentPermissions, this.currentWorkspaceGroups);

                    break;

                // The picked permission rows are mapped back to group permissions before they are
                // removed from the staged set.
                case PermissionAction.Remove:
                    // remove a group from the file selected
                    exch.RemoveStagedGroupPermissionFromContent(this.selectedBizObjectsArray,
                        this.GetGroupPermissionBusinessObjectList(this.mView.SelectedPermissions),
                        this.currentPermissions);
                    break;

                // The full current permission set is passed both as the permissions to remove and
                // as the current set.
                case PermissionAction.RemoveAll:
                    // remove all member groups to the file selected
                    exch.RemoveStagedGroupPermissionFromContent(this.selectedBizObjectsArray,
                        this.currentPermissions, this.currentPermissions);

                    break;

                // Both branches write the staged permissions to the server and differ only in the
                // warning the user must accept first.
                case PermissionAction.Apply:
                    // FPDocumentPermissions is the documents-only context with folder
                    // permissioning on, so it gets the folder-permissions warning.
                    if (this.currentPermissionsContext == PermissionsContext.FPDocumentPermissions)
                    {
                        if (!this.mView.ShowFolderPermissionsWarningMessage())
                        {
                            // Setting Cancel tells the raiser of the event that the apply was
                            // declined and nothing was written.
                            e.Cancel = true;
                            return;
                        }
                        // apply all changes to the server
                        exch.SetContentGroupPermission(this.selectedBizObjectsArray, this.currentPermissions);
                    }
                    else
                    {
                        // Every other context shows the general warning, whose text comes from
                        // GetErrorMessage for the given key.
                        if (!this.mView.ShowPermissionsWarningMessage(this.GetErrorMessage("ContentPermission_Warning_Msg")))
                        {
                            e.Cancel = true;
                            return;
                        }

                        // apply all changes to the server
                        exch.SetContentGroupPermission(this.selectedBizObjectsArray, this.currentPermissions);
                    }
                    // This will mean the information has been saved to the server
                    return;

                // Reverts the staging for the selected content and skips the reload.
                case PermissionAction.Cancel:
                    // revert all the stages permissions
                    exch.RevertStagedPermissionsFromContent(this.selectedBizObjectsArray);

                    return;

                // Unknown actions do nothing.
                default:
                    return;
            }

            // Reloading after a staging change refetches both group lists, refreshes
            // currentPermissions and currentWorkspaceGroups, and rebinds every row.
            this.LoadPermissions();
        }

        /// <summary>
        /// Maps group rows back to workspace groups through their bindings, skipping null rows and
        /// rows with no binding.
        /// </summary>
        private IWorkspaceUserGroup[] GetGroupBusinessObjectList(ICollection<GroupUIObject> contentList)
        {
            List<IWorkspaceUserGroup> bizContentList = new List<IWorkspaceUserGroup>();
            if (contentList == null || contentList.Count < 1)
            {
                // An empty or null input gives null, while input whose rows all fail to resolve
                // gives an empty array.
                return null;
            }

            foreach (GroupUIObject uiGroup in contentList)
            {
                if (uiGroup != null)
                {
                    IWorkspaceUserGroup bizGroup = this.findBusinessObject(uiGroup) as IWorkspaceUserGroup;
                    if (bizGroup != null)
                    {
                        bizContentList.Add(bizGroup);
                    }
                }
            }

            if (bizContentList == null)
            {
                return null;
            }

            return bizContentList.ToArray();
        }

        /// <summary>
        /// Maps permission rows back to group permissions through their bindings, skipping null
        /// rows and rows with no binding; empty or null input gives null.
        /// </summary>
        private IGroupPermission[] GetGroupPermissionBusinessObjectList(ICollection<GroupPermissionUIObject> contentList)
        {
            List<IGroupPermission> bizContentList = new List<IGroupPermission>();
            if (contentList == null || contentList.Count < 1)
            {
                return null;
            }

            foreach (GroupPermissionUIObject uiPermissionedGroup in contentList)
            {
                if (uiPermissionedGroup != null)
                {
                    IGroupPermission bizPermissionedGroup = this.findBusinessObject(uiPermissionedGroup) as IGroupPermission;
                    if (bizPermissionedGroup != null)
                    {
                        bizContentList.Add(bizPermissionedGroup);
                    }
                }
            }

            if (bizContentList == null)
            {
                return null;
            }

            return bizContentList.ToArray();
        }
        #endregion

        #region member variables

        /// <summary>
        /// Set once in the constructor; the view both raises ProcessAction and receives every list
        /// and message.
        /// </summary>
        IPermissionsView mView;
        /// <summary>
        /// The items the page shows: the selection itself outside the document context, or the
        /// workspace's flat list within it.
        /// </summary>
        private IBusinessObject[] selectedItems;
        /// <summary>
        /// The group permissions fetched by the last LoadPermissions, passed to the workspace by
        /// every staging and apply action.
        /// </summary>
        private IGroupPermission[] currentPermissions;
        /// <summary>
        /// The groups without permissions fetched by the last LoadPermissions, used by AddAll.
        /// </summary>
        private IWorkspaceUserGroup[] currentWorkspaceGroups;
        /// <summary>
        /// Set on each launch that has a workspace; the DRM check and ShowCreateColumn read it.
        /// </summary>
        public IWorkspace CurrentWorkspace;
        /// <summary>
        /// The selection as launched, before any flattening, which staging, applying and reverting
        /// act on.
        /// </summary>
        IBusinessObject[] selectedBizObjectsArray;
        /// <summary>
        /// Starts as the document context and is overwritten on every launch that gets past the
        /// conflict alert.
        /// </summary>
        private PermissionsContext currentPermissionsContext = PermissionsContext.DocumentPermissions;
        #endregion
    }
}
