/*
 * Connects a user-groups tree view with the shared CommonData hub, so that group and workspace
 * actions from the view or from elsewhere in the client reach the same handlers. The constructor
 * subscribes to view events and CommonData events. After that, state lives in the current
 * workspace and in the selected tree object or objects: OnOpenWorkspace sets the workspace and
 * OnGroupSelected sets the selection. Group loading is deferred while m_delayLoad is true, and
 * m_isDelay records that a refresh is waiting until OnToggleViewMode turns loading on. Edit-type
 * handlers check the selection through handleCommand, ask the view to prompt or show a dialog, and
 * then call EnableUpdateCommand to refresh the Save command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using System.Configuration;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.BaseUI;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Presenter for the groups tree; it keeps no reference to the view other than m_view and is
    /// driven entirely by events.
    /// </summary>
    public class UserGroupsPresenter
    {
        private IUserGroups m_view;
        /// <summary>
        /// Set by OnOpenWorkspace and cleared by OnRefreshWorkspaceListComplete; it may be null,
        /// and several handlers still wrap it in an IUIWorkspace.
        /// </summary>
        private IWorkspace m_curWorkspace = null;
        /// <summary>
        /// Single selected tree item, either a workspace or a group; null when several groups are
        /// selected.
        /// </summary>
        private IBusinessObject m_curSelectedTreeObj = null;
        /// <summary>
        /// Several selected groups; null when a single item is selected, so at most one of this
        /// field and m_curSelectedTreeObj is in use after a selection.
        /// </summary>
        private IBusinessObject[] m_curSelectedTreeObjects = null;
        private IWorkspaceUser[] m_curUsers = null;
        /// <summary>
        /// True while a group refresh has been asked for but not yet rendered; showGroups clears it
        /// only when it actually renders.
        /// </summary>
        private bool m_isDelay;
        /// <summary>
        /// Starts true, so nothing is rendered until OnToggleViewMode receives a true status, which
        /// sets this field to false.
        /// </summary>
        private bool m_delayLoad = true;
        #region Constructor
        /// Constructor
        /// <param name="view"></param>
        public UserGroupsPresenter(IUserGroups view)
        {
            m_view = view;

            // View events wired to the handlers below; the view raises them, and the presenter
            // never raises them itself.
            m_view.GroupSelected += new EventHandler<GroupSelectedArg>(OnGroupSelected);
            m_view.DropParticipants += new EventHandler<GroupSelectedArg>(OnDropParticipants);
            m_view.AddUser += new EventHandler<EventArgs>(OnAddUser);
            m_view.PasteUser += new EventHandler<EventArgs>(OnPasteUser);
            m_view.AddGroup += new EventHandler<EventArgs>(OnAddGroup);
            m_view.EditGroup += new EventHandler<EventArgs>(OnEditGroup);
            m_view.EditGroupCustomFieldValues += new EventHandler<EventArgs>(OnEditGroupCustomFieldValues);
            m_view.DeleteGroup += new EventHandler<EventArgs>(OnDeleteGroup);
            m_view.UndeleteGroup += new EventHandler<EventArgs>(OnUndeleteGroup);
            m_view.ImportUsers += new EventHandler<EventArgs>(OnImportUsers);
            m_view.ExportUsers += new EventHandler<EventArgs>(OnExportUsers);
            m_view.DragOverObj += new EventHandler<GroupSelectedArg>(OnDragOverObj);
            m_view.SetPermission += new EventHandler<EventArgs>(OnGroupSetPermission);
            m_view.ProcessAction += new EventHandler<EventArgs>(OnProcessAction);

            // Only the exact string "1" turns MarkDeleted on; a missing key or any other value
            // leaves the view's own default.
            if (ConfigurationManager.AppSettings["MarkDeleted"] == "1")
            {
                m_view.MarkDeleted = true;
            }

            //register for dirty object handler.
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);

            //related to refresh workspace.
            CommonData.Instance().OpenWorkspace += new EventHandler<Lanvivio.Client.BaseUI.WorkspaceEventArgs>(OnOpenWorkspace);
            // The same add, delete, edit and undelete handlers also listen to CommonData, so menu
            // commands raised elsewhere land here too; handleCommand filters out those not aimed
            // at a group.
            CommonData.Instance().AddGroup += new EventHandler<EventArgs>(OnAddGroup);
            // A participant-removal request from CommonData is handled as a group delete and does
            // nothing unless a single group is selected.
            CommonData.Instance().RemoveParticipant += new EventHandler<EventArgs>(OnDeleteGroup);
            CommonData.Instance().EditParticipant += new EventHandler<EventArgs>(OnEditGroup);
            CommonData.Instance().ToggleViewMode += new EventHandler<StatusEventArgs>(OnToggleViewMode);
            CommonData.Instance().RefreshWorkspaceListComplete += new EventHandler<WorkspaceListEventArg>(OnRefreshWorkspaceListComplete);
            CommonData.Instance().UndeleteParticipant += new EventHandler<EventArgs>(OnUndeleteGroup);
            CommonData.Instance().PreferenceChanged += new EventHandler<PreferenceEventArgs>(OnPreferenceChanged);
        }

        /// <summary>
        /// Runs the action the view reports as current; any action not listed falls through to the
        /// default and is ignored.
        /// </summary>
        void OnProcessAction(object sender, EventArgs e)
        {
            switch (m_view.CurrentAction)
            {
                case AvailableActions.FreezeExchangeItems:
                    CommonData.Instance().RaiseFreezeStatusChange(this, new StatusEventArgs(true));
                    // Freezing is raised through CommonData and also sent as a feature-used
                    // analytics event carrying the current workspace ID.
                    AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FEATURE_USED,
                                                                       new System.Collections.Generic.Dictionary<string, object>
                                                                           {{
                                                                               "Action", "Freeze Exchange"}, 
                                                                               {"Feature", "Exchange Freeze"}, 
                                                                               {"Exchange Frozen", true}, 
                                                                               {"Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID}
                                                                           });
                    break;
                // Custom field definition opens only when a workspace is open and has neither
                // unsaved nor unuploaded changes; otherwise a message asks the user to save first.
                case AvailableActions.DefineCustomFields:
                    if (CommonData.Instance().CurrentWorkspace != null)
                    {
                        if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                        {
                            m_view.ShowErrorMessage(string.Empty, GetErrorMessage("WS_SaveChanges_ConfigCF"));
                        }
                        else
                        {
                            CommonData.Instance().ShowCustomFieldsView(this, EventArgs.Empty);
                        }
                    }
                    break;
                // Import and export both go through RaiseImportParticipants and differ only in the
                // operation type.
                case AvailableActions.IMPORT_PARTICIPANT:
                    CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(OperationType.CREATE));
                    break;
                case AvailableActions.ACTION_PM_EXPORT:
                    CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(OperationType.EXPORT));
                    break;
                // Same pending-changes check as for custom fields, but it shows a title and detail
                // warning before the settings view may open.
                case AvailableActions.ViewUpdateWorkspaceSettings:
                    if (CommonData.Instance().CurrentWorkspace != null)
                    {
                        if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                        {
                            m_view.ShowErrorMessage(GetErrorMessage("WS_SavePendingChanges_WarningTitle"), GetErrorMessage("WS_SavePendingChanges_WarningDetail"));
                        }
                        else
                        {
                            CommonData.Instance().ShowExchangeSettingsView(this, EventArgs.Empty);
                        }
                    }
                    break;

                // The close-exchange view has the same pending-changes guard as the settings view.
                case AvailableActions.CloseExchangeWizard:
                    if (CommonData.Instance().CurrentWorkspace != null)
                    {
                        if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                        {
                            m_view.ShowErrorMessage(GetErrorMessage("WS_SavePendingChanges_WarningTitle"), GetErrorMessage("WS_SavePendingChanges_WarningDetail"));
                        }
                        else
                        {
                            CommonData.Instance().ShowCloseExchangeView(this, EventArgs.Empty);
                        }
                    }
                    break;
                // Cloning passes the current workspace with no null or pending-changes check.
                case AvailableActions.CopyWorkspace:
                    CommonData.Instance().ShowCloneExchangeView(this, new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace));
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Enables Save only when CommonData has a current workspace and disables it otherwise;
        /// edit handlers call this after their work.
        /// </summary>
        protected void EnableUpdateCommand()
        {
            MenuStatusEventArg updatestatusargs = new MenuStatusEventArg();
            updatestatusargs.CommandName = CommandTypes.Save;
            updatestatusargs.Status = (CommonData.Instance().CurrentWorkspace != null);
            CommonData.Instance().RaiseUpdateCommandItem(this, updatestatusargs);
        }

        /// <summary>
        /// Reacts only to the ShowDeleted preference; it sets the pending flag first so that, if
        /// loading is deferred, the toggle to the loaded view performs the refresh later.
        /// </summary>
        private void OnPreferenceChanged(object sender, PreferenceEventArgs preferenceArgs)
        {
            if (preferenceArgs != null && preferenceArgs.Preference == Preference.ShowDeleted)
            {
                m_view.MarkDeleted = preferenceArgs.ToggleOption;
                m_isDelay = true;
                showGroups();
            }
        }

        /// <summary>
        /// a helper method for returning an UIWorkspaceUserGroup object array converted from the businessobject array given by GetWorkspaceGroups method.
        /// </summary>
        /// <param name="workspace">given workspace object to get its participant/group objects.</param>
        /// <returns></returns>
        private IUIWorkspaceUserGroup[] getUIWorkspaceGroups(IWorkspace workspace)
        {
            // A null workspace gives a null array, not an empty one, and the view receives this as
            // it is.
            if (workspace == null)
            {
                return null;
            }

            IWorkspaceUserGroup[] objGroups = workspace.GetWorkspaceGroups(false);
            IUIWorkspaceUserGroup[] objUIGroups = null;
            // A null result from GetWorkspaceGroups also yields null, while an empty result yields
            // a zero-length array.
            if (objGroups != null)
            {
                objUIGroups = new IUIWorkspaceUserGroup[objGroups.Length];
                for (int i = 0; i < objGroups.Length; i++)
                {
                    // Each business group is wrapped one-to-one, so the UI array keeps the same
                    // order and length.
                    objUIGroups[i] = new IUIWorkspaceUserGroup(objGroups[i]);
                }
            }

            return objUIGroups;
        }

        /// <summary>
        /// Renders the current workspace and its groups only when loading is not deferred; while
        /// deferred it leaves m_isDelay as the callers set it.
        /// </summary>
        private void showGroups()
        {
            if (!m_delayLoad)
            {
                // The flag is cleared before rendering, so a later toggle does not render the same
                // state again.
                m_isDelay = false;
                IUIWorkspace uiWorkspace = new IUIWorkspace(m_curWorkspace);
                IUIWorkspaceUserGroup[] uiGroups = getUIWorkspaceGroups(m_curWorkspace);
                m_view.ShowGroups(uiWorkspace, uiGroups);
            }
        }

        /// <summary>
        /// Refreshes the tree for changed business objects; while loading is deferred the change is
        /// dropped without marking a pending refresh.
        /// </summary>
        private void OnDirtyObject(System.Collections.Generic.ICollection<IBusinessObject> bo)
        {
            if (!m_delayLoad)
            {
                foreach (IBusinessObject wo in bo)
                {
                    if (wo is IWorkspace)
                    {
                        // Reference comparison, so a change to any workspace other than the open
                        // one is ignored.
                        if ((wo as IWorkspace) == m_curWorkspace)
                        {
                            m_view.ShowGroups(new IUIWorkspace(m_curWorkspace), getUIWorkspaceGroups(m_curWorkspace));
                        }
                    }
                    else if (wo is IWorkspaceUserGroup)
                    {
                        // Changed groups are passed to the view without checking which workspace
                        // they belong to.
                        m_view.UpdateGroup(new IUIWorkspaceUserGroup(wo as IWorkspaceUserGroup));
                    }
                }
            }
        }

        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            // A null workspace in the event is ignored and keeps the previous m_curWorkspace.
            if (e.CurrentWorkSpace != null)
            {
                m_curWorkspace = e.CurrentWorkSpace;
                if (m_curWorkspace == null)
                {
                    return;
                }

                // While deferred, the open is remembered so that OnToggleViewMode can render it
                // later; showGroups below does nothing in that case.
                if (m_delayLoad)
                {
                    m_isDelay = true;
                }
                showGroups();
            }
        }

        /// <summary>
        /// After the workspace list is refreshed, the open workspace and any pending refresh are
        /// dropped, so nothing renders until the next OnOpenWorkspace.
        /// </summary>
        private void OnRefreshWorkspaceListComplete(object sender, Lanvivio.Client.ClientCommon.WorkspaceListEventArg e)
        {
            m_isDelay = false;
            m_curWorkspace = null;
        }

        /// <summary>
        /// A true status turns loading on. For example, if a workspace was opened while deferred,
        /// m_isDelay is true, so a toggle with status true renders it at once.
        /// </summary>
        private void OnToggleViewMode(object sender, StatusEventArgs e)
        {
            m_delayLoad = !e.Status;
            if (!m_delayLoad && m_isDelay)
            {
                showGroups();
            }
        }
        #endregion

        #region button event handler
        /// <summary>
        /// Adding and pasting participants are handled by CommonData subscribers; this presenter
        /// only refreshes the Save state afterwards.
        /// </summary>
        private void OnAddUser(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseAddParticipant(sender, e);
            EnableUpdateCommand();
        }

        private void OnPasteUser(object sender, EventArgs e)
        {
            CommonData.Instance().RaisePasteParticipants(sender, e);
            EnableUpdateCommand();
        }

        /// <summary>
        /// Records an analytics event with an empty exchange ID when no workspace is open, then
        /// opens the add-group dialog.
        /// </summary>
        private void OnAddGroup(object sender, EventArgs e)
        {
            string exchangID = "";
            if (m_curWorkspace != null) exchangID = m_curWorkspace.WorkSpaceID;
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FEATURE_USED,
                                        new System.Collections.Generic.Dictionary<string, object>
                                            {{
                                                "Action", "Add Group"}, 
                                                {"Feature", "Add Group"}, 
                                                {"Exchange ID",  exchangID}
                                            });
            
            // The dialog receives a wrapper even when m_curWorkspace is null.
            IUIWorkspace curWorkspace = new IUIWorkspace(m_curWorkspace);
            m_view.ShowAddGroup(curWorkspace);
            EnableUpdateCommand();
        }

        private void OnExportUsers(object sender, EventArgs e)
        {

            CommonData.Instance().RaiseExportParticipants(sender, e);
        }

        /// <summary>
        /// Toolbar import always uses the CREATE operation, the same as the IMPORT_PARTICIPANT
        /// action.
        /// </summary>
        private void OnImportUsers(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(OperationType.CREATE));
        }

        /// <summary>
        /// Works only when the command targets a group and a single group is selected; a workspace
        /// or multi-group selection makes it return silently.
        /// </summary>
        private void OnDeleteGroup(object sender, EventArgs e)
        {
            if (!handleCommand()) return;

            IWorkspaceUserGroup obj = (m_curSelectedTreeObj as IWorkspaceUserGroup);
            if (obj == null)
            {
                return;
            }

            IUIWorkspace curWorkspace = new IUIWorkspace(m_curWorkspace);
            IUIWorkspaceUserGroup curGroup = new IUIWorkspaceUserGroup(obj);
            // The last argument is false here and true in OnUndeleteGroup, which is the only
            // difference between the two handlers.
            m_view.PromptDeleteGroup(curWorkspace, curGroup, false);

            EnableUpdateCommand();
        }

        private void OnUndeleteGroup(object sender, EventArgs e)
        {
            if (!handleCommand()) return;

            IWorkspaceUserGroup obj = (m_curSelectedTreeObj as IWorkspaceUserGroup);
            if (obj == null)
            {
                return;
            }

            IUIWorkspace curWorkspace = new IUIWorkspace(m_curWorkspace);
            IUIWorkspaceUserGroup curGroup = new IUIWorkspaceUserGroup(obj);
            m_view.PromptDeleteGroup(curWorkspace, curGroup, true);

            EnableUpdateCommand();
        }

        /// <summary>
        /// Same guard and single-group requirement as delete, but it opens the edit dialog.
        /// </summary>
        private void OnEditGroup(object sender, EventArgs e)
        {
            if (!handleCommand()) return;

            IWorkspaceUserGroup obj = (m_curSelectedTreeObj as IWorkspaceUserGroup);
            if (obj == null)
            {
                return;
            }

            IUIWorkspace curWorkspace = new IUIWorkspace(m_curWorkspace);
            IUIWorkspaceUserGroup curGroup = new IUIWorkspaceUserGroup(obj);
            m_view.ShowEditGroup(curWorkspace, curGroup);
            EnableUpdateCommand();
        }

        /// <summary>
        /// If the parent item is a workspace, workspace custom fields take precedence over any
        /// group selection.
        /// </summary>
        private void OnEditGroupCustomFieldValues(object sender, EventArgs e)
        {
            if (!handleCommand())
                return;

            if (CommonData.Instance().ParentItem is IWorkspace)
            {
                CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.WORKSPACE));
                EnableUpdateCommand();
            }
            else if (m_curSelectedTreeObj is IWorkspaceUserGroup || m_curSelectedTreeObjects != null)
            {
                CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Group));
                EnableUpdateCommand();
            }
        }

        /// <summary>
        /// Sorts the tree selection into three cases (one workspace, one group, or several items
        /// led by a group), sets the matching context-menu items, and publishes the selection
        /// through CommonData.
        /// </summary>
        private void OnGroupSelected(object sender, GroupSelectedArg e)
        {

             if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspace)
             {
                 m_curSelectedTreeObj = ((IUIWorkspace)e.ContainerSelections[0]).Workspace;
                 m_curSelectedTreeObjects = null;

                 m_view.ShowContextMenuItem(AvailableActions.UnFreezeExchangeItems, true);
                 m_view.ShowContextMenuItem(AvailableActions.FreezeExchangeItems, true);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_EXCHANGE_ACCESS_INFO, true);
                 m_view.ShowContextMenuItem(AvailableActions.ADD_USERS_TO_GROUP, true);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHARE_EXCHANGE_NEW_EMAIL, true);
                 m_view.ShowContextMenuItem(AvailableActions.IMPORT_PARTICIPANT, true);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_EXPORT, true);
                 m_view.ShowContextMenuItem(AvailableActions.ViewUpdateWorkspaceSettings, true);
                 // Close exchange is shown only when the workspace offers the close-exchange
                 // action.
                 bool bAllowGroupAction = false;
                 // Close exchange is offered only if the workspace's own available-action list
                 // contains it.
                 if (m_curSelectedTreeObj != null)
                 {
                     IBusinessObject wo = (m_curSelectedTreeObj as IBusinessObject);
                     System.Collections.Generic.List<AvailableActions> availableList = wo.getAvailableActions(new IBusinessObject[] { wo });

                     if ((availableList != null) && (availableList.Contains(AvailableActions.CloseExchangeWizard)))
                     {
                         bAllowGroupAction = true;
                     }
                 }
                 m_view.ShowContextMenuItem(AvailableActions.CloseExchangeWizard, bAllowGroupAction);

                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_SETTINGS, true);
                 m_view.ShowContextMenuItem(AvailableActions.DefineCustomFields, true);
                 m_view.ShowContextMenuItem(AvailableActions.RemoveUsersWithinExchange, true);
                 m_view.ShowContextMenuItem(AvailableActions.CopyWorkspace, true);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHOW_HELP, true);
                 m_view.ShowContextMenuItem(AvailableActions.AddUser, true);
                 m_view.ShowContextMenuItem(AvailableActions.SetGroupPermissions, false);
                 m_view.ShowContextMenuItem(AvailableActions.Email, false);
                 m_view.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, false);
             }
             else if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspaceUserGroup)
             {
                 m_curSelectedTreeObj = ((IUIWorkspaceUserGroup)e.ContainerSelections[0]).Group;
                 m_curSelectedTreeObjects = null;

                 m_view.ShowContextMenuItem(AvailableActions.AddUser, false);
                 m_view.ShowContextMenuItem(AvailableActions.UnFreezeExchangeItems, false);
                 m_view.ShowContextMenuItem(AvailableActions.FreezeExchangeItems, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_EXCHANGE_ACCESS_INFO, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHARE_EXCHANGE_NEW_EMAIL, false);
                 m_view.ShowContextMenuItem(AvailableActions.IMPORT_PARTICIPANT, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_EXPORT, false);
                 m_view.ShowContextMenuItem(AvailableActions.ViewUpdateWorkspaceSettings, false);
                 m_view.ShowContextMenuItem(AvailableActions.CloseExchangeWizard, false);
                 m_view.ShowContextMenuItem(AvailableActions.DefineCustomFields, false);
                 m_view.ShowContextMenuItem(AvailableActions.CopyWorkspace, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHOW_HELP, false);

                 m_view.ShowContextMenuItem(AvailableActions.ADD_USERS_TO_GROUP, true);
                 m_view.ShowContextMenuItem(AvailableActions.SetGroupPermissions, true);
                 m_view.ShowContextMenuItem(AvailableActions.Email, true);
                 m_view.ShowContextMenuItem(AvailableActions.RemoveUsersWithinExchange, true);
                 m_view.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, true);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_SETTINGS, true);
             }
             else if (e.ContainerSelections != null && e.ContainerSelections.Length > 1 && e.ContainerSelections[0] is IUIWorkspaceUserGroup)
             {
                 m_curSelectedTreeObj = null;
                 m_curSelectedTreeObjects = GetWorkspaceGroupsFromGroupUIObjects(e.ContainerSelections);
                 m_view.ShowContextMenuItem(AvailableActions.RemoveUsersWithinExchange, true);
                 m_view.ShowContextMenuItem(AvailableActions.AddUser, false);
                 m_view.ShowContextMenuItem(AvailableActions.UnFreezeExchangeItems, false);
                 m_view.ShowContextMenuItem(AvailableActions.FreezeExchangeItems, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_EXCHANGE_ACCESS_INFO, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHARE_EXCHANGE_NEW_EMAIL, false);
                 m_view.ShowContextMenuItem(AvailableActions.IMPORT_PARTICIPANT, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_EXPORT, false);
                 m_view.ShowContextMenuItem(AvailableActions.ViewUpdateWorkspaceSettings, false);
                 m_view.ShowContextMenuItem(AvailableActions.CloseExchangeWizard, false);
                 m_view.ShowContextMenuItem(AvailableActions.DefineCustomFields, false);
                 m_view.ShowContextMenuItem(AvailableActions.CopyWorkspace, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_SHOW_HELP, false);
                 m_view.ShowContextMenuItem(AvailableActions.ADD_USERS_TO_GROUP, false);
                 m_view.ShowContextMenuItem(AvailableActions.SetGroupPermissions, false);
                 m_view.ShowContextMenuItem(AvailableActions.Email, false);
                 m_view.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, false);
                 m_view.ShowContextMenuItem(AvailableActions.ACTION_PM_SETTINGS, false);
             }
             else
             {
                 // Any other selection (null, empty, or led by another type) leaves the state and
                 // menus unchanged and publishes nothing.
                 return;
             }
        
                 // With a multi-selection, the focused object published here is null.
                 TreeFocusChangedEventsArgs focusChangeArgs = new TreeFocusChangedEventsArgs();
                 focusChangeArgs.SelectedBusinessObject = m_curSelectedTreeObj;
                 CommonData.Instance().RaiseWorkspaceGroupChanged(sender, focusChangeArgs);

                 // The list holds either all selected groups or the single selected item.
                 List<IBusinessObject> curSeletions = new List<IBusinessObject>();
                 if (m_curSelectedTreeObjects != null)
                 {
                     curSeletions.AddRange(m_curSelectedTreeObjects);
                 }
                 else
                 {
                     curSeletions.Add(m_curSelectedTreeObj);
                 }

                 // Group selections are pushed only for multi-selection, before the general
                 // selection update.
                 if (m_curSelectedTreeObjects != null) CommonData.Instance().UpdateGroupSelections(m_curSelectedTreeObjects);

                 CommonData.Instance().UpdateSelections(curSeletions, m_curSelectedTreeObj, UserGesture.SelectSingle);
        }
        /// <summary>
        /// Unwraps the groups in a UI selection; null or empty input gives null, and null or
        /// non-group entries are skipped, so the result can be shorter than the input.
        /// </summary>
        private IBusinessObject[] GetWorkspaceGroupsFromGroupUIObjects(IUIObject[] groupUIObjects)
        {
            List<IBusinessObject> businessObjects = new List<IBusinessObject>();
            if (groupUIObjects == null || groupUIObjects.Length == 0) return null;

            foreach (IUIObject objUIGroup in groupUIObjects)
            {
                if (objUIGroup != null && objUIGroup is IUIWorkspaceUserGroup)
                {
                    businessObjects.Add(((IUIWorkspaceUserGroup)objUIGroup).Group);
                }
            }
            return businessObjects.ToArray();
        }

        /// <summary>
        /// Sets Allow only when the drop target is a single workspace or group; for any other
        /// target Allow keeps the value it came in with.
        /// </summary>
        private void OnDragOverObj(object sender, GroupSelectedArg e)
        {
            IBusinessObject obj = null;

            //check container(where data droppped)
            if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspace)
            {
                obj = ((IUIWorkspace)e.ContainerSelections[0]).Workspace;
            }
            else if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspaceUserGroup)
            {
                obj = ((IUIWorkspaceUserGroup)e.ContainerSelections[0]).Group;
            }

            if (obj != null)
            {
                //check dragged objs
                IWorkspaceUser[] users = new IWorkspaceUser[e.Participants.Length];
                for (int i = 0; i < e.Participants.Length; i++)
                {
                    users[i] = e.Participants[i].User;
                }

                // The target decides, from the dragged users, whether adding them is allowed; the
                // drop is accepted only if ADD_USERS_TO_GROUP is in that list.
                List<AvailableActions> availableList = obj.getAvailableActions(users);

                e.Allow = availableList.Contains(AvailableActions.ADD_USERS_TO_GROUP);
            }
        }

        /// <summary>
        /// Performs the drop that OnDragOverObj allowed; nothing happens unless the event, its
        /// target list and its participants are all present.
        /// </summary>
        private void OnDropParticipants(object sender, GroupSelectedArg e)
        {
            if (e != null && e.ContainerSelections != null && e.Participants != null)
            {
                IWorkspaceUser[] users = new IWorkspaceUser[e.Participants.Length];
                for (int i = 0; i < e.Participants.Length; i++)
                {
                    users[i] = e.Participants[i].User;
                }

                if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspaceUserGroup)
                {
                    (e.ContainerSelections[0] as IUIWorkspaceUserGroup).Group.AddUsers(users,null);
                    EnableUpdateCommand();                   
                }
                else if (e.ContainerSelections != null && e.ContainerSelections.Length == 1 && e.ContainerSelections[0] is IUIWorkspace)
                {
                    // Dropping on a workspace creates a new workspace user from each dragged
                    // user's details, one call per user.
                    IUIWorkspace currWorkspace = (e.ContainerSelections[0] as IUIWorkspace);

                    foreach (IWorkspaceUser user in users)
                    {
                        currWorkspace.Workspace.CreateWorkspaceUser(user.UserDetails);
                    }            

                    EnableUpdateCommand();                   
                }
            }
        }


        /// <summary>
        /// Opens the settings view for the signed-in user's name.
        /// </summary>
        private void OnShowPMSettings(object sender, EventArgs e)
        {
            m_view.ShowSettings(AbstractController.m_instance.User.Name);
        }

        private void OnGroupSetPermission(object sender, EventArgs e)
        {
            // Uses CommonData's current workspace, and the group is null unless a single group is
            // selected.
            CommonData.Instance().ShowGroupPermissions(this,
                                                       new WorkspaceGroupArgs(CommonData.Instance().CurrentWorkspace,
                                                                              m_curSelectedTreeObj as IWorkspaceUserGroup));
            EnableUpdateCommand();
        }
        #endregion

        /// <summary>
        /// Returns true when the view has focus. Otherwise it returns true only if the first item
        /// in CommonData's selection implements an interface named IWorkspaceUserGroup, so an empty
        /// selection or a user selected first gives false.
        /// </summary>
        private bool handleCommand()
        {
            if (!m_view.HasFocus)
            {
                if (CommonData.Instance().SelectedItems.Count > 0)
                {
                    IEnumerator<IBusinessObject> enumerator = CommonData.Instance().SelectedItems.GetEnumerator();
                    enumerator.MoveNext();
                    // The reflection lookup matches the interface by its simple name.
                    if (enumerator.Current.GetType().GetInterface("IWorkspaceUserGroup") == null)
                        return false;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A helper method to get error message.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        protected string GetErrorMessage(string errorCode)
        {
            // A null code gives an empty string; any other code is looked up in ILResources.
            if (errorCode == null)
            {
                return string.Empty;
            }

            return ILResources.GetString(errorCode);
        }
    }
}
