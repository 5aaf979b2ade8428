/*
 * Presents the workspace toolbar and routes its events through the shared CommonData hub. The
 * constructor subscribes to the view's events (command clicks, selection, filter) and to
 * CommonData and dirty-object events. Those handlers reload the workspace list, open a selected
 * workspace, run the update-and-upload flow, and enable or disable toolbar buttons. The handlers
 * share flags: showingExchangeList is true after a list load and false after a workspace opens,
 * and it decides whether action changes reach the buttons. updatingSelectedExchange mutes
 * selection handling while an open is in progress, and m_showParticipants changes the rules that
 * enable buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceToolbar
{
    public class WorkspaceToolbarViewPresenter : WorkspacePresenter
    {
        private readonly IWorkspaceToolbarView workspaceToolbarView = null;
        /// <summary>
        /// One entry per workspace in the last loaded list: 1 when the workspace is DisableForWork,
        /// 0 otherwise. It is null until a list with workspaces is loaded, and it can also be
        /// replaced through DisabledRows.
        /// </summary>
        private int[] disabledRows = null;
        /// <summary>
        /// Starts false and flips on every SwitchViewMode event. When true, the update button also
        /// enables for selected groups (while no list is showing), and the permission button is
        /// always disabled.
        /// </summary>
        private bool m_showParticipants;
        /// <summary>
        /// Set only for the duration of OnOpenWorkspace, so a selection change raised while the
        /// view shows the opened workspace is not treated as a new user choice.
        /// </summary>
        private bool updatingSelectedExchange = false;
        private bool showingExchangeList = false;
        /// <summary>
        /// Cleared just before a refresh is raised and set by OnRefreshWorkspaceListComplete. This
        /// lets the refresh command tell whether a new list arrived while the raise was running.
        /// </summary>
        private bool refreshExchangeListComplete = false;


        /// <summary>
        /// Every subscription is made here and none is removed anywhere in this class, so the
        /// handlers stay attached to CommonData and DirtyObjectsRenderer for as long as those
        /// sources live.
        /// </summary>
        public WorkspaceToolbarViewPresenter(IWorkspaceToolbarView workspaceToolbarView)
            : base(workspaceToolbarView)
        {
            this.workspaceToolbarView = workspaceToolbarView;
            
            workspaceToolbarView.CommandItemClick += new EventHandler<CommandItemClickEventArgs>(HandleCommandItemClick);
            workspaceToolbarView.SelectionChanged += new EventHandler<SelectedWorkspaceEventArg>(WorkspaceToolbarView_SelectionChanged);
            // Filter changes are not handled here; they go straight to CommonData's raise method.
            workspaceToolbarView.FilterSelectionChanged += new EventHandler<UserItemsFilterArgs>(CommonData.Instance().RaiseUserItemsFilterChanged);
            CommonData.Instance().RefreshWorkspaceListComplete += new EventHandler<WorkspaceListEventArg>(OnRefreshWorkspaceListComplete);
            CommonData.Instance().OpenWorkspace += new EventHandler<WorkspaceEventArgs>(OnOpenWorkspace);
            CommonData.Instance().UpdateWorkspace += new EventHandler<EventArgs>(OnUpdateWorkspace);
            CommonData.Instance().UpdateCommandItem += new EventHandler<MenuStatusEventArg>(UpdateToolbarButtonState);
            CommonData.Instance().CurrentActionsChanged += new EventHandler<EventArgs>(OnCurrentActionsChanged);
            CommonData.Instance().SwitchViewMode += new EventHandler<EventArgs>(OnSwitchViewMode);
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);


        }


        /// <summary>
        /// Rebuilds the workspace list from CurrentUser for each dirty IUser in the batch. Other
        /// object types are ignored. A batch with two IUser objects and one folder causes two
        /// reloads. With no CurrentUser, Workspaces stays null and an empty list is loaded.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject > bizObjectList) 
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            foreach (IBusinessObject obj in bizObjectList)
            {
                if (obj is IUser)
                {
                    WorkspaceListEventArg workspaceListArgs = new WorkspaceListEventArg();
                    if (CurrentUser != null)
                    {
                        workspaceListArgs.Workspaces = CurrentUser.getWorkspaceList();
                    }
                    OnRefreshWorkspaceListComplete(this, workspaceListArgs);
                }
            }
        }
        

        public int[] DisabledRows
        {
            get
            {
                return disabledRows;
            }

            set
            {
                disabledRows = value;
            }
        }

        /// <summary>
        /// Dispatches toolbar commands by CommandName. Any name without a case is only logged.
        /// </summary>
        private void HandleCommandItemClick(object sender, CommandItemClickEventArgs e)
        {
            switch (e.CommandName)
            {
                case CommandTypes.Search:
                {
                    CommonData.Instance().RaiseSearchActions(sender, null);
                    break;
                }

				// PreviousIndex is read before the raise. If the raise does not end in
				// OnRefreshWorkspaceListComplete, the flag is still false and the old selection is
				// put back. If the list did reload, the view already holds a new list and the
				// index is left alone.
				case CommandTypes.RefreshWorkspaceList:
					refreshExchangeListComplete = false;
					int index = workspaceToolbarView.PreviousIndex;
					CommonData.Instance().RaiseRefreshWorkspaceList(sender, EventArgs.Empty);
					if (refreshExchangeListComplete == false)
					{
						workspaceToolbarView.SetSelectedIndex(index);
					}
					break;

                case CommandTypes.UpdateWorkspace:
                {
                    // Runs the same flow as the UpdateWorkspace event from CommonData, with null
                    // arguments.
                    OnUpdateWorkspace(sender, null);                            
                    break;
                }

                case CommandTypes.SetPermissionToNewContent:
                {
                	CommonData.Instance().ShowPermissions(this, true, false);
                    break;
                }

                default:
                {
                    ILCLogging.HandleLogging(e.CommandName + " is not implemented");
                    break;
                }
            }
        }

        /// <summary>
        /// Turns the workspaces into UIWorkspaceItem rows, in order, and hands them to the view.
        /// With null Workspaces the view gets an empty list and disabledRows keeps its previous
        /// array. For three workspaces where only the second is DisableForWork, disabledRows
        /// becomes {0, 1, 0}.
        /// </summary>
        private void OnRefreshWorkspaceListComplete(object sender, WorkspaceListEventArg e)
        {
            // Marks the list as showing, so OnCurrentActionsChanged ignores action changes until a
            // workspace is opened.
            showingExchangeList = true;
            refreshExchangeListComplete = true;
            ArrayList exchangeList = new ArrayList();
            if (e.Workspaces != null)
            {
            	disabledRows = new int[e.Workspaces.Length];
                for (int i = 0; i < e.Workspaces.Length; i++)
                {
                    UIWorkspaceItem workspaceItem = new UIWorkspaceItem(e.Workspaces[i].DisplayName,
                                                                        e.Workspaces[i].Host,
                                                                        e.Workspaces[i].LastUpdatedDate,
                                                                        e.Workspaces[i].WorkSpaceID,
                                                                        GetWorkspaceType(e.Workspaces[i]),
                                                                        e.Workspaces[i].DisableForWork,
                                                                        e.Workspaces[i].CusipId);
                    bind(workspaceItem, e.Workspaces[i]);
                    exchangeList.Add(workspaceItem);

					if (e.Workspaces[i].DisableForWork)
					{
						disabledRows[i] = 1;
					}
					else
					{
						disabledRows[i] = 0;
					}
                }
            }

            workspaceToolbarView.LoadWorkspaceList(exchangeList);
            // Button states are refreshed from the current actions rather than from any one
            // workspace.
            SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// Order matters because the flags overlap. A workspace that is not ArcEnabled is X5
        /// whatever its other flags. Take one that is ArcEnabled, secured and
        /// HTMLViewEnabledSecured: it fails the ArcSecure and ArcHTMLView checks and returns
        /// ArcHTMLViewSecure. Plain Arc is returned only when no later flag is set.
        /// </summary>
        private ExchangeItemTypes GetWorkspaceType(IWorkspace workspace)
        {
            if (!workspace.ArcEnabled)
                return ExchangeItemTypes.X5;
            
            if (workspace.IsSecuredWorkspace && !workspace.IsHTMLViewEnabledSecuredWorkspace)
                return ExchangeItemTypes.ArcSecure;
            
            if (workspace.IsHTMLViewEnabledWorkspace && !workspace.IsHTMLViewEnabledSecuredWorkspace)
                return ExchangeItemTypes.ArcHTMLView;

            if (workspace.IsHTMLViewEnabledSecuredWorkspace)
                return ExchangeItemTypes.ArcHTMLViewSecure; 

            return ExchangeItemTypes.Arc;
        }

        /// <summary>
        /// Ignored while OnOpenWorkspace is updating the view. Nothing happens when the selected
        /// item does not resolve to an IWorkspace.
        /// </summary>
        private void WorkspaceToolbarView_SelectionChanged(object sender, SelectedWorkspaceEventArg swea)
        {
            if (updatingSelectedExchange)
                return;
                        
            IWorkspace selectedWorkspace = findBusinessObject(swea.SlectedWorkspace) as IWorkspace;
            if (selectedWorkspace != null)
            {
                WorkspaceEventArgs workspaceEventArgs = new WorkspaceEventArgs();
                workspaceEventArgs.CurrentWorkSpace = selectedWorkspace;
                // The asset location is set before begin-open is raised, so subscribers see it
                // already set.
                selectedWorkspace.SetAssetLocation();
                CommonData.Instance().RaiseBeginOpenWorkspace(this, workspaceEventArgs);
                // Any subscriber can veto the open by setting Cancel. The view's selection then
                // goes back to PreviousIndex and the buttons are left unchanged.
                if ( workspaceEventArgs.Cancel )
                {
                    workspaceToolbarView.SetSelectedIndex( workspaceToolbarView.PreviousIndex );
                    return;
                }
                SetAvailableActions(GetAvailableActions(selectedWorkspace));
            }
        }

        /// <summary>
        /// Steps run in a fixed order: permission check, the folder, content and group custom-field
        /// loops, the unprotected-files notice, an optional local save, the upload, and finally a
        /// button refresh. It returns early if no workspace is selected, the folder-permission
        /// prompt returns false, any custom-field dialog is cancelled, or the user declines after a
        /// failed save.
        /// </summary>
        private void OnUpdateWorkspace(object sender, EventArgs e)
        {
            if (SelectedWorkspace == null)
                return;
			SelectedWorkspace.PreCallCheck();
            if (!SelectedWorkspace.IsAnyNewlyCreatedContentPermissioned())
            {
				IWorkspaceUserGroup[] workspaceGroups = SelectedWorkspace.GetWorkspaceGroups(false);
				if ((workspaceGroups != null) && (workspaceGroups.Length > 0))
				{
					global::Lanvivio.Common.BusinessObject.WorkspaceSettings settings = SelectedWorkspace.GetWorkspaceSettings();
					if ((settings != null) && (settings.FolderPermissioningEnabled))
					{
						// With folder permissioning on, a false answer from the view aborts the
						// whole update. With it off, a true answer opens the permissions view and
						// the update goes on either way.
						if (workspaceToolbarView.CheckSetPermissionRequired(GetErrorMessage("FolderPermissionsNotApplied"), GetErrorMessage("FolderPermissionsNotAppliedTitle"), true) == false)
						{
							return;
						}
					}
					else
					{
						if (workspaceToolbarView.CheckSetPermissionRequired(ILResources.PermissionsCheckForNewContent, string.Empty, false) )
						{
							CommonData.Instance().ShowPermissions(this, true, false);
						}
					}
				}
            }
			// Apply Folder Custom fields changes that are require by Exchange
			IBusinessObject[] folderWithValuesList = SelectedWorkspace.GetFolderWhereCustomFieldsRequire();
			// Each pass shows the dialog for the batch the workspace reports next. The loop ends
			// when a fetch returns null or empty. Cancelling stops the update, but batches applied
			// in earlier passes stay applied.
			while ((folderWithValuesList != null) && (folderWithValuesList.Length > 0))
			{
				CustomFieldCancelEventArgs args = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.MODIFY, CustomFieldType.Folder, folderWithValuesList);
				CommonData.Instance().ShowApplyCustomFieldsView(this, args);
				if (args.Cancel == true)
				{
					return;
				}
				SelectedWorkspace.ApplyContentCustomFieldValues(folderWithValuesList, CustomFieldType.Folder);

				// get another bulk, this is present to break up possible big update of many custom fields
				folderWithValuesList = SelectedWorkspace.GetFolderWhereCustomFieldsRequire();
			}

			// Apply Content Custom fields changes that are require by Exchange
			IBusinessObject[] contentWithValuesList = SelectedWorkspace.GetContentWhereCustomFieldsRequire();
			// Same batching as the folder loop, for documents.
			while ((contentWithValuesList != null) && (contentWithValuesList.Length > 0))
			{
				CustomFieldCancelEventArgs args = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.MODIFY, CustomFieldType.Document, contentWithValuesList);
				CommonData.Instance().ShowApplyCustomFieldsView(this, args);
				if (args.Cancel == true)
				{
					return;
				}
				SelectedWorkspace.ApplyContentCustomFieldValues(contentWithValuesList, CustomFieldType.Document);

				// get another bulk, this is present to break up possible big update of many custom fields
				contentWithValuesList = SelectedWorkspace.GetContentWhereCustomFieldsRequire();
			}

			// Apply Group Custom fields changes that are require by Exchange
			IBusinessObject[] groupWithValuesList = SelectedWorkspace.GetGroupWhereCustomFieldsRequire();
			// Same batching for groups, applied through the group-specific method.
			while ((groupWithValuesList != null) && (groupWithValuesList.Length > 0))
			{
				CustomFieldCancelEventArgs args = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.MODIFY, CustomFieldType.Group, groupWithValuesList);
				CommonData.Instance().ShowApplyCustomFieldsView(this, args);
				if (args.Cancel == true)
				{
					return;
				}
				SelectedWorkspace.ApplyGroupCustomFieldValues(groupWithValuesList);

				// get another bulk, this is present to break up possible big update of many custom fields
				groupWithValuesList = SelectedWorkspace.GetGroupWhereCustomFieldsRequire();
			}

			// Check for unprotectable file types
            IBusinessObject[] contentList = SelectedWorkspace.GetProtectionNonSupportedDocuments(true);
            // The view is only shown. Its arguments are not checked for Cancel, so the update
            // continues after it.
            if (contentList != null && contentList.Length > 0)
            {
				SelectedItemsCancelEventArgs args = new SelectedItemsCancelEventArgs(contentList);
				CommonData.Instance().ShowUnProtectedItemsView(this, args);
            }


            // The comparison is case-insensitive, so "True" and "TRUE" also enable the local save.
            bool saveLocalWorkspace = BusinessConfiguration.GetConfigurationValue("SaveWorkspaceWhileSync").ToLower() == "true";
            if (SelectedWorkspace.IsContainChanged && saveLocalWorkspace)
            {
                WorkspaceEventArgs savedArgs = new WorkspaceEventArgs(SelectedWorkspace);
                CommonData.Instance().RaiseSaveWorkspace(sender, savedArgs);
                // A cancelled save asks the user whether to go on. Yes continues to the upload; No
                // stops before anything is uploaded.
                if (savedArgs.Cancel)
                {
                    string question = string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.WTP_ErrorAddToQueue, Environment.NewLine + Environment.NewLine);
                    if (ILMessageBox.Show(View as System.Windows.Forms.Control, question, ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }                
            }

            try
            {
                // On success the workspace list is requested again and the update is broadcast. On
                // any other response the user gets an error message.
                if (SelectedWorkspace.UpdateWorkspace() == Response.Success)
                {
                    CommonData.Instance().RaiseGetWorkspaceList(sender, e);
                    CommonData.Instance().RaiseWorkspaceUpdated(sender, e);
                }
                else
                {                    
                    ILMessageBox.Show((System.Windows.Forms.Control)View, Properties.Resources.WTP_UpdateWSError, ILResources.ILWorkspaceBuilder,
                                  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    SetAvailableActions(CommonData.Instance().CurrentActions);
                }
            }
            catch (SaveRetrievePersistedDataException ex)
            {
                // Only these two exception types are caught. Any other exception leaves the method
                // before the final button refresh.
                ILCException.HandleException(ex);
                string errorMsg = ILResources.GetString(ex.ErrorCode);
                ILMessageBox.Show(View as System.Windows.Forms.Control, errorMsg, ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (WSBCommunicationException ex)
            {
                ILCException.HandleException(ex);
                ILMessageBox.Show(View as System.Windows.Forms.Control, "Error uploading workspace", ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }            

            // Reached after a success, a failed response, or a caught exception, so the buttons
            // always reflect the current actions on these paths.
            SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// Update is enabled when ParentItem is set. While a workspace (not the list) is showing
        /// and participants are shown, SelectedGroups also counts. For example, with ParentItem
        /// null and SelectedGroups set, it is enabled only in that mode. The permission button
        /// needs ParentItem, participants hidden, and MANAGE_FOLDER_PERMISSIONS in a non-null
        /// collection.
        /// </summary>
        private void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            if (!showingExchangeList && m_showParticipants)
            	workspaceToolbarView.EnableToolbarItem(CommandTypes.UpdateWorkspace, ((CommonData.Instance().ParentItem != null) || (CommonData.Instance().SelectedGroups != null)));
            else
                workspaceToolbarView.EnableToolbarItem(CommandTypes.UpdateWorkspace, ((CommonData.Instance().ParentItem != null)));
			workspaceToolbarView.EnableToolbarItem(CommandTypes.SetPermissionToNewContent, ((CommonData.Instance().ParentItem != null) && (m_showParticipants == false && availableActions != null && availableActions.Contains(AvailableActions.MANAGE_FOLDER_PERMISSIONS))));
        }

        /// <summary>
        /// Any command's enabled state can be set from elsewhere through CommonData.
        /// </summary>
        private void UpdateToolbarButtonState(object sender, MenuStatusEventArg e)
        {
            workspaceToolbarView.EnableToolbarItem(e.CommandName, e.Status);
        }

        /// <summary>
        /// The displayed name and type come from SelectedWorkspace, while the actions come from the
        /// event's workspace. The guard flag keeps the view's resulting selection change from
        /// starting another begin-open.
        /// </summary>
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            showingExchangeList = false;
            updatingSelectedExchange = true;
            workspaceToolbarView.UpdateSelectedWorkspaceName(SelectedWorkspace.WorkSpaceID, GetWorkspaceType(SelectedWorkspace));
            
            SetAvailableActions(GetAvailableActions(e.CurrentWorkSpace));
            updatingSelectedExchange = false;
        }

        private void UpdatePreProcessingFlag(bool enable)
        {
            SetPreProcessingFlag(enable, SelectedWorkspace);
        }

        /// <summary>
        /// Skipped while the list is showing, so list-level button states are not overwritten.
        /// </summary>
        private void OnCurrentActionsChanged(object sender, EventArgs e)
        {
            if (showingExchangeList)
                return;

            SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// Only flips and broadcasts the mode. The button rules that read m_showParticipants apply
        /// from the next SetAvailableActions call.
        /// </summary>
        private void OnSwitchViewMode(object sender, EventArgs e)
        {
            m_showParticipants = !m_showParticipants;
            CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(m_showParticipants));
        }
    }
}
