/*
 * Presents a workspace's user groups and an editable tree of per-group permissions (See, Control,
 * Protect, PreventPrint, AllowCreate) covering the workspace, its folders and their contents. A
 * launch, raised by CommonData.LaunchGroupPermissions or replayed from WSGroupArgs, fills the
 * group list and stages permissions. The view's GroupChange action then either builds the tree as
 * a single workspace root row or, once loaded, rewrites the existing rows for the newly selected
 * group. Child rows are created lazily when a row raises GetFolderChildren, and each row is paired
 * with its business object through bind, so that findUIObject and GetBusinessObject can map in
 * both directions. Edits on a row come back through PropertyChanged and are staged with
 * SetPermissionApplied, while isUpdating mutes that path during the presenter's own writes; Apply
 * saves the staged permissions and Cancel reverts them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.GroupPermissions {
    public class GroupPermissionsPresenter : WorkspacePresenter {
        /// <summary>
        /// The view passed to the constructor, kept with its specific interface so the presenter
        /// can set the column flags, the lists and the selection, and read CurrentAction.
        /// </summary>
        private IGroupPermissionsView mView;
        /// <summary>
        /// Workspace from the last launch with a non-null workspace; the tree, the column flags and
        /// lazily built children all read it, but Apply and Cancel in OnProcessAction act on
        /// CommonData's current workspace instead.
        /// </summary>
        private IWorkspace currentWorkspace;
        /// <summary>
        /// Group whose permissions the rows display and whose permissions edits are staged against;
        /// it starts as the launch group and is replaced by the view's selection on every
        /// GroupChange, including with null when nothing is selected.
        /// </summary>
        private IWorkspaceUserGroup currentWorkspaceGroup;
        /// <summary>
        /// Guard that is true while the presenter itself writes row properties, so
        /// OnPermissionContentItemPropertyChanged ignores those changes instead of staging them
        /// back onto business objects.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// False until the first GroupChange has built the root row; it decides between building
        /// and updating the tree, and the property and dirty-object handlers do nothing while it is
        /// false.
        /// </summary>
        private bool isContentsLoaded = false;

        public GroupPermissionsPresenter(IGroupPermissionsView view)
            : base(view) {
            mView = view;
            Initialize();
        }

        private void Initialize() {
            // Keeps rows in step with business objects changed elsewhere; see OnDirtyObject.
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            // The shared CommonData event is one way to launch the screen; the parameterless
            // OnLaunchGroupPermissions below is the other.
            CommonData.Instance().LaunchGroupPermissions += new EventHandler<WorkspaceGroupArgs>(OnLaunchGroupPermissions);
            // The view reports Apply, Cancel and GroupChange through one event and exposes which
            // of them happened in CurrentAction.
            mView.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);
        }

        /// <summary>
        /// Resets all bindings and rebuilds the group list whenever the screen is launched.
        /// Contents are left unloaded so that the first GroupChange action builds the tree rather
        /// than updating it.
        /// </summary>
        /// <summary>
        /// Group arguments the view was opened with, if any.
        /// </summary>
        public WorkspaceGroupArgs WSGroupArgs { get; set; }

        /// <summary>
        /// Launches the screen for the arguments the view was opened with. A view opened without
        /// arguments is launched through CommonData.LaunchGroupPermissions instead.
        /// </summary>
        public void OnLaunchGroupPermissions() {
            // With no stored arguments nothing is launched here and the view keeps whatever it
            // already shows.
            if (WSGroupArgs != null) {
                OnLaunchGroupPermissions(this, WSGroupArgs);
            }
        }

        private void OnLaunchGroupPermissions(object sender, WorkspaceGroupArgs e) {
            // Every earlier row-to-object pairing is dropped first, so rows left over from a
            // previous launch no longer resolve to business objects.
            UnbindAll();
            isUpdating = false;

            // A launch without a workspace stops after the reset, without rebuilding the group
            // list or changing currentWorkspace.
            if (e.CurrentWorkspace == null) {
                return;
            }

            currentWorkspace = e.CurrentWorkspace;
            // Cleared so that the next GroupChange builds the tree from scratch rather than
            // updating rows that were unbound above.
            isContentsLoaded = false;
            this.currentWorkspaceGroup = e.CurrentGroup;

            mView.GroupsList = GetGroupUIObjectList(e.CurrentWorkspace.GetWorkspaceGroups(true), e.CurrentWorkspace);

			//To have the new groups and invited users to update the group permissions
			e.CurrentWorkspace.SetStagingPermissions();
		    // Protect and PreventPrint columns appear only for DRM-enabled workspaces; the view is
		    // also told when the workspace is Arc-enabled.
		    mView.ShowProtectColumn = currentWorkspace.IsDRMEnabled;
            mView.ShowPreventPrintColumn = currentWorkspace.IsDRMEnabled;
            mView.IsArcWorkspace = currentWorkspace.ArcEnabled;
            // Preselects the launch group's row; when no group was given or its row was not built
            // (deleted or missing details), the lookup gives null and nothing is selected.
            mView.SelectedGroup = findUIObject(currentWorkspaceGroup) as GroupUIObject;
            mView.ShowGroupPermissions();
			isContentsLoaded = false;
        }

        private void OnProcessAction(object sender, EventArgs e) {
            // The workspace here comes from CommonData, not from the currentWorkspace field, and
            // with none available every action is ignored.
            IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;

            if (currentWorkspace == null) {
                return;
            }
            switch (mView.CurrentAction) {
                case GroupPermissionAction.Apply:
                    // Apply persists the staged permissions and Cancel discards them; actions not
                    // named in the switch fall through without effect.
                    currentWorkspace.SaveContentPermissions();
                    break;
                case GroupPermissionAction.Cancel:
                    currentWorkspace.RevertStagedPermissionsFromContent();
                    break;
                case GroupPermissionAction.GroupChange:
                    // The first GroupChange after a launch builds the tree; later ones rewrite the
                    // already built rows for the new group and then redraw.
                    if (isContentsLoaded) {
                        UpdateContentPermissions();
                        mView.RefreshData();
                    }
                    else {
                        LoadContentPermissions();
                    }
                    break;
            }
        }

		/// <summary>
		/// Builds the tree as one workspace root row; folders and contents below it are created
		/// only when the user expands a row. Without a selected group it does nothing, so
		/// isContentsLoaded stays false and the next GroupChange tries to build again.
		/// </summary>
		private void LoadContentPermissions()
		{
			// Maps the selected GroupUIObject back to the group bound to it when the group list
			// was built.
			IWorkspaceUserGroup selectedGroup = mView.SelectedGroup != null ? GetBusinessObject(mView.SelectedGroup) as IWorkspaceUserGroup : null;
			this.currentWorkspaceGroup = selectedGroup;

			if (selectedGroup != null)
			{
				if (currentWorkspace != null)
				{
					// Runs before any row is created, so the child rows built later through
					// GetChildren read GetPermissionApplied for the same group.
					currentWorkspace.ApplyGroupPermissionOnContent(selectedGroup);
				}

				// The Control column is hidden for PUBLIC and ALL_PARTICIPANT groups and shown for
				// every other type, including a group with null GroupDetails.
				if (selectedGroup.GroupDetails != null && (selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.PUBLIC ||
					selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT))
				{
					mView.ShowControlColumn = false;
				}
				else
				{
					mView.ShowControlColumn = true;
				}

				// Enable the create column only if the group get any create permission on workspace's top level folders also, else disable
				if (selectedGroup.GroupDetails != null && selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT)
				{
					mView.ShowCreateColumn = false;
				}
				else
				{
					if (currentWorkspace != null)
					{
						mView.ShowCreateColumn = currentWorkspace.CanApplyCreatePermissionOnContent(currentWorkspace.getTopLevelFolders());
					}
					else
					{
						mView.ShowCreateColumn = false;
					}
				}

				UIPermissionContentList permissionList = new UIPermissionContentList();

				// The flag that folder rows compute with CheckFolderHasUndeletedChildren is fixed
				// to true for the root, and all six permission values are None, so the workspace
				// row starts with nothing marked.
				UIPermissionContentItem workspaceAsItem = new UIPermissionContentItem(currentWorkspace.DisplayName, true, currentWorkspace.DisplayStatus, GetExchangeType(currentWorkspace), PermissionApplied.None, PermissionApplied.None, PermissionApplied.None,
					PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

				if (workspaceAsItem != null)
				{
					// Edits on the row go to OnPermissionContentItemPropertyChanged, and expanding
					// it goes to OnGetFolderChildrenRequested, which fills in the top-level
					// folders.
					workspaceAsItem.PropertyChanged += new PropertyChangedEventHandler(OnPermissionContentItemPropertyChanged);
					workspaceAsItem.GetFolderChildren += new EventHandler<EventArgs>(OnGetFolderChildrenRequested);
				}

				// Every row in this class is paired with its business object the same way, unbind
				// then bind, and findUIObject later finds rows by those objects.
				unbind(currentWorkspace);
				bind(workspaceAsItem, currentWorkspace);

				permissionList.Add(workspaceAsItem);

				// The list holds only the root row at this point; the tree grows as rows are
				// expanded.
				mView.FlatContentUIList = permissionList;
				mView.RefreshData();

				// Set only after the rows exist, so property changes raised while building them
				// are ignored by the edit handler.
				isContentsLoaded = true;
			}
		}

		/// <summary>
		/// Stages a single-cell edit: the row's business object decides whether the workspace or a
		/// content item is updated, and the changed property name picks the permission. Edits
		/// arriving before the tree is loaded or during the presenter's own writes are dropped.
		/// </summary>
		private void OnPermissionContentItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (isContentsLoaded == false || isUpdating == true)
			{
				return;
			}

			// Held true while staging, so any row writes that happen meanwhile, such as from
			// OnDirtyObject, come back here and are ignored rather than staged again.
			isUpdating = true;

			// A sender that is not a permission row is skipped; the guard is still cleared at the
			// end.
			UIPermissionContentItem permissionContentItem = sender as UIPermissionContentItem;
			if (permissionContentItem != null)
			{
				if (currentWorkspace != null && currentWorkspaceGroup != null)
				{
					IBusinessObject bizObject = GetBusinessObject(permissionContentItem);
					if (bizObject == null)
					{
						// Nothing to stage for a row without a business object.
						isUpdating = false;
						return;
					}

					// The root row resolves to the workspace and all other rows to content items;
					// a business object of any other type is left unchanged.
					if (bizObject is IWorkspace)
					{
						IWorkspace workspaceBizObject = bizObject as IWorkspace;
						if (workspaceBizObject != null)
						{
							SetEditedPermissionToWorkspace(workspaceBizObject, e.PropertyName, permissionContentItem);
						}
					}
					else if (bizObject is IContent)
					{
						SetEditedPermissionToContent(bizObject as IContent, e.PropertyName, permissionContentItem);
					}
				}
			}

			isUpdating = false;
		}

		/// <summary>
		/// Maps a changed property name to its PermissionOptionType and stages it for
		/// currentWorkspaceGroup: Full becomes true and every other PermissionApplied value becomes
		/// false. For example, ticking Control to Full stages Control = true, while a change to a
		/// property not listed here, such as a name, stages nothing.
		/// </summary>
		private void SetEditedPermissionToWorkspace(IWorkspace workspaceBizObject, string permissionName, UIPermissionContentItem permissionUIContentItem)
		{
			if (workspaceBizObject != null)
			{
				switch (permissionName)
				{
					case "See":
						// 0 for See
						workspaceBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.See, permissionUIContentItem.See == PermissionApplied.Full ? true : false);
						break;
					case "Control":
						// 1 for Control
						workspaceBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.Control, permissionUIContentItem.Control == PermissionApplied.Full ? true : false);
						break;
					case "Protect":
						// 2 for Protect
						workspaceBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.Protect, permissionUIContentItem.Protect == PermissionApplied.Full ? true : false);
						break;
					case "PreventPrint":
						// 3 for Print protect
						workspaceBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.PrintProtect, permissionUIContentItem.PreventPrint == PermissionApplied.Full ? true : false);
						break;
					case "AllowCreate":
						// 4 for Create
						workspaceBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.AllowCreate, permissionUIContentItem.AllowCreate == PermissionApplied.Full ? true : false);
						break;
				}
			}
		}

		/// <summary>
		/// Same mapping as SetEditedPermissionToWorkspace, applied to a folder or content item
		/// instead of the workspace.
		/// </summary>
		private void SetEditedPermissionToContent(IContent contentBizObject, string permissionName, UIPermissionContentItem permissionUIContentItem)
		{
			if (contentBizObject != null)
			{
				switch (permissionName)
				{
					case "See":
						// 0 for See
						contentBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.See, permissionUIContentItem.See == PermissionApplied.Full ? true : false);
						break;
					case "Control":
						// 1 for Control
						contentBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.Control, permissionUIContentItem.Control == PermissionApplied.Full ? true : false);
						break;
					case "Protect":
						// 2 for Protect
						contentBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.Protect, permissionUIContentItem.Protect == PermissionApplied.Full ? true : false);
						break;
					case "PreventPrint":
						// 3 for Print protect
						contentBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.PrintProtect, permissionUIContentItem.PreventPrint == PermissionApplied.Full ? true : false);
						break;
					case "AllowCreate":
						// 4 for Create
						contentBizObject.SetPermissionApplied(currentWorkspaceGroup, PermissionOptionType.AllowCreate, permissionUIContentItem.AllowCreate == PermissionApplied.Full ? true : false);
						break;
				}
			}
		}

        /// <summary>
        /// Builds rows for the direct children of a folder, skipping null and Deleted children,
        /// with each row's values read from the child's permissions for the given group. Folder
        /// rows get the expansion handler and a has-children flag, while non-folder rows only
        /// report edits.
        /// </summary>
        private UIPermissionContentList GetChildren(IFolder parentItem, IWorkspaceUserGroup selectedGroup) {
            UIPermissionContentList children = new UIPermissionContentList();
            // Get permissions
            if (parentItem != null) {
                IContent[] childList = parentItem.Children;
                if (childList != null && childList.Length > 0) {
                    foreach (IContent child in childList) {
                        if (child != null) {
                            if ((ChangeStatus)child.DisplayStatus != ChangeStatus.Deleted) {
                                GroupPermissionSet permission = child.GetPermissionApplied(selectedGroup);

                                if (child is IFolder) {
                                    IFolder folderChild = child as IFolder;
                                    if (folderChild != null)
                                    {
                                        // The constructor takes the permission values in the order
                                        // PrintProtect, Protect, See, Control, Create and
                                        // Override, which differs from the order the properties
                                        // are written elsewhere.
                                        UIPermissionContentItem childFolderAsItem = new UIPermissionContentItem(
                                            folderChild.DisplayName, CheckFolderHasUndeletedChildren(folderChild), folderChild.DisplayStatus, folderChild.DisplayType, 
                                            permission.PrintProtectPermission, permission.ProtectPermission, permission.SeePermission, permission.ControlPermission, permission.CreateAllowedPermission, permission.OverridePermission);

                                        childFolderAsItem.PropertyChanged += new PropertyChangedEventHandler(OnPermissionContentItemPropertyChanged);
                                        childFolderAsItem.GetFolderChildren += new EventHandler<EventArgs>(OnGetFolderChildrenRequested);

                                        unbind(folderChild);
                                        bind(childFolderAsItem, folderChild);

                                        children.Add(childFolderAsItem);
                                    }
                                }
                                else {
                                    // Non-folder rows pass false where folder rows pass their
                                    // has-children flag, and they are given no expansion handler.
                                    UIPermissionContentItem childAsItem = new UIPermissionContentItem(
                                      child.DisplayName, false, child.DisplayStatus, child.DisplayType,
                                      permission.PrintProtectPermission, permission.ProtectPermission, permission.SeePermission, permission.ControlPermission, permission.CreateAllowedPermission, permission.OverridePermission);
                                    childAsItem.PropertyChanged += new PropertyChangedEventHandler(OnPermissionContentItemPropertyChanged);

                                    unbind(child);
                                    bind(childAsItem, child);

                                    children.Add(childAsItem);
                                }
                            }
                        }
                    }
                }
            }
            return children;
        }

        /// <summary>
        /// Builds one row per group, skipping null groups, groups with null GroupDetails and
        /// Deleted groups, and returns an empty list when the workspace is null or there are no
        /// groups. Every element must be an IWorkspaceUserGroup, since the foreach cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        private List<GroupUIObject> GetGroupUIObjectList(IBusinessObject[] currentWorkspaceGroups, IWorkspace workspace)
        {
            List<GroupUIObject> groupUiObjectList = new List<GroupUIObject>();
            if (workspace != null)
            {
                if (currentWorkspaceGroups != null && currentWorkspaceGroups.Length > 0)
                {
                    foreach (IWorkspaceUserGroup workspaceGroup in currentWorkspaceGroups)
                    {
                        if (workspaceGroup != null)
                        {
                            if (workspaceGroup.GroupDetails != null)
                            {
                                if ((ChangeStatus)workspaceGroup.DisplayStatus != ChangeStatus.Deleted)
                                {
                                    // ALL_PARTICIPANT groups are shown with a localized resource
                                    // label instead of their stored name; the second argument is
                                    // the localized name of the group type.
                                    GroupUIObject groupObject = new GroupUIObject(workspaceGroup.GroupDetails.GroupType ==
                                        WorkspaceUserGroupType.ALL_PARTICIPANT ? GetErrorMessage("ALL_USERS_CURRENT_FUTURE_GROUP") : workspaceGroup.GroupDetails.GroupName, ILResources.GetEnumString(workspaceGroup.GroupDetails.GroupType));
                                    unbind(workspaceGroup);
                                    bind(groupObject, workspaceGroup);

                                    groupUiObjectList.Add(groupObject);
                                }
                            }
                        }
                    }
                }
            }
            return groupUiObjectList;
        }

        /// <summary>
        /// Resolves a resource code to its localized text; a null code gives an empty string
        /// without a lookup.
        /// </summary>
        protected string GetErrorMessage(string errorCode) {
            if (errorCode == null) {
                return string.Empty;
            }
            return ILResources.GetString(errorCode);
        }

        /// <summary>
        /// Redraws rows whose business objects changed. Nothing happens before the tree is loaded
        /// or for a null or empty batch; objects without a row are skipped, and the view is redrawn
        /// once at the end only if some object matched a row. For example, three dirty objects of
        /// which one has a content row give one update and one redraw.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList) {
            if (!isContentsLoaded) {
                return;
            }

            if (bizObjectList == null || bizObjectList.Count < 1) {
                return;
            }

            bool isRefreshRequired = false;
            foreach (IBusinessObject bizObject in bizObjectList) {
                if (bizObject != null) {
                    IUIObject uiObject = findUIObject(bizObject);
                    if (uiObject != null) {
                        if (uiObject is UIPermissionContentItem) {
                            UpdateContentUIObject(uiObject as UIPermissionContentItem);
                            isRefreshRequired = true;
                        }
                        else if (uiObject is GroupUIObject) {
                            // Group rows count as a match and trigger the redraw even though
                            // UpdateGroupUIObject changes nothing.
                            UpdateGroupUIObject(uiObject as GroupUIObject);
                            isRefreshRequired = true;
                        }
                    }
                }
            }

            if (isRefreshRequired) {
                mView.RefreshData();
            }
        }

        /// <summary>
        /// Copies See, Control, PreventPrint and Protect from the business object's permissions for
        /// currentWorkspaceGroup into its row; rows whose object is not an IContent, or that report
        /// no permission set, are left unchanged.
        /// </summary>
        private void UpdateContentUIObject(UIPermissionContentItem permissionContentItem)
        {
            IContent contentBizObject = GetBusinessObject(permissionContentItem) as IContent;
            if (contentBizObject != null)
            {
                GroupPermissionSet permissionReturned = contentBizObject.GetPermissionApplied(currentWorkspaceGroup);

                if (permissionReturned != null)
                {
                    permissionContentItem.See = permissionReturned.SeePermission;
                    permissionContentItem.Control = permissionReturned.ControlPermission;
                    permissionContentItem.PreventPrint = permissionReturned.PrintProtectPermission;
                    permissionContentItem.Protect = permissionReturned.ProtectPermission;
                }
            }
        }

        private void UpdateGroupUIObject(GroupUIObject groupUIObject)
        {
            // no Action as Group Object is not editable
        }

        #region "Apply/Refresh Permission"
        /// <summary>
        /// Rewrites the rows already built so they show the newly selected group, without creating
        /// rows: it reapplies the group's permissions, recomputes the column flags, then walks
        /// every undeleted top-level folder and its descendants. Descendants whose parent was never
        /// expanded have no row, so findUIObject gives null and they are skipped.
        /// </summary>
        private void UpdateContentPermissions() {
            // Set for the whole rewrite, so the property writes below are not staged back as
            // edits.
            isUpdating = true;
            IWorkspaceUserGroup selectedGroup = mView.SelectedGroup != null ? GetBusinessObject(mView.SelectedGroup) as IWorkspaceUserGroup : null;
            this.currentWorkspaceGroup = selectedGroup;

            if (selectedGroup != null) {
                if (currentWorkspace != null) {
                    currentWorkspace.ApplyGroupPermissionOnContent(selectedGroup);
                }

                if (selectedGroup.GroupDetails != null && (selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.PUBLIC ||
                selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT)) {
                    mView.ShowControlColumn = false;
                }
                else {
                    mView.ShowControlColumn = true;
                }

                // Enable the create column only if the group get any create permission on workspace's top level folders also, else disable
                if (selectedGroup.GroupDetails != null && selectedGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ALL_PARTICIPANT) {
                    mView.ShowCreateColumn = false;
                }
                else
                {
                    if (currentWorkspace != null)
                    {
                        mView.ShowCreateColumn = currentWorkspace.CanApplyCreatePermissionOnContent((IBusinessObject[])currentWorkspace.getTopLevelFolders());
                    }
                    else
                    {
                        mView.ShowCreateColumn = false;
                    }
                }

                // Get top level folders and update permissions
                IFolder[] topLevelFolders = currentWorkspace.getTopLevelFolders();
                if (topLevelFolders != null && topLevelFolders.Length > 0) {
                    foreach (IFolder topLevelFolder in topLevelFolders) {
                        if (topLevelFolder != null) {
                            if ((ChangeStatus)topLevelFolder.DisplayStatus != ChangeStatus.Deleted) {
                                GroupPermissionSet permission = topLevelFolder.GetPermissionApplied(selectedGroup);

                                // Descendants are rewritten before the folder's own row.
                                UpdateChildren(topLevelFolder, selectedGroup);

                                // Update Values
                                UIPermissionContentItem folderAsItem = findUIObject(topLevelFolder) as UIPermissionContentItem;
                                if (folderAsItem != null) {
                                    folderAsItem.See = permission.SeePermission;
                                    folderAsItem.Control = permission.ControlPermission;
                                    folderAsItem.PreventPrint = permission.PrintProtectPermission;
                                    folderAsItem.Protect = permission.ProtectPermission;
                                    folderAsItem.AllowCreate = permission.CreateAllowedPermission;
                                }
                            }
                        }
                    }
                }

                //// Get workspace and update permissions
                UIPermissionContentList permissionList = new UIPermissionContentList();

                // The root row is reset to None, the same as when it was created, whatever the
                // group.
                UIPermissionContentItem workspaceAsItem = findUIObject(currentWorkspace) as UIPermissionContentItem;
                if (workspaceAsItem != null) {
                    workspaceAsItem.See = PermissionApplied.None;
                    workspaceAsItem.Control = PermissionApplied.None;
                    workspaceAsItem.PreventPrint = PermissionApplied.None;
                    workspaceAsItem.Protect = PermissionApplied.None;
                }
            }
            // Cleared on every path, including when no group is selected.
            isUpdating = false;
        }

        /// <summary>
        /// Recursively rewrites the rows of every undeleted descendant of a folder, children before
        /// their parent folder, using the same null and Deleted filtering as GetChildren; recursion
        /// depth follows the folder nesting.
        /// </summary>
        private void UpdateChildren(IFolder parentItem, IWorkspaceUserGroup selectedGroup) {
            if (parentItem != null) {
                IContent[] childList = parentItem.Children;
                if (childList != null && childList.Length > 0) {
                    foreach (IContent child in childList) {
                        if (child != null) {
                            if ((ChangeStatus)child.DisplayStatus != ChangeStatus.Deleted) {
                                GroupPermissionSet permission = child.GetPermissionApplied(selectedGroup);

                                if (child is IFolder) {
                                    IFolder folderChild = child as IFolder;

                                    if (folderChild != null) {
                                        UpdateChildren(folderChild, selectedGroup);
                                        UIPermissionContentItem childFolderAsItem = findUIObject(folderChild) as UIPermissionContentItem;

                                        // Set values
                                        if (childFolderAsItem != null) {
                                            childFolderAsItem.See = permission.SeePermission;
                                            childFolderAsItem.Control = permission.ControlPermission;
                                            childFolderAsItem.PreventPrint = permission.PrintProtectPermission;
                                            childFolderAsItem.Protect = permission.ProtectPermission;
                                            childFolderAsItem.AllowCreate = permission.CreateAllowedPermission;
                                        }
                                    }
                                }
                                else {
                                    // Only rows created earlier by expansion are found; content
                                    // never shown is skipped.
                                    UIPermissionContentItem childAsItem = findUIObject(child) as UIPermissionContentItem;

                                    // Set values
                                    if (childAsItem != null) {
                                        childAsItem.See = permission.SeePermission;
                                        childAsItem.Control = permission.ControlPermission;
                                        childAsItem.PreventPrint = permission.PrintProtectPermission;
                                        childAsItem.Protect = permission.ProtectPermission;
                                        childAsItem.AllowCreate = permission.CreateAllowedPermission;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Lazy expansion: a folder row gets its direct children and the workspace root gets its
        /// top-level folders. Each request builds fresh row objects from currentWorkspaceGroup and
        /// rebinds the business objects to them.
        /// </summary>
        private void OnGetFolderChildrenRequested(object sender, EventArgs args) {
            UIPermissionContentItem contentItem = sender as UIPermissionContentItem;
            if (contentItem != null) {
                IFolder folder = findBusinessObject(contentItem) as IFolder;
                if (folder != null) {
                    contentItem.Children = GetChildren(folder, currentWorkspaceGroup);
                }
                else {
                    IWorkspace workspace = findBusinessObject(contentItem) as IWorkspace;
                    if (workspace != null) {
                        contentItem.Children = GetWorkspaceChildren(workspace, currentWorkspaceGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Builds rows for the workspace's undeleted top-level folders, in the same way GetChildren
        /// builds folder rows; a null workspace gives an empty list.
        /// </summary>
        private UIPermissionContentList GetWorkspaceChildren(IWorkspace workspaceItem, IWorkspaceUserGroup selectedGroup) {
            UIPermissionContentList children = new UIPermissionContentList();
            // Get permissions
            if (workspaceItem == null) {
                return children;
            }

            IFolder[] childList = workspaceItem.getTopLevelFolders();
            if (childList != null && childList.Length > 0) {
                foreach (IFolder child in childList) {
                    if (child != null) {
                        if ((ChangeStatus)child.DisplayStatus != ChangeStatus.Deleted) {
                            GroupPermissionSet permission = child.GetPermissionApplied(selectedGroup);

                            UIPermissionContentItem childAsItem = new UIPermissionContentItem(child.DisplayName, CheckFolderHasUndeletedChildren(child), child.DisplayStatus, child.DisplayType,
                                permission.PrintProtectPermission, permission.ProtectPermission, permission.SeePermission, permission.ControlPermission, permission.CreateAllowedPermission, permission.OverridePermission);
                            childAsItem.PropertyChanged += new PropertyChangedEventHandler(OnPermissionContentItemPropertyChanged);
                            childAsItem.GetFolderChildren += new EventHandler<EventArgs>(OnGetFolderChildrenRequested);

                            unbind(child);
                            bind(childAsItem, child);
                            children.Add(childAsItem);
                        }
                    }
                }
            }
            return children;
		}

        /// <summary>
        /// Tells whether a folder has at least one non-null, non-Deleted direct child, returning at
        /// the first one found; null and empty folders give false. For example, children [Deleted,
        /// null, file] return true on the third. Deeper levels are not checked.
        /// </summary>
        private bool CheckFolderHasUndeletedChildren(IFolder folder)
        {
            if (folder == null)
            {
                return false;
            }

            IContent[] folderChildren = folder.Children;
            if (folderChildren == null || folderChildren.Length == 0)
            {
                return false;
            }

            foreach (IContent content in folderChildren)
            {
                if (content != null && (ChangeStatus)content.DisplayStatus != ChangeStatus.Deleted)
                {
                    return true;
                }
            }

            return false;
        }
	}
}
