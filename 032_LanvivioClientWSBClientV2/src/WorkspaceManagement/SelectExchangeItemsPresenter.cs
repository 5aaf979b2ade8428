/*
 * Backs a wizard view where the user picks which parts of a workspace being cloned are copied:
 * folders, documents, groups, users, business processes, or a read-only list of settings with
 * their copy status. A launch event stores the workspace, template and edit option type, fills the
 * view, and then calls ShowCopyExchangeWizardView. While that call runs, the view raises
 * ProcessAction and the presenter reads CurrentAction to rebuild a list or apply a bulk change. UI
 * items are bound to business objects. Their PropertyChanged events write edits back, and
 * dirty-object notifications copy object state into the items. Two shared flags drive all of this:
 * _isUpdating mutes the change handlers and _itemsLoaded limits them to the time the view is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
	public class SelectExchangeItemsPresenter : WSBProgressNotificationPresenter
	{
		/// <summary>
		/// Kept for the presenter's lifetime; the base class also receives it as a progress
		/// notification view.
		/// </summary>
		private ICopyExchangeWizardView _view;
		/// <summary>
		/// While true, both property-changed handlers return at once. This keeps programmatic
		/// writes to UI items from being pushed back into business objects.
		/// </summary>
		private bool _isUpdating;
		/// <summary>
		/// Set only by a launch whose CloningExchange is not null. Every action except
		/// FilterChanged checks it for null before use.
		/// </summary>
		private IWorkspace _cloningWorkspace;
		private IWorkspaceTemplate _cloningExchangeTemplate;
		/// <summary>
		/// Decides which "select all" state and which error flag are recomputed after a selection
		/// changes.
		/// </summary>
		private WorkspaceCloningOptionType _currentEditOptionType;
		/// <summary>
		/// True only while ShowCopyExchangeWizardView is running. OnDirtyObject and the
		/// content-item handler ignore events outside that window.
		/// </summary>
		private bool _itemsLoaded;

		/// <summary>
		/// Subscribes to the view's actions, the CommonData launch event and the static
		/// dirty-object event, so a single instance serves every launch.
		/// </summary>
		public SelectExchangeItemsPresenter(ICopyExchangeWizardView view) : base(view)
		{
			_view = view;

			_view.ProcessAction += OnProcessAction;
			CommonData.Instance().LaunchSelectExchangeItemsView += OnLaunchCopyExchangeWizardView;
			DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
		}

		private void OnLaunchCopyExchangeWizardView(object sender, EditCloningOptionSelectionArgs e)
		{
			// Both flags are reset first, so the handlers start from a known state even when the
			// launch is rejected below.
			_isUpdating = false;
			_itemsLoaded = false;
			if (e.CloningExchange == null)
			{
				// Returns without touching e.Cancel, and the workspace from any earlier launch
				// stays stored.
				return;
			}

			_cloningWorkspace = e.CloningExchange;

			// The settings-status path stores only the workspace. The template and edit option
			// type from any earlier launch are left as they were.
			if (e.ShowExchageSettingsStatusOnly)
			{
				_view.ShowExchangeSettingsCopyStatus = e.ShowExchageSettingsStatusOnly;
				_itemsLoaded = true;
				// The view's result is inverted into Cancel, so a false return from
				// ShowCopyExchangeWizardView cancels the launch.
				e.Cancel = !_view.ShowCopyExchangeWizardView();
				// After the view returns, _isUpdating stays true, so both change handlers ignore
				// events until the next launch resets it.
				_isUpdating = true;
				_itemsLoaded = false;
				return;
			}

			_cloningExchangeTemplate = e.CloningExchangeTemplate;
			_currentEditOptionType = e.EditOptionType;
			_view.EditOptionType = e.EditOptionType;

			if (e.EditOptionType == WorkspaceCloningOptionType.Groups)
			{
				// Group types come from the workspace only when a template is supplied; otherwise
				// the view gets null.
				_view.ExchangeGroupTypes = e.CloningExchangeTemplate != null && e.CloningExchange != null ? e.CloningExchange.GetCloneableGroupTypes(e.CloningExchangeTemplate) : null;
				_view.ShowGroupSelectionErrors = e.HasErrors;
				_view.AllGroupsSelected = e.CloningExchange.IsSelectedAllForCloning(WorkspaceCloningOptionType.Groups, _view.FilterUnAssignedItems);
			}
			else if (e.EditOptionType == WorkspaceCloningOptionType.Users)
			{
				// Role choices come from the template's roles, or null when there is no template.
				_view.ExchangeUserRoleTypes = e.CloningExchangeTemplate != null ? e.CloningExchangeTemplate.GetRoles() : null;
				_view.ShowUserSelectionErrors = e.HasErrors;
				_view.AllUsersSelected = e.CloningExchange.IsSelectedAllForCloning(WorkspaceCloningOptionType.Users, _view.FilterUnAssignedItems);
			}

			// Items may raise change events only from here until the view returns.
			_itemsLoaded = true;
			e.Cancel = !_view.ShowCopyExchangeWizardView();
			_isUpdating = true;
			_itemsLoaded = false;
		}

		/// <summary>
		/// Builds a UI item tree for one business object by recursion and binds each item to its
		/// object. A workspace becomes a "select all" root over its top-level folders, and a folder
		/// takes all of its non-null children, documents included. A workspace with no top-level
		/// folders yields null.
		/// </summary>
		private UIContentItem GetFlatContentUIList(IBusinessObject bizobject)
		{
			// Users get the selection item that carries a role; every other object gets a plain
			// content item.
			var uiObject = bizobject is IWorkspaceUser ? new UIUserSelectionItem(bizobject as IWorkspaceUser) : new UIContentItem(bizobject, null);

			// Removes any earlier binding of this object before binding it to the new item, so
			// lookups return the newest item.
			unbind(bizobject);
			bind(uiObject, bizobject);

			if (bizobject is IWorkspace)
			{
				var workspace = bizobject as IWorkspace;

				IFolder[] folders = workspace.getTopLevelFolders();
				if (folders != null && folders.Length > 0)
				{
					uiObject.Children = new UIContentList();
					uiObject.HasChildrean = true;

					foreach (IContent content in folders)
					{
						if (content != null)
						{
							uiObject.Children.Add(GetFlatContentUIList(content));
						}
					}
				}

				// The root row is labelled as a "select all" entry. Its checkbox shows whether all
				// items of the current edit type are selected under the current filter.
				uiObject.Title = ILResources.GetString("CloneExchange_SelectAll");
				if(workspace != null)
				{
					uiObject.SelectedForCloning = workspace.IsSelectedAllForCloning(_currentEditOptionType, _view.FilterUnAssignedItems);
				}
				uiObject.Type = "Arc";
			}
			else if (bizobject is IFolder)
			{
				IContent[] contents = (bizobject as IFolder).Children;
				if (contents != null && contents.Length > 0)
				{
					uiObject.Children = new UIContentList();
					uiObject.HasChildrean = true;

					foreach (IContent content in contents)
					{
						if (content != null)
						{
							uiObject.Children.Add(GetFlatContentUIList(content));
						}
					}
				}
			}
			else if (bizobject is IWorkspaceUserGroup)
			{
				var group = bizobject as IWorkspaceUserGroup;
				// The group's type is shown only when it has details and a cloning type is set;
				// otherwise DisplayType keeps its default.
				if (group.GroupDetails != null)
				{
					if (group.GroupTypeForCloning.HasValue)
					{
						uiObject.DisplayType = (int)group.GroupTypeForCloning.Value;
						uiObject.Type = "WorkspaceUserGroup";
					}
				}
			}
			else if (bizobject is IBusinessProcess)
			{
				uiObject.Type = "BusinessProcess";
			}

			// Subscribes before the empty-workspace check below, so a discarded root item still
			// has the handler attached.
			uiObject.PropertyChanged += OnContentItemUIObjectPropertyChanged;

			if (bizobject is IWorkspace)
			{
				// For example, a workspace whose getTopLevelFolders returns null or only nulls
				// produces no root item at all.
				if (uiObject.Children == null || uiObject.Children.Count < 1)
				{
					return null;
				}
			}

			return uiObject;
		}

		/// <summary>
		/// Returns null for a null workspace; otherwise copies the workspace's display fields and
		/// its derived type into a list item.
		/// </summary>
		private UIWorkspaceItem CreateUIWorkSpaceItem(IWorkspace workspace)
		{
			if (workspace == null)
			{
				return null;
			}

			return new UIWorkspaceItem(((IBusinessObject)workspace).DisplayName, workspace.Host, workspace.LastUpdatedDate, workspace.WorkSpaceID, GetWorkspaceType(workspace), workspace.DisableForWork, workspace.CusipId);
		}

		/// <summary>
		/// The checks run from most specific to least and the first match wins. For example, Arc
		/// plus HTML view without the secured HTML flag gives ArcHTMLView, even when
		/// IsSecuredWorkspace is true. Any workspace without Arc is X5.
		/// </summary>
		private ExchangeItemTypes GetWorkspaceType(IWorkspace workspace)
		{
			if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
			{
				return ExchangeItemTypes.ArcHTMLViewSecure;
			}
			if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
			{
				return ExchangeItemTypes.ArcHTMLView;
			}
			if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
			{
				return ExchangeItemTypes.ArcSecure;
			}
			if (workspace.ArcEnabled)
			{
				return ExchangeItemTypes.Arc;
			}
			return ExchangeItemTypes.X5;
		}

		/// <summary>
		/// Dispatches on the view's CurrentAction. Update actions rebuild one list; the other
		/// actions validate, refresh or bulk-change selections.
		/// </summary>
		private void OnProcessAction(object sender, EventArgs e)
		{
			switch (_view.CurrentAction)
			{
				case CopyExchangeWizardAction.UpdateExchangeSettingsCopyStatus:
					ProcessUpdateExchangeSettingsCopyStatus();
					break;
				case CopyExchangeWizardAction.UpdateFolders:
					ProcessUpdateFolders();
					break;
				case CopyExchangeWizardAction.UpdateDocuments:
					ProcessUpdateDocuments();
					break;
				case CopyExchangeWizardAction.UpdateGroups:
					ProcessUpdateGroups();
					break;
				case CopyExchangeWizardAction.UpdateUsers:
					ProcessUpdateUsers();
					break;
				case CopyExchangeWizardAction.UpdateBusinessProcess:
					ProcessUpdateBusinessProcesses();
					break;
				case CopyExchangeWizardAction.ValidateGroupsSelection:
					_view.GroupsSelectionValid = ValidateGroupsSelections();
					break;
				case CopyExchangeWizardAction.ValidateUsersSelection:
					_view.UsersSelectionValid = ValidateUsersSelections();
					break;
				case CopyExchangeWizardAction.FilterChanged:
					// A filter change alters which items count, so only the "all selected" flag
					// for the current edit type is recomputed.
					if (_currentEditOptionType == WorkspaceCloningOptionType.Groups)
					{
						_view.AllGroupsSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Groups, _view.FilterUnAssignedItems);
					}
					else if (_currentEditOptionType == WorkspaceCloningOptionType.Users)
					{
						_view.AllUsersSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Users, _view.FilterUnAssignedItems);
					}
					break;
				case CopyExchangeWizardAction.SelectAllGroups:
					if (_cloningWorkspace != null)
					{
						// Muted during the bulk change so the handlers do not write each item back
						// one by one. The toggle uses the opposite of the current flag, and the
						// flag is then read back from the workspace instead of assumed.
						_isUpdating = true;
						_cloningWorkspace.SetForCloneAll(!_view.AllGroupsSelected, WorkspaceCloningOptionType.Groups, _view.FilterUnAssignedItems);
						_view.AllGroupsSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Groups, _view.FilterUnAssignedItems);
						// The error display turns on whenever the error-mode group query returns
						// any array, even an empty one.
						_view.ShowGroupSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceGroups(_cloningExchangeTemplate, true) != null;
						_isUpdating = false;
					}
					break;
				case CopyExchangeWizardAction.SelectAllUsers:
					if (_cloningWorkspace != null)
					{
						_isUpdating = true;
						_cloningWorkspace.SetForCloneAll(!_view.AllUsersSelected, WorkspaceCloningOptionType.Users, _view.FilterUnAssignedItems);
						_view.AllUsersSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Users, _view.FilterUnAssignedItems);
						_view.ShowUserSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, true) != null;
						_isUpdating = false;
					}
					break;
				case CopyExchangeWizardAction.AssignBulkGroupType:
					if (_cloningWorkspace != null)
					{
						_isUpdating = true;
						// Applies the chosen group type to the workspace's unassigned groups, then
						// refreshes the error display.
						_cloningWorkspace.UpdateUnassignedGroupsType(_view.SelectedExchangeGroupType);
						_view.ShowGroupSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceGroups(_cloningExchangeTemplate, true) != null;
						_isUpdating = false;
					}
					break;
				case CopyExchangeWizardAction.AssignBulkUserRole:
					if (_cloningWorkspace != null)
					{
						_isUpdating = true;
						// Applies the chosen role to the workspace's unassigned users, then
						// refreshes the error display.
						_cloningWorkspace.UpdateUnassignedUsersRole(_view.SelectedExchangeUserRoleType);
						_view.ShowUserSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, true) != null;
						_isUpdating = false;
					}
					break;
			}
		}

		/// <summary>
		/// Passes the send welcome alert choice to the workspace being cloned.
		/// </summary>
		public void UpdateSendWelcomeAlertsToUser(bool sendAlert)
		{
			// Does nothing until a launch has stored a workspace.
			if (_cloningWorkspace != null)
			{
				_cloningWorkspace.UpdateWelcomeAlertForUsers(sendAlert);
			}
		}

		/// <summary>
		/// Returns false as soon as any group from the error-mode query (second argument true) is
		/// selected for cloning. It returns true when there is no workspace, the result is null or
		/// empty, or no returned group is selected.
		/// </summary>
		private bool ValidateGroupsSelections()
		{
			if(_cloningWorkspace != null)
			{
				var selectableGroups = _cloningWorkspace.GetCloneableWorkspaceGroups(_cloningExchangeTemplate, true);
				if(selectableGroups != null && selectableGroups.Length > 0)
				{
					foreach(var user in selectableGroups)
					{
						if(user!= null && user.IsSelectedForClone)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Same rule as the group check, applied to the error-mode user query: any selected user
		/// from that result makes the selection invalid.
		/// </summary>
		private bool ValidateUsersSelections()
		{
			if (_cloningWorkspace != null)
			{
				var selectableUsers = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, true);
				if (selectableUsers != null && selectableUsers.Length > 0)
				{
					foreach (var user in selectableUsers)
					{
						if (user != null && user.IsSelectedForClone)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the first workspace whose WorkSpaceID equals the given id. It returns null when
		/// no user is established, the collection is null or empty, or nothing matches.
		/// </summary>
		protected IWorkspace GetWorkspaceById(string workspaceID, ICollection<IWorkspace> workspaces)
		{
			// verify if a user is already established
			if (CurrentUser == null)
			{
				return null;
			}

			// verify if there are enough workspaces to search through
			if (workspaces == null || workspaces.Count < 1)
			{
				return null;
			}

			// look throughour all the workspaces for this user
			foreach (IWorkspace workspace in workspaces)
			{
				// verify that there is a workspace there
				if (workspace is object && workspace.WorkSpaceID == workspaceID)
				{
					return workspace;
				}
			}
			return null;
		}


		/// <summary>
		/// Shows a folder-only tree under a single workspace root. An empty list is never assigned;
		/// without a workspace the view keeps its old list.
		/// </summary>
		private void ProcessUpdateFolders()
		{
			if (_cloningWorkspace != null)
			{
				var flatContentUIList = new UIContentList();
				flatContentUIList.Add(GetFlatContentUIListOnlyFolders(_cloningWorkspace));

				_view.FlatContentUIList = flatContentUIList; 
			}
		}

		/// <summary>
		/// Builds one row per setting that has setting data. The label comes from a resource key of
		/// "WS_" plus the setting name, and the row also carries the copy status text and the
		/// not-copied reason message. An empty list is assigned when nothing qualifies.
		/// </summary>
		private void ProcessUpdateExchangeSettingsCopyStatus()
		{
			if(_cloningWorkspace != null)
			{
				var workspaceSettingsList = new List<UIExchangeSettingCloneItem>();
				var workspaceSettings = _cloningWorkspace.GetWorkspaceSettingsWithCopyStatus();
				if(workspaceSettings != null)
				{
					foreach(var setting in workspaceSettings)
					{
						if(setting != null && setting.WorkspaceSettingData != null)
						{
							workspaceSettingsList.Add(new UIExchangeSettingCloneItem(ILResources.GetString("WS_" + setting.WorkspaceSettingData.SettingName),
							ILResources.GetEnumString(setting.CopyStatus), GetErrorMessage(setting.NotCopiedReason)));
						}
					}
				}

				_view.UIExchangeSettingsList = workspaceSettingsList;
			}
		}

		/// <summary>
		/// Same recursion as GetFlatContentUIList, but below the top level only children whose
		/// DisplayType is the folder type are kept. Unlike that method, it returns the workspace
		/// root even when it has no folders.
		/// </summary>
		private UIContentItem GetFlatContentUIListOnlyFolders(IBusinessObject bizobject)
		{
			var uiObject = new UIContentItem(bizobject, null);

			unbind(bizobject);
			bind(uiObject, bizobject);

			if (bizobject is IWorkspace)
			{
				var workspace = bizobject as IWorkspace;

				IFolder[] folders = workspace.getTopLevelFolders();
				if (folders != null && folders.Length > 0)
				{
					uiObject.Children = new UIContentList();
					uiObject.HasChildrean = true;

					foreach (IContent content in folders)
					{
						if (content != null)
						{
							uiObject.Children.Add(GetFlatContentUIListOnlyFolders(content));
						}
					}
				}

				uiObject.Title = ILResources.GetString("CloneExchange_SelectAll");
				if (workspace != null)
				{
					uiObject.SelectedForCloning = workspace.IsSelectedAllForCloning(_currentEditOptionType, _view.FilterUnAssignedItems);
				}
				uiObject.Type = "Arc";
			}
			else if (bizobject is IFolder)
			{
				IContent[] contents = (bizobject as IFolder).Children;
				if (contents != null && contents.Length > 0)
				{
					uiObject.Children = new UIContentList();
					uiObject.HasChildrean = true;

					foreach (IContent content in contents)
					{
						if (content != null && content.DisplayType == TypeCollection.FOLDER_TYPE)
						{
							uiObject.Children.Add(GetFlatContentUIListOnlyFolders(content));
						}
					}
				}
			}

			uiObject.PropertyChanged += OnContentItemUIObjectPropertyChanged;
		   
			return uiObject;
		}

		/// <summary>
		/// Shows the full folder-and-document tree. If the workspace has no top-level folders, the
		/// list holds a single null entry.
		/// </summary>
		private void ProcessUpdateDocuments()
		{
			if (_cloningWorkspace != null)
			{
				var flatContentUIList = new UIContentList();
				flatContentUIList.Add(GetFlatContentUIList(_cloningWorkspace));

				_view.FlatContentUIList = flatContentUIList; 
			}
		}

		/// <summary>
		/// Lists the users from the normal query (second argument false). Each item starts with the
		/// user's cloning role, if one is set.
		/// </summary>
		private void ProcessUpdateUsers()
		{
			if (_cloningWorkspace != null)
			{
				var uiUsers = new List<UIUserSelectionItem>();
				var users = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, false);
				if (users != null && users.Length > 0)
				{
					foreach (IWorkspaceUser user in users)
					{
						if (user != null)
						{
							var uiUser = new UIUserSelectionItem(user);
							if (user.RoleTypeForCloning.HasValue)
							{
								uiUser.UserRole = user.RoleTypeForCloning.Value;
							}
							// Both handlers run in the order added. The role handler sets and
							// clears _isUpdating itself, so the content handler still runs
							// afterwards and refreshes the error flags.
							uiUser.PropertyChanged += OnUserSelectionItemPropertyChanged;
							uiUser.PropertyChanged += OnContentItemUIObjectPropertyChanged;
							unbind(user);
							bind(uiUser, user);
							uiUsers.Add(uiUser);
						}
					}
				}

				_view.UIUserList = uiUsers; 
			}
		}

		/// <summary>
		/// Handles only "UserRole" changes, writing the new role into the bound user and refreshing
		/// the user error display. Unlike the content handler, it does not check _itemsLoaded.
		/// </summary>
		private void OnUserSelectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_isUpdating)
			{
				return;
			}

			_isUpdating = true;
			UIUserSelectionItem uiUser = sender as UIUserSelectionItem;
			if (uiUser is object)
			{
				// first check if this is a IWorkspaceUser object; that is the only type of object being render into the control
				IWorkspaceUser wsUser = GetBusinessObject(uiUser) as IWorkspaceUser;
				if (wsUser is object)
				{
					// create a new instance of the response that will be generated by any method that will be called to update the IWorkspaceUser
					WSBResponse response = new WSBResponse();

					// apply the logic for the updates that need to happen
					switch (e.PropertyName)
					{
						case "UserRole":
							wsUser.UpdateRoleTypeForCloning(uiUser.UserRole);
							_view.ShowUserSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, true) != null;
							break;
					}

					// evaluate to see if the Response has an error and has an error code
					if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
					{
						// show an error message since the response shows an error
						_view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
					}
				}
			}
			_isUpdating = false;
		}

		/// <summary>
		/// Lists only the groups themselves. Groups for which GetFlatContentUIList returns null are
		/// left out.
		/// </summary>
		private void ProcessUpdateGroups()
		{
			if (_cloningWorkspace != null)
			{
				var flatContentUIList = new UIContentList();
				UIContentItem exchange = GetRootExchangeItem(_cloningWorkspace);
				// The root item is built and bound to the workspace but never added to this list.
				exchange.Children = null; // we only want for the exchange root node to contain the select all value without any children
		
				var groups = _cloningWorkspace.GetCloneableWorkspaceGroups(_cloningExchangeTemplate, false);
				if (groups != null && groups.Length > 0)
				{
					foreach (IWorkspaceUserGroup group in groups)
					{
						if (group!= null)
						{
							UIContentItem newUIContent = GetFlatContentUIList(group);
							if (newUIContent != null)
							{
								flatContentUIList.Add(newUIContent);
							}
						}
					}
				}

				_view.UIGroupList = flatContentUIList; 
			}
		}

		/// <summary>
		/// Creates the "select all" row for a workspace without any children. It binds the row so
		/// the row can be found again from the workspace.
		/// </summary>
		private UIContentItem GetRootExchangeItem(IWorkspace workspace)
		{
			var uiObject = new UIContentItem(workspace, null);

			unbind(workspace);
			bind(uiObject, workspace);

			uiObject.Title = ILResources.GetString("CloneExchange_SelectAll");
			uiObject.Type = "Arc";
			if (workspace != null)
			{
				uiObject.SelectedForCloning = workspace.IsSelectedAllForCloning(_currentEditOptionType, _view.FilterUnAssignedItems);
			}
			uiObject.PropertyChanged += OnContentItemUIObjectPropertyChanged;
		   
			return uiObject;
		}

		/// <summary>
		/// The root row is added only when the workspace has at least one business process. For
		/// example, three processes with one null give the root plus two rows.
		/// </summary>
		private void ProcessUpdateBusinessProcesses()
		{
			if (_cloningWorkspace != null)
			{
				var flatContentUIList = new UIContentList();
				UIContentItem exchange = GetRootExchangeItem(_cloningWorkspace);
				exchange.Children = null; // we only want for the exchange root node to contain the select all value without any children
		
				var businessProcesses = _cloningWorkspace.GetBusinessProcesses();
				int bpsadded = 0;
				if (businessProcesses != null && businessProcesses.Length > 0)
				{
					flatContentUIList.Add(exchange);
					foreach (IBusinessProcess bp in businessProcesses)
					{
						if (bp!= null)
						{
							bpsadded++;
							UIContentItem newUIContent = GetFlatContentUIList(bp);
							newUIContent.Type = "BusinessProcess";
							newUIContent.StatusString = ILResources.GetEnumString(bp.Status);
							newUIContent.PropertyChanged += OnContentItemUIObjectPropertyChanged;
							flatContentUIList.Add(newUIContent);
						}
					}
				}
				_view.UIBusinessProcessList = flatContentUIList;
			}
		}

		/// <summary>
		/// Walks from a folder up through its parents, wrapping each folder in a UI item and
		/// nesting the item from the level below inside it. It reuses an existing wrapper when
		/// findUIObject finds one. For C inside B inside A, calling it with C and null returns A's
		/// item, which holds B's item, which holds C's item. A non-folder input returns currentItem
		/// unchanged.
		/// </summary>
		private UIContentItem GetHierarchy(IBusinessObject selectedFolder, UIContentItem currentItem)
		{
			if (selectedFolder is IFolder)
			{
				IFolder folder = selectedFolder as IFolder;

				// get the wrapper of the uicontentitem for this folder
				UIContentItem uiFolder = null;
				uiFolder = findUIObject(folder) as UIContentItem;
				if(uiFolder == null)
				{
					// create the wrapper of the uicontentitem for this folder
					uiFolder = new UIContentItem(folder, null);
					unbind(folder);
					bind(uiFolder, folder);
				}

				// update hierarchy
				if (currentItem != null)
				{
					if (uiFolder.Children == null)
					{
						uiFolder.Children = new UIContentList();
					}
					uiFolder.HasChildrean = true;
					// The Contains check keeps repeated calls from adding the same child twice.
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
				
				// check if there is a parent to continue building the hierarchy
				if (folder.Parent == null)
				{
					return currentItem;
				}

				// proceed to get the parent of this folder
				currentItem = GetHierarchy(folder.Parent, currentItem);
			}
			return currentItem;
		}

		/// <summary>
		/// Pushes UI edits into the bound business object. It then refreshes the root row, the
		/// view's "select all" flag and the error display for the current edit type.
		/// </summary>
		private void OnContentItemUIObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_isUpdating || !_itemsLoaded)
			{
				return;
			}

			UIContentItem uiObject = sender as UIContentItem;
			if (uiObject == null)
			{
				return;
			}

			var bo = GetBusinessObject(uiObject);
			if (bo == null)
			{
				return;
			}

			// Set before any write below, so the revert and the root-row update do not re-enter
			// this handler.
			_isUpdating = true;

			// create a new instance of the response that will be generated by any method that will be called to update the IBusinessObject
			WSBResponse response = new WSBResponse();

			// apply the logic for the updates that need to happen
			switch (e.PropertyName)
			{
				case "SelectedForCloning":
					if(bo is IWorkspace)
					{
						// Ticking the workspace root selects or clears every item of the current
						// edit type under the current filter.
						response = (bo as IWorkspace).SetForCloneAll(uiObject.SelectedForCloning, _currentEditOptionType, _view.FilterUnAssignedItems);
					}
					else
					{
						response = bo.SetSelectedForCloning(uiObject.SelectedForCloning);

						// When the object rejects the change, the checkbox is reset to the
						// object's actual state.
						if (response.MainResponse == Response.Failure)
						{
							uiObject.SelectedForCloning = bo.IsSelectedForClone;
						}
					}

					// update the root node of the node list status
					UIContentItem exchangeRow = findUIObject(_cloningWorkspace) as UIContentItem;
					if (exchangeRow != null)
					{
						exchangeRow.SelectedForCloning = _cloningWorkspace.IsSelectedAllForCloning(_currentEditOptionType, _view.FilterUnAssignedItems);
					}

					if (_cloningWorkspace != null && bo is IWorkspaceUserGroup)
					{
						_view.AllGroupsSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Groups, _view.FilterUnAssignedItems);
					}
					else if (_cloningWorkspace != null && bo is IWorkspaceUser)
					{
						_view.AllUsersSelected = _cloningWorkspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Users, _view.FilterUnAssignedItems);
					}

					break;
				
				case "DisplayType":
					IWorkspaceUserGroup uiGroup = bo as IWorkspaceUserGroup;
					if (uiGroup is object)
					{
						// The item stores the group type as an int, so it is cast back to the enum
						// before being applied.
						uiGroup.UpdateGroupTypeForCloning((WorkspaceUserGroupType)uiObject.DisplayType);
					}
					break;
			}

			// evaluate to see if the Response has an error and has an error code
			if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
			{
				// show an error message since the response shows an error
				_view.ShowErrorMessage(GetErrorMessage(response.ErrorCode));
			}

			// The "DisplayType" case reaches this point too, so a group type change also refreshes
			// the group error display.
			if (_currentEditOptionType == WorkspaceCloningOptionType.Groups)
			{
				_view.ShowGroupSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceGroups(_cloningExchangeTemplate, true) != null;
			}
			else if (_currentEditOptionType == WorkspaceCloningOptionType.Users)
			{
				_view.ShowUserSelectionErrors = _cloningWorkspace.GetCloneableWorkspaceUsers(_cloningExchangeTemplate, true) != null;
			}
			_isUpdating = false;
		}

		/// <summary>
		/// OnDirtyObject method will walk through out all the Biz objects and will sync the UI representations of these objects base on the object type
		/// </summary>
		protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
		{
			// Ignored unless the wizard view is currently shown.
			if(!_itemsLoaded)
			{
				return;
			}

			if (bizObjectList != null && bizObjectList.Count > 0)
			{
				foreach (IBusinessObject dObj in bizObjectList)
				{
					if (dObj != null)
					{
						// Only objects that already have a bound UI item are synced; others are
						// skipped.
						UIContentItem obj = findUIObject(dObj) as UIContentItem;
						if (obj != null)
						{
							obj.SelectedForCloning = dObj.IsSelectedForClone;
							if (dObj is IWorkspaceUserGroup)
							{
								// assigned the display type acording to each type of group
								IWorkspaceUserGroup group = dObj as IWorkspaceUserGroup;
								if(group != null)
								{
									if (group.GroupTypeForCloning.HasValue)
									{
										// The group type is copied only when one is set, so a
										// cleared type leaves the shown value unchanged.
										obj.DisplayType = (int)group.GroupTypeForCloning.Value;
									}
								}
							}
							else if (dObj is IWorkspaceUser)
							{
								IWorkspaceUser user = dObj as IWorkspaceUser;
								UIUserSelectionItem uiUser = obj as UIUserSelectionItem;
								if (uiUser != null && user != null)
								{
									if (user.RoleTypeForCloning.HasValue)
									{
										// Roles are synced only when the item is a user selection
										// item and the user has a cloning role set.
										uiUser.UserRole = user.RoleTypeForCloning.Value;
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
