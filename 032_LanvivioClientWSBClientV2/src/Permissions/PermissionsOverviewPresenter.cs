/*
 * Drives a permissions dialog for the content selected in a workspace, turning that selection into
 * group permission rows, a per-workspace aggregate row and a content tree for the view. A launch
 * event resets state, stages permissions on the selection, loads the groups and picks the
 * permission options to offer. Edits on group rows or on the aggregate row are written straight to
 * the bound business objects or to the workspace. Dirty-object notifications push business changes
 * back to the rows, with a flag that keeps those writes from echoing back. The view's Apply,
 * Cancel and FilterChanged actions then commit, revert or recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using System.ComponentModel;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.Permissions
{
    /// <summary>
    /// Add Permissions Overview Presenter
    /// </summary>
    public class PermissionsOverviewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Kept so Initialize can subscribe to the view's ProcessAction event, which the base
        /// constructor does not do.
        /// </summary>
        private IPermissionsOverview mView = null;
        private IWorkspace currentWorkspace = null;
        /// <summary>
        /// The selection of the current launch. OnProcessAction later commits or reverts staged
        /// permissions for exactly these objects.
        /// </summary>
        private IBusinessObject[] selectedBizObjectsArray = null;
        /// <summary>
        /// Set to true only inside UpdateCurrentPermissionContext, so each launch must clear it
        /// first.
        /// </summary>
        private bool warnMultiDocumentPermissionWithFP = false;
        /// <summary>
        /// Read both when choosing the permission options and when Apply decides whether to ask for
        /// confirmation.
        /// </summary>
        private bool folderPermissionsEnabled = false;
        /// <summary>
        /// Filled as a side effect of GetGroupPermissonUIObjectList and later passed to
        /// SetContentGroupPermission on Apply.
        /// </summary>
        private IGroupPermission[] currentPermissions = null;
        /// <summary>
        /// Both PropertyChanged handlers check this flag, so values copied from business objects
        /// into rows are not written back through the setters.
        /// </summary>
        private bool isUpdating = false; // When this flag is set updating is in progress.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">IPermissionsOverview</param>
        public PermissionsOverviewPresenter(IPermissionsOverview view)
            : base(view)
        {
            // Assigned before Initialize runs, because Initialize attaches a handler to this view.
            this.mView = view;
            Initialize();
        }

        /// <summary>
        /// Initialiation
        /// </summary>
        private void Initialize()
        {
            // Three inputs drive the presenter: the shared launch event, dirty-object
            // notifications and the view's button actions.
            CommonData.Instance().LaunchPermissions += new EventHandler<SelectedPubEventArgs>(OnLaunchPermissions);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            mView.ProcessAction += new EventHandler<System.ComponentModel.CancelEventArgs>(OnProcessAction);
        }

        /// <summary>
        /// New list menu was clicked.  Launch the permissions dialog with list as the first selected option.
        /// </summary>
        /// <param name="sender">SelectedPubEventArgs</param>
        /// <param name="e">SelectedPubEventArgs</param>
        private void OnLaunchPermissions(object sender, SelectedPubEventArgs e)
        {
            // Runs before the workspace check, so even an aborted launch leaves no bindings from
            // the previous one.
            UnbindAll();
            // Abort if there is no selected workspace
            if (e.SelectedWorkspace == null)
            { return; }
            // Cleared here because UpdateContentUIObject's counterpart,
            // UpdateCurrentPermissionContext, only ever sets it to true.
            warnMultiDocumentPermissionWithFP = false;
            currentWorkspace = e.SelectedWorkspace;

            // This is the currently staged or newly created content objects.
            if (e.PermissionNewContentOnly)
            {
                // In new-content-only mode the caller's selection is replaced by the workspace's
                // newly created content.
                e.SelectedObjects = e.SelectedWorkspace.GetNewlyCreatedContentList();
            }

            // Abort if they came through without any content staged or newly created items
            if (e.SelectedObjects == null || e.SelectedObjects.Count < 1)
            {
                // None of the returns before SetStagingPermissions needs a revert, because nothing
                // has been staged yet.
                mView.ShowPermissionsMessage(GetErrorMessage("Permissions_NoNewContent"), false, true, null);
                return;
            }

            // A list is copied into an array and an array passes through unchanged. Any other
            // collection type yields null here.
            selectedBizObjectsArray = e.SelectedObjects is List<IBusinessObject> ?
                (e.SelectedObjects as List<IBusinessObject>).ToArray() : e.SelectedObjects as IBusinessObject[];

            // If the user answers No to the conflict prompt, the launch stops before anything is
            // staged.
            if (e.SelectedWorkspace.IsConflictingPermissionsForContent(selectedBizObjectsArray))
            { // This should only be shown there content for selected objects have permission applied
                // and group permissions.
                if (!mView.ShowPermissionsMessage(GetErrorMessage("Permissions_ConfiltMessage"), true, false,
                       new string[] { ILResources.MB_BtnYes, ILResources.MB_BtnNo }))
                { return; }
            }

            // The flat list is used both to block multi-selections and, later, to build the
            // document tree in the view.
            IBusinessObject[] flatContent = e.SelectedWorkspace.GetFlatContentList(selectedBizObjectsArray);

            // Runs only when folder permissioning is off and the launch is not add-only. Example:
            // two folders selected whose flat content is empty are blocked, while a single
            // selected object always goes through.
            if (!e.SelectedWorkspace.GetWorkspaceSettings().FolderPermissioningEnabled
                && !e.IsAllowAddOnly)
            {
                // this is in here to keep runtime behavior for old workspaces after upgrade which
                // are basically exchanges and don't have FP scheme defined.
                // if one doc is selected allow them to go to the permissions dialog, if more than one is selected block them
                if (selectedBizObjectsArray != null
                    && selectedBizObjectsArray.Length > 1
                    && (flatContent == null || flatContent.Length < 1))
                {
                    mView.ShowPermissionsMessage(GetErrorMessage("Permissions_NoContent"), false, true, null);
                    return;
                }
            }

            // Set the staging permissions.
            e.SelectedWorkspace.SetStagingPermissions(selectedBizObjectsArray);

            // Load Permissions
            LoadPermissions();

            folderPermissionsEnabled = false;
            global::Lanvivio.Common.BusinessObject.WorkspaceSettings settings = e.SelectedWorkspace.GetWorkspaceSettings();
            if (settings != null)
            {
                folderPermissionsEnabled = settings.FolderPermissioningEnabled;
            }

            if (e.IsAllowAddOnly)
            {
                // Add-only launches offer just the Add option over a flat, unnested list of the
                // selection and skip the branch logic entirely.
                mView.CurrentPermissionOptions = new List<PermissionOptions> { PermissionOptions.Add };
                mView.FlatContentUIList = GetContentUIList(selectedBizObjectsArray);
                mView.IsDocumentPermissions = false;
            }
            else
            {
                // This call may also set the flat content list, the document flag and the
                // multi-document warning flag on the view and presenter.
                mView.CurrentPermissionOptions = UpdateCurrentPermissionContext(e.SelectedWorkspace, selectedBizObjectsArray, flatContent);
            }

            // This flag is set only inside UpdateCurrentPermissionContext when documents without
            // folders are selected and folder permissions are on; cancelling here reverts the
            // staging.
            if (warnMultiDocumentPermissionWithFP)
            {
                if (!mView.ShowPermissionsMessage(GetErrorMessage("FP_PermisionSelectedDocuments"), true, false, new string[] { GetErrorMessage("FP_Override"), GetErrorMessage("MB_BtnCancel") }))
                {
                    // Permissions were already staged on the selection, so declining the override
                    // prompt must undo the staging before leaving.
                    e.SelectedWorkspace.RevertStagedPermissionsFromContent(selectedBizObjectsArray);
                    return;
                }
            }

            // Runs after the group rows are loaded and after any warning has been accepted, so the
            // aggregate reflects the final staged state.
            UpdateAggregatedPermissions();

            mView.ShowPermissionOverview();
        }


        /// <summary>
        /// Builds one summary row for the workspace from the permissions that apply to the view's
        /// filtered groups. It leaves the view unchanged when there is no workspace or no
        /// permission set is returned.
        /// </summary>
        private void UpdateAggregatedPermissions()
        {
            if (currentWorkspace == null)
            {
                return;
            }

            // The filtered UI rows are first mapped back to their bound business objects, so rows
            // with no binding do not count.
            GroupPermissionSet permissionSet = currentWorkspace.GetPermissionApplied(GetGroupPermissonBizObjectList(mView.FilteredGroupPermissionsList));
            if (permissionSet == null)
            {
                return;
            }

            UIPermissionContentItem permissionContentItem = new UIPermissionContentItem(
                currentWorkspace.DisplayName,
                false, // Workspace will always be permission enabled.
                currentWorkspace.DisplayStatus, string.Empty,
                permissionSet.PrintProtectPermission,
                permissionSet.ProtectPermission,
                permissionSet.SeePermission,
                permissionSet.ControlPermission,
                permissionSet.CreateAllowedPermission,
                permissionSet.OverridePermission);

            // Edits on this summary row are spread across every filtered group through
            // SetEditedPermissionToContent. A new row is built on each call.
            permissionContentItem.PropertyChanged += new PropertyChangedEventHandler(this.OnPermissionContentItemPropertyChanged);

            if (permissionContentItem != null)
            {
                mView.AggregatedPermissionSet = permissionContentItem;
            }
        }

        /// <summary>
        /// Reacts to edits on the aggregate row. It ignores them while isUpdating is set and stops
        /// at the first missing piece of context.
        /// </summary>
        private void OnPermissionContentItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Do not have the ability to hook up in-db object to the permission set.
            // So do not have the ability to update the permission.  We just set it for the currently selected
            // objects.
            if (currentWorkspace == null)
            {
                return;
            }

            UIPermissionContentItem permissionContentItem = sender as UIPermissionContentItem;

            if (permissionContentItem == null)
            {
                return;
            }

            ICollection<GroupPermissionUIObject> uiPermissionsList = mView.FilteredGroupPermissionsList;

            if (uiPermissionsList == null)
            {
                return;
            }

            IGroupPermission[] groupPermissonBizObjectList = this.GetGroupPermissonBizObjectList(uiPermissionsList);
            if (groupPermissonBizObjectList == null)
            {
                return;
            }

            // The changed property name selects which permission type is written.
            SetEditedPermissionToContent(currentWorkspace, e.PropertyName, permissionContentItem, groupPermissonBizObjectList);
        }

        /// <summary>
        /// Maps a property name of the aggregate row to a PermissionOptionType and applies it to
        /// every given group. A value of Full becomes true and any other value becomes false.
        /// Unknown names, such as an Add column, are ignored.
        /// </summary>
        private void SetEditedPermissionToContent(IWorkspace exchange, string permissionName, UIPermissionContentItem permissionUIContentItem, IGroupPermission[] groupPermissonBizObjectList)
        {
            if (exchange == null || String.IsNullOrEmpty(permissionName) || permissionUIContentItem == null || groupPermissonBizObjectList == null)
            {
                return;
            }

            switch (permissionName)
            {
                case "See":
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.See, permissionUIContentItem.See == PermissionApplied.Full ? true : false);
                    break;
                case "Control":
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.Control, permissionUIContentItem.Control == PermissionApplied.Full ? true : false);
                    break;
                case "Protect":
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.Protect, permissionUIContentItem.Protect == PermissionApplied.Full ? true : false);
                    break;
                case "PreventPrint":
                    // The row's PreventPrint column maps to the PrintProtect type, and
                    // AllowOverride maps to Override.
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.PrintProtect, permissionUIContentItem.PreventPrint == PermissionApplied.Full ? true : false);
                    break;
                case "AllowCreate":
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.AllowCreate, permissionUIContentItem.AllowCreate == PermissionApplied.Full ? true : false);
                    break;
                case "AllowOverride":
                    exchange.SetPermissionApplied(groupPermissonBizObjectList, PermissionOptionType.Override, permissionUIContentItem.AllowOverride == PermissionApplied.Full ? true : false);
                    break;
            }
        }

        /// <summary>
        /// Coverting from UI Obejcts to Biz Objects
        /// </summary>
        /// <param name="uiPermissionsList"></param>
        /// <returns></returns>
        private IGroupPermission[] GetGroupPermissonBizObjectList(ICollection<GroupPermissionUIObject> uiPermissionsList)
        {
            // Null input gives null. An empty collection gives an empty array, which callers treat
            // as valid.
            if (uiPermissionsList == null)
            {
                return null;
            }

            List<IGroupPermission> groupPermissonBizObjectList = new List<IGroupPermission>();

            foreach (GroupPermissionUIObject uiPermissionsObject in uiPermissionsList)
            {
                if (uiPermissionsObject == null)
                { continue; }

                // Rows with no bound business object, or whose bound object is not a group
                // permission, are skipped. Example: three rows, one null and one unbound, give an
                // array of one.
                IGroupPermission bizPermissionsObject = this.findBusinessObject(uiPermissionsObject) as IGroupPermission;

                if (bizPermissionsObject != null)
                {
                    groupPermissonBizObjectList.Add(bizPermissionsObject);
                }
            }

            return groupPermissonBizObjectList.ToArray();
        }


        /// <summary>
        /// Gets the group permissions and loads the Permissiosn pane
        /// </summary>
        private void LoadPermissions()
        {
            // Besides filling the view, this refreshes currentPermissions, which Apply later
            // commits.
            mView.GroupPermissionsList = this.GetGroupPermissonUIObjectList(selectedBizObjectsArray, currentWorkspace);
        }

        /// <summary>
        /// Gets the list of group Permission UI Objects
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private ICollection<GroupPermissionUIObject> GetGroupPermissonUIObjectList(IBusinessObject[] selectedObjects, IWorkspace workspace)
        {
            // Always returns a list, possibly empty, and never null.
            ICollection<GroupPermissionUIObject> uiPermissionsList = new List<GroupPermissionUIObject>();

            if (selectedObjects != null && workspace != null)
            {
                currentPermissions = workspace.GetGroupPermissions(selectedObjects);

                if (currentPermissions != null && currentPermissions.Length > 0)
                {
                    foreach (IGroupPermission bizPermissionsObject in currentPermissions)
                    {
                        if (bizPermissionsObject == null)
                            continue;

                        GroupPermissionDetails groupPermissionDetails = bizPermissionsObject.GetGroupPermissionDetails();

                        GroupPermissionUIObject uiPermissionsObject = new GroupPermissionUIObject(
                            (bizPermissionsObject.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT) ? GetErrorMessage("ALL_USERS_CURRENT_FUTURE_GROUP") : groupPermissionDetails.DisplayName,
                            groupPermissionDetails.ControlAllowed,
                            groupPermissionDetails.ProtectionType,
                            groupPermissionDetails.WorkspaceGroupType,
                            groupPermissionDetails.CreateAllowed,
                            groupPermissionDetails.SeeAllowed,
                            groupPermissionDetails.OverridePermission,
                            groupPermissionDetails.IsOverrideAvailable,
                            groupPermissionDetails.IsControlAvailable,
                            groupPermissionDetails.IsCreateAllowedAvailable);

                        // The handler is attached before binding. Construction has already
                        // finished, so the constructor's values raise nothing.
                        uiPermissionsObject.PropertyChanged += new PropertyChangedEventHandler(this.OnPermissionUIObjectPropertyChanged);
                        // Any earlier binding of this business object is removed first, so lookups
                        // from it reach the newly created row.
                        unbind(bizPermissionsObject);
                        bind(uiPermissionsObject, bizPermissionsObject);
                        uiPermissionsList.Add(uiPermissionsObject);
                    }
                }
            }

            return uiPermissionsList;
        }

        /// <summary>
        /// Pushes a single edited group row into its bound business object, one setter per
        /// property. Edits arriving while isUpdating is set are ignored.
        /// </summary>
        private void OnPermissionUIObjectPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (isUpdating)
            {
                return;
            }

            GroupPermissionUIObject uiObject = sender as GroupPermissionUIObject;
            if (args == null || uiObject == null)
            {
                return;
            }

            IGroupPermission biz = this.findBusinessObject(uiObject) as IGroupPermission;
            if (biz == null)
            {
                return;
            }

            switch (args.PropertyName)
            {
                case "GroupPermission":
                    // The row's GroupPermission column carries the Control permission. Full
                    // becomes true and any other value becomes false.
                    biz.SetControl(uiObject.GroupPermission == PermissionApplied.Full);
                    break;
                case "Protection":
                    // Protection is passed as it is, while the other columns are reduced to a
                    // Full-or-not boolean.
                    biz.SetProtectionType(uiObject.Protection);
                    break;
                case "AllowCreate":
                    biz.SetCreate(uiObject.AllowCreate == PermissionApplied.Full);
                    break;
                case "AllowOverride":
                    biz.SetOverride(uiObject.AllowOverride == PermissionApplied.Full);
                    break;
                case "AllowSee":
                    biz.SetSee(uiObject.AllowSee == PermissionApplied.Full);
                    break;
            }
        }

        /// <summary>
        /// When a button has been clicked on the Permissions pane, we will pick up the event here.
        /// When cancel is called, we will return the permissions back to their original state
        /// When apply is hit though we will leave them be.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAction(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Uses the shared current workspace rather than the workspace stored at launch.
            IWorkspace exchange = CommonData.Instance().CurrentWorkspace;

            if (exchange == null)
            {
                return;
            }

            switch (mView.CurrentAction)
            {
                case PermissionAction.Apply:
                    if (folderPermissionsEnabled)
                    {
                        // With folder permissioning on, a Cancel answer reports back through
                        // e.Cancel and skips the commit.
                        if (!mView.ShowPermissionsMessage(GetErrorMessage("ContentPermission_Warning_Msg"), true, false,
                               new string[] { GetErrorMessage("MB_BtnOk"), GetErrorMessage("MB_BtnCancel") }))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Commits the group permissions loaded at launch, which the row handlers have
                    // edited in place, onto the launch's selection.
                    exchange.SetContentGroupPermission(selectedBizObjectsArray, currentPermissions);

                    break;

                case PermissionAction.Cancel:
                    // Undoes the staging done at launch for the same selection.
                    exchange.RevertStagedPermissionsFromContent(selectedBizObjectsArray);
                    break;

                case PermissionAction.FilterChanged:
                    // A new filter changes which groups feed the summary row, so it is rebuilt.
                    UpdateAggregatedPermissions();
                    break;
            }
        }

        /// <summary>
        /// Returns a list of the Permissions options contexts that are active based on what is current selected.
        /// Also updates mFlatContentUIList with the correct list for the selected items.
        /// </summary>
        /// <returns></returns>
        private ICollection<PermissionOptions> UpdateCurrentPermissionContext(IWorkspace exchange, IBusinessObject[] selectedBizObjectsArray, IBusinessObject[] flatContent)
        {
            // The method parameter hides the field of the same name, and the launch passes the
            // field itself.
            List<PermissionOptions> ctx = new List<PermissionOptions>();

            mView.IsArcExchange = exchange.ArcEnabled;
            bool foldersSelected = WorkspacePresenter.HasAnyFolder(selectedBizObjectsArray);
            bool docsSelected = WorkspacePresenter.HasAnyDocument(selectedBizObjectsArray);
            bool canApplyCreate = exchange.CanApplyCreatePermissionOnContent(selectedBizObjectsArray);
            bool isDrmEnabled = exchange.IsDRMEnabled;

            // This condition holds whenever folder permissioning is off, whatever canApplyCreate
            // is, so only See and Control are offered over the document tree.
            if ((!folderPermissionsEnabled && !canApplyCreate) || (!folderPermissionsEnabled && canApplyCreate))
            { // display doc permissions
                ctx.AddRange(new List<PermissionOptions> { PermissionOptions.See, PermissionOptions.Control });
                if (flatContent != null && flatContent.Length > 0)
                {
                    mView.FlatContentUIList = GetFlatContentUIList(flatContent);
                }
                mView.IsDocumentPermissions = true;

                if (isDrmEnabled)
                {
                    // With DRM on, the Protected option is kept only if some flat content can be
                    // protected.
                    isDrmEnabled = exchange.IsAnyContentToProtect(flatContent);
                }
            } 
            else if (folderPermissionsEnabled && !canApplyCreate)
            {
                // Folder selections take priority over documents. If neither is selected, no
                // option is added and the view's content list is left unchanged.
                if (foldersSelected)
                { // folder permissions
                    ctx.AddRange(new List<PermissionOptions> 
                    {   PermissionOptions.See,
                        PermissionOptions.Control,
                        PermissionOptions.Override
                    });
                    // Folder permissions show the selection as a flat list rather than a nested
                    // tree.
                    mView.FlatContentUIList = GetContentUIList(selectedBizObjectsArray);
                    mView.IsDocumentPermissions = false;

                } 
                else if (docsSelected)
                { // document permissions
                    // Choosing documents while folder permissioning is on triggers the override
                    // warning in OnLaunchPermissions.
                    warnMultiDocumentPermissionWithFP = true;
                    ctx.AddRange(new List<PermissionOptions> 
                    {   PermissionOptions.See,
                        PermissionOptions.Control,
                        PermissionOptions.Override
                    });
                    if (flatContent != null && flatContent.Length > 0)
                    {
                        mView.FlatContentUIList = GetFlatContentUIList(flatContent);
                    }
                    mView.IsDocumentPermissions = true;

                    if (isDrmEnabled)
                    {
                        isDrmEnabled = exchange.IsAnyContentToProtect(flatContent);
                    }
                }
            }
            else if (folderPermissionsEnabled && canApplyCreate)
            {
                // This branch matches the one above except that folders also get the Add option.
                if (foldersSelected)
                { // folder permissions
                    ctx.AddRange(new List<PermissionOptions> 
                    {   PermissionOptions.See,
                        PermissionOptions.Control,
                        PermissionOptions.Override,
                        PermissionOptions.Add
                    });
                    mView.FlatContentUIList = GetContentUIList(selectedBizObjectsArray);
                    mView.IsDocumentPermissions = false;
                }
                else if (docsSelected)
                { // document permissions
                    warnMultiDocumentPermissionWithFP = true;
                    ctx.AddRange(new List<PermissionOptions> 
                    {   PermissionOptions.See,
                        PermissionOptions.Control,
                        PermissionOptions.Override
                    });
                    if (flatContent != null && flatContent.Length > 0)
                    {
                        mView.FlatContentUIList = GetFlatContentUIList(flatContent);
                    }
                    mView.IsDocumentPermissions = true;

                    if (isDrmEnabled)
                    {
                        isDrmEnabled = exchange.IsAnyContentToProtect(flatContent);
                    }
                }
            }

            // In the folder cases the workspace DRM flag is used as it is. Example: folder
            // permissioning on, create allowed, a folder selected and DRM on gives See, Control,
            // Override, Add and Protected.
            if (isDrmEnabled)
            {
                ctx.Add(PermissionOptions.Protected);
            }
            return ctx;
        }

        /// <summary>
        /// Builds one top-level item per selected object, with no nesting and no binding.
        /// </summary>
        private UIContentList GetContentUIList(IBusinessObject[] selectedObjects)
        {
            UIContentList mainList = new UIContentList();
            foreach (IBusinessObject item in selectedObjects)
            {
                UIContentItem contentListItem = new UIContentItem(item, null);
                mainList.Add(contentListItem);
            }
            return mainList;
        }

        /// <summary>
        /// Builds a tree of folders and documents from the flat content. Each item is attached
        /// under its parent's existing item when one is bound, and otherwise GetHierarchy builds
        /// the missing ancestors. Objects that are neither folders nor documents are skipped.
        /// </summary>
        private UIContentList GetFlatContentUIList(IBusinessObject[] selectedObjects)
        {
            UIContentList mainList = new UIContentList();
            foreach (IBusinessObject item in selectedObjects)
            {
                UIContentItem contentListItem = new UIContentItem(item, null);
                if (item is IFolder)
                {
                    IFolder currentContentFolder = item as IFolder;
                    // Only folders are bound, because only folders can later be found as the
                    // parent of another item.
                    unbind(currentContentFolder);
                    bind(contentListItem, currentContentFolder);
                    // findUIObject sees the bindings made by bind, including ancestors that
                    // GetHierarchy created for earlier items.
                    UIContentItem existingListItem = findUIObject(currentContentFolder.Parent) as UIContentItem;

                    if (existingListItem != null)
                    {
                        if (existingListItem.Children == null)
                        {
                            existingListItem.Children = new UIContentList();
                        }
                        existingListItem.Children.Add(contentListItem);
                    }
                    else
                    {
                        // Example: document D in folder B under root folder A, with nothing bound
                        // yet, gives A containing B containing D, and A is added to the main list
                        // once. A later document in B then finds B's item directly.
                        UIContentItem parentListItem = GetHierarchy(currentContentFolder.Parent, contentListItem);
                        if (parentListItem != null)
                        {
                            // Several chains can lead up to the same root, so the root is added
                            // only once.
                            if (!mainList.Contains(parentListItem))
                            {
                                mainList.Add(parentListItem);
                            }
                        }
                    }
                }
                else if (item is IDocument)
                {
                    IDocument currentContentDocument = item as IDocument;
                    UIContentItem existingListItem = findUIObject(currentContentDocument.Parent) as UIContentItem;

                    if (existingListItem != null)
                    {
                        if (existingListItem.Children == null)
                        {
                            existingListItem.Children = new UIContentList();
                        }
                        existingListItem.Children.Add(contentListItem);
                    }
                    else
                    {
                        UIContentItem parentListItem = GetHierarchy(currentContentDocument.Parent, contentListItem);
                        if (parentListItem != null)
                        {
                            if (!mainList.Contains(parentListItem))
                            {
                                mainList.Add(parentListItem);
                            }
                        }
                    }
                }
            }
            return mainList;
        }

        /// <summary>
        /// Walks up from a folder, reusing or creating and binding an item for each ancestor and
        /// linking the child beneath it. It returns the topmost item reached. A non-folder argument
        /// returns the current item unchanged, so content under a non-folder parent stays at the
        /// top level.
        /// </summary>
        private UIContentItem GetHierarchy(IBusinessObject selectedFolder, UIContentItem currentItem)
        {
            if (selectedFolder is IFolder)
            {
                IFolder childFolder = selectedFolder as IFolder;
                UIContentItem contentListItem = null;
                contentListItem = findUIObject(childFolder) as UIContentItem;
                if (contentListItem == null)
                {
                    contentListItem = new UIContentItem(childFolder, null);
                    unbind(childFolder);
                    bind(contentListItem, childFolder);
                }
                // When there is no child to link, the folder's own item becomes the current item.
                if (currentItem != null)
                {
                    if (contentListItem.Children == null)
                    {
                        contentListItem.Children = new UIContentList();
                    }
                    // The check stops the same child from being linked twice when the ancestor was
                    // already reached through another item.
                    if (contentListItem.Children != null && !contentListItem.Children.Contains(currentItem))
                    {
                        contentListItem.Children.Add(currentItem);
                    }
                    currentItem = contentListItem;
                }
                else
                {
                    currentItem = contentListItem;
                }

                // A folder with no parent is the root, so its item is returned as the top of the
                // chain.
                if (childFolder.Parent == null)
                {
                    return currentItem;
                }

                currentItem = GetHierarchy(childFolder.Parent, currentItem);
            }

            return currentItem;
        }

        /// <summary>
        /// We will always update Dirty objects on the UI thread.
        /// </summary>
        /// <param name="bizObjectList"></param>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            // A null or empty notification returns early, and the aggregate row is then not
            // rebuilt.
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }

            foreach (IBusinessObject item in bizObjectList)
            {
                if (item == null)
                {
                    continue;
                }

                // Only changed objects that are bound to a group permission row are refreshed.
                // Other dirty objects are ignored here.
                GroupPermissionUIObject permissionUIObject = this.findUIObject(item) as GroupPermissionUIObject;

                if (permissionUIObject != null)
                {
                    UpdateContentUIObject(item as IGroupPermission, permissionUIObject);
                }
            }

            // The summary row is rebuilt after every non-empty notification, even when no row
            // matched.
            UpdateAggregatedPermissions();
        }

        /// <summary>
        /// Copies the business object's current flags and availability into the row. The copies run
        /// inside the isUpdating window, so the PropertyChanged events they raise are not applied
        /// back to the business object.
        /// </summary>
        private void UpdateContentUIObject(IGroupPermission permissionBizObject, GroupPermissionUIObject permissionUIobject)
        {
            if (permissionBizObject == null || permissionUIobject == null)
            {
                return;
            }

            isUpdating = true;

            permissionUIobject.AllowCreate = permissionBizObject.CreateAllowed;
            permissionUIobject.AllowOverride = permissionBizObject.OverridePermission;
            permissionUIobject.AllowOverrideAvailable = permissionBizObject.IsOverrideAvailable;

            // Protection, See and Control are read from the nested Permission object, while the
            // other values come from the group permission itself.
            permissionUIobject.Protection = permissionBizObject.Permission.ProtectionType;
            permissionUIobject.AllowSee = permissionBizObject.Permission.IsSeeAllowed;
            permissionUIobject.GroupPermission = permissionBizObject.Permission.IsControlAllowed;
            permissionUIobject.AllowControlAvailable = permissionBizObject.IsControlAvailable;
            permissionUIobject.AllowCreateAvailable = permissionBizObject.IsCreateAllowedAvailable;

            isUpdating = false;
        }
    }
}
