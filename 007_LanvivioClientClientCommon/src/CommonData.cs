/*
 * Holds the client's shared UI state in one process-wide instance and acts as an event hub. Views
 * call its Raise, Request and Show methods, which may update the stored workspace, selection,
 * gesture or view mode and then pass the call on to whatever handlers are subscribed. Selection
 * and gesture updates funnel into ProcessSelectionChange, which rebuilds the list of available
 * actions from the gesture, parent item, selection and groups, then raises CurrentActionsChanged.
 * Action lists come from the business objects themselves and are then adjusted here: Paste is
 * added from clipboard checks against the selected workspace, and grid actions are aligned with
 * the parent's actions. Several Show methods raise a Create event first when nobody handles the
 * matching launch event, so a view can be built on demand and then receive the same request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// The constructor is private, so every caller shares the one object returned by Instance().
    /// Its fields are read and written without locking, and a change made by one view is seen by
    /// all the others.
    /// </summary>
    public class CommonData
    {
        #region Members
        /// <summary>
        /// Created on the first Instance() call and reused after that; null until then.
        /// </summary>
        private static CommonData __data;
        /// <summary>
        /// Workspace used by the paste checks (its freeze state, CanPaste and its user list) and
        /// handed to the permissions view. It is set by opening a workspace or a SharePoint site
        /// and by UpdateWSSelectionChange, and cleared when a workspace list refresh completes.
        /// </summary>
        private global::Lanvivio.Common.BusinessObject.Interface.IWorkspace selectedWorkspace;
        /// <summary>
        /// Chooses which branch ProcessSelectionChange takes when it rebuilds currentActions.
        /// </summary>
        private UserGesture currentGesture;
        /// <summary>
        /// One-level memory of the gesture in force before editing started, so RaiseEditItem can
        /// restore it when editing ends.
        /// </summary>
        private UserGesture previousGesture;
        /// <summary>
        /// Container whose own actions seed most action lists. UpdateSelections replaces it, and it
        /// is set to the workspace itself when an open is not cancelled.
        /// </summary>
        private IBusinessObject parentItem;
        /// <summary>
        /// Stored by reference from UpdateSelections, not copied, so the Clear in
        /// RaiseRefreshWorkspaceListComplete empties the collection the selecting view passed in.
        /// </summary>
        private ICollection<IBusinessObject> selectedItems;
        /// <summary>
        /// Starts as an empty list and is replaced, not mutated, on each selection change. It can
        /// become null when a business object returns no action list.
        /// </summary>
        private ICollection<AvailableActions> currentActions;
        /// <summary>
        /// Participant selection. It is only stored and exposed here and plays no part in the
        /// action calculation.
        /// </summary>
        private ICollection<IBusinessObject> m_selectedPMItems;
        /// <summary>
        /// Group selection. It is read only by the Into gesture when there is no parent item;
        /// there, the first group computes the actions for the whole array.
        /// </summary>
        private IBusinessObject[] m_selectedGroups;
        /// <summary>
        /// Changed only by RaiseToggleViewMode.
        /// </summary>
        private bool viewMode = false;
        /// <summary>
        /// Kept apart from selectedWorkspace. Nothing in this class reads it other than its
        /// property.
        /// </summary>
        private global::Lanvivio.Common.BusinessObject.Interface.IWorkspace securedWorkspace;
        /// <summary>
        /// Stored and returned as given; nothing here derives or checks it.
        /// </summary>
        private string deviceFingerPrint;
        #endregion

        #region Public Properties
        public bool ViewMode
        {
            get { return viewMode; }
        }
        /// <summary>
        /// The gesture may be Editing even when no editing event was raised, because
        /// RaiseRenameItem sets it directly.
        /// </summary>
        public UserGesture CurrentGesture
        {
            get { return currentGesture; }
        }
        /// <summary>
        /// Can be a workspace, because OnOpenWorkspace stores the opened workspace here.
        /// </summary>
        public IBusinessObject ParentItem
        {
            get { return parentItem; }
        }
        /// <summary>
        /// Returns the live collection last passed to UpdateSelections. It is null before the first
        /// call, and a workspace list refresh can leave it empty.
        /// </summary>
        public ICollection<IBusinessObject> SelectedItems
        {
            get { return selectedItems; }
        }
        public ICollection<IBusinessObject> SelectedPMItems
        {
            get { return m_selectedPMItems; }
        }
        /// <summary>
        /// Holds the same array reference that was given to UpdateGroupSelections.
        /// </summary>
        public IBusinessObject[] SelectedGroups
        {
            get { return m_selectedGroups; }
        }
        public global::Lanvivio.Common.BusinessObject.Interface.IWorkspace CurrentWorkspace
        {
            get { return selectedWorkspace; }
        }
        /// <summary>
        /// Reflects the list built by the last ProcessSelectionChange. A reference obtained earlier
        /// keeps pointing at the old list after a rebuild, while ClearActions and
        /// RaiseSearchActions change the current list in place.
        /// </summary>
        public ICollection<AvailableActions> CurrentActions
        {
            get { return currentActions; }
        }
		public global::Lanvivio.Common.BusinessObject.Interface.IWorkspace CurrentSecuredWorkspace
		{
			get { return (securedWorkspace); }
			set { securedWorkspace = value; }
		}
        /// <summary>
        /// These flags are plain storage. No method in this class reads, sets or resets them, so
        /// their meaning is defined entirely by the code that uses them.
        /// </summary>
        public string SelectedDeliveryModeValue { get; set; }
        public bool IsUserLogout { get; set; }
        public bool IsAuthenticationFailed { get; set; }
        public bool IsCanceledDeliveryMethod { get; set; }
        public bool IsAcceptWorkspaceAgreementClosed { get; set; }
        public bool IsSecondTime { get; set; }
        public bool IsCancelledAuthentication { get; set; }
        public string DeviceFingerPrint
        {
            get { return deviceFingerPrint; }
            set { deviceFingerPrint = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Events can only be invoked from inside this class, so each one fires solely through the
        /// methods below. Those methods pass the caller's sender and args straight through unless a
        /// comment says otherwise.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> BeginOpenWorkspace;
        public event EventHandler<WorkspaceEventArgs> OpenWorkspace;
        public event EventHandler<WorkspaceEventArgs> OpenSharePointSite;
        public event EventHandler<ProgressBarEventArgs> ShowProgressBar;
        public event EventHandler<WorkspaceListEventArg> RefreshWorkspaceListComplete;
        public event EventHandler<UserItemsFilterArgs> UserItemsFilterChanged;
        public event EventHandler<EventArgs> ParentItemChanged;
        public event EventHandler<PreferenceEventArgs> PreferenceChanged;
        public event EventHandler<WorkspaceSelectionEventArgs> LaunchUserOptions;
        public event EventHandler<NewItemArgs> RequestNewItem;
        public event EventHandler<StatusEventArgs> FreezeStatusChange;
        public event EventHandler<EventArgs> RefreshWorkspaceList;
        public event EventHandler<EventArgs> GetWorkspaceList;
        public event EventHandler<EventArgs> ActionsReset;
        public event EventHandler<EventArgs> WorkspaceUpdated;
        public event EventHandler<EventArgs> UpdateWorkspace;
        public event EventHandler<EventArgs> RequestNewPlaceholder;
        public event EventHandler<MenuStatusEventArg> UpdateCommandItem;
        public event EventHandler<WorkspaceEventArgs> ExpandWSFolder;
        public event EventHandler<WorkspaceEventArgs> SaveWorkspace;
        public event EventHandler<WorkspaceEventArgs> SaveWorkspacePrompt;
        public event EventHandler<SelectedPubEventArgs> LaunchDCMSettings;
        public event EventHandler<SelectedPubEventArgs> LaunchDocumentSettings;
        public event EventHandler<FormClosingEventArgs> ExitApp;
        public event EventHandler<SkinEventArgs> SkinSelectionChanged;
        public event EventHandler<EventArgs> ToggleFileSysView;
        public event EventHandler<EventArgs> EditPublicationSettings;
        public event EventHandler<EventArgs> ShowTOCView;
        public event EventHandler<EventArgs> CopyEditText;
        public event EventHandler<EventArgs> PasteEditText;
        public event EventHandler<FileSysSelectedArgs> PreviewFile;
        public event EventHandler<NetStatusChangeArg> NetworkStatusChange;
        public event EventHandler<JobSelectArgs> SyncJobComplete;
        public event EventHandler<EventArgs> ShowPreferences;
        public event EventHandler<EventArgs> Reconnect;
        public event EventHandler<EventArgs> RemoveWorkspace;
        public event EventHandler<EventArgs> CurrentActionsChanged;
        public event EventHandler<EventArgs> ShowWSBClient;
        public event EventHandler<EventArgs> Rename;
        public event EventHandler<FileSysSelectedArgs> FileSysSelected;
        public event EventHandler<EventArgs> AppLostFocus;
        public event EventHandler<StatusEventArgs> IgnorePlatformException;
        public event EventHandler<WorkspaceEventArgs> WorkspaceInQueue;
        public event EventHandler<EventArgs> ShowDistributions;
        public event EventHandler<SelectedPubEventArgs> ShowDownloadWizard;
        public event EventHandler<SelectedPubEventArgs> ShowPrintWizard;
        public event EventHandler<EventArgs> ShowFileSplitWizard;
        public event EventHandler<WorkspaceEventArgs> BrowseWorkspace;
        public event EventHandler<WorkspaceEventArgs> LaunchUploadComparisonTool;
        public event EventHandler<EventArgs> CloseWorkspaceBrowser;
        /// <summary>
        /// Each Create event here pairs with a Launch, Show or Browse event. A Show method raises
        /// the Create event only while its partner has no subscriber, which gives a handler the
        /// chance to build the view and attach to the partner before the partner is raised.
        /// </summary>
        public event EventHandler<EventArgs> CreateWorkspaceBrowser;
        public event EventHandler<EventArgs> CreateUploadComparisonTool;
        public event EventHandler<EventArgs> ProcessSiteContent;
        public event EventHandler<TreeFocusChangedEventsArgs> WorkspaceGroupChanged;
        public event EventHandler<StatusEventArgs> ToggleViewMode;
        public event EventHandler<EventArgs> SwitchViewMode;
        public event EventHandler<EventArgs> AddGroup;
        public event EventHandler<EventArgs> AddParticipant;
        public event EventHandler<EventArgs> EditParticipant;
        public event EventHandler<EventArgs> RemoveParticipant;
        public event EventHandler<EventArgs> UndeleteParticipant;
        public event EventHandler<BulkOperationArgs> ImportParticipants;
        public event EventHandler<BulkOperationArgs> ImportGroups;
        public event EventHandler<EventArgs> ExportParticipants;
        public event EventHandler<FilterEventArg> ParticipantFilterChanged;
        public event EventHandler<SelectedPubEventArgs> LaunchPermissions;
        public event EventHandler<EventArgs> CreatePermissionsView;
        public event EventHandler<EventArgs> CreateLinkedFolderView;
        public event EventHandler<EventArgs> ShowLinkedFolderView;
        public event EventHandler<EventArgs> CreateEditGroupMemberView;
        public event EventHandler<WorkspaceGroupArgs> ShowEditGroupMemberView;
        public event EventHandler<WorkspaceGroupArgs> LaunchGroupPermissions;
        public event EventHandler<EventArgs> CreateGroupPermissionsView;
        public event EventHandler<EventArgs> CopyDocWizard;
        public event EventHandler<EventArgs> LaunchCustomFieldsView;
        public event EventHandler<EventArgs> CreateCustomFieldsView;
        public event EventHandler<ImportCustomFieldsEventArgs> LaunchImportCustomFieldsView;
        public event EventHandler<EventArgs> CreateImportCustomFieldsView;
        public event EventHandler<CustomFieldViewOptionsEventArgs> LaunchListViewOptions;
        public event EventHandler<EventArgs> CreateListViewOptionsView;
        public event EventHandler<EventArgs> RefreshListViewOptions;
        public event EventHandler<EventArgs> ShowPMSettings;
        public event EventHandler<EventArgs> CopyParticipants;
        public event EventHandler<EventArgs> PasteParticipants;
        public event EventHandler<EventArgs> LaunchWorkspaceCreationView;
        public event EventHandler<EventArgs> CreateWorkspaceCreationView;
        public event EventHandler<WorkspaceEventArgs> LaunchCloneExchangeView;
        public event EventHandler<EventArgs> CreateCloneExchangeView;
        public event EventHandler<EditCloningOptionSelectionArgs> LaunchSelectExchangeItemsView;
        public event EventHandler<EventArgs> CreateSelectExchangeItemsView;
        public event EventHandler<EventArgs> LaunchExchangeSettingsView;
        public event EventHandler<EventArgs> CreateExchangeSettingsView;
        public event EventHandler<EventArgs> LaunchCloseExchangeView;
        public event EventHandler<EventArgs> CreateCloseExchangeView;
        public event EventHandler<CustomFieldCancelEventArgs> LaunchApplyCustomFieldsView;
        public event EventHandler<EventArgs> CreateApplyCustomFieldsView;
        public event EventHandler<EventArgs> CreateUnProtectedItemsView;
        public event EventHandler<SelectedItemsCancelEventArgs> LaunchUnProtectedItemsView;
        public event EventHandler<CustomFieldPropertiesEventArgs> LaunchCustomFieldPropertiesView;
        public event EventHandler<EventArgs> CreateCustomFieldPropertiesView;
        public event EventHandler<WarningMessageEventArgs> ShowWarningMessage;
        public event EventHandler<EventArgs> LoadSplashSettings;
        public event EventHandler<EventArgs> LoadFooterSettings;
        public event EventHandler<EventArgs> ShowFooterPreview;
        public event EventHandler<EventArgs> CreateFooterPreview;
        public event EventHandler<WorkspaceEventArgs> LaunchImportDocMetadataView;
        public event EventHandler<EventArgs> CreateImportDocMetadataView;

        #endregion
        #region Public Methods

        /// <summary>
        /// Creates the shared instance with an empty action list on the first call. Every later
        /// call returns that same object, so state set through one caller is visible to all.
        /// </summary>
        public static CommonData Instance()
        {
            if (__data == null)
            {
                __data = new CommonData(new List<AvailableActions>());
            }
            return __data;
        }

        /// <summary>
        /// OnOpenWorkspace is attached before any outside code can reach the instance, so it is the
        /// first OpenWorkspace handler. It therefore runs before the views' handlers, which then
        /// already see parentItem set to the new workspace.
        /// </summary>
        private CommonData(ICollection<AvailableActions> currentActions)
        {
            this.OpenWorkspace += new EventHandler<WorkspaceEventArgs>(OnOpenWorkspace);
            this.currentActions = currentActions;
        }

        //Event method Raising Events
        public void RaiseOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            // The workspace is recorded even when e.Cancel is set; only OnOpenWorkspace consults
            // Cancel, and only for the parent item. It is stored before the handlers run so they
            // can read CurrentWorkspace.
            this.selectedWorkspace = e.CurrentWorkSpace;
            if (this.OpenWorkspace != null)
            {
                this.OpenWorkspace(sender, e);
            }
        }

        public void RaiseOpenSharePointSite(object sender, WorkspaceEventArgs e)
        {
            // Records the site's workspace in the same way as RaiseOpenWorkspace, but leaves
            // parentItem alone, because OnOpenWorkspace is attached only to OpenWorkspace.
            this.selectedWorkspace = e.CurrentWorkSpace;
            if (this.OpenSharePointSite != null)
            {
                this.OpenSharePointSite(sender, e);
            }
        }

        public void RaiseBeginOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            // A UserCancelledException thrown by a handler is logged as low-priority information
            // and not rethrown, so a cancel during this phase ends quietly. Handlers after the one
            // that threw are not called, and any other exception type still propagates.
            try
            {
                if (this.BeginOpenWorkspace != null)
                {
                    this.BeginOpenWorkspace(sender, e);
                }
            }
            catch (UserCancelledException userE)
            {
                ILCLogging.HandleLogging(userE.Message, LogMessageType.Information, LogMessagePriority.Low);
            }
        }

        public void RaiseShowProgressBar(object sender, ProgressBarEventArgs e)
        {
            if (this.ShowProgressBar != null)
            {
                this.ShowProgressBar(sender, e);
            }
        }

        public void RaiseRefreshWorkspaceListComplete(object sender, WorkspaceListEventArg e)
        {
            // Workspace, selection and parent are cleared before notifying, so handlers see an
            // empty state. currentActions is not rebuilt here, so CurrentActions keeps its old
            // list until the next selection change.
            this.selectedWorkspace = null;
            if (this.selectedItems != null)
            {
                this.selectedItems.Clear();
            }
            this.parentItem = null;
            if (this.RefreshWorkspaceListComplete != null)
            {
                this.RefreshWorkspaceListComplete(sender, e);
            }
        }

        public void RaiseUserItemsFilterChanged(object sender, UserItemsFilterArgs args)
        {
            if (this.UserItemsFilterChanged != null)
            {
                this.UserItemsFilterChanged(sender, args);
            }
        }

        /// <summary>
        /// UpdateSelections also raises this internally, when the single selected item is the
        /// parent object itself.
        /// </summary>
        public void RaiseParentItemChanged(object sender, EventArgs e)
        {
            if (this.ParentItemChanged != null)
            {
                this.ParentItemChanged(sender, e);
            }
        }

        /// <summary>
        /// Raises ActionsReset rather than a search-specific event. The action list is edited in
        /// place first, and no rebuild follows.
        /// </summary>
        public void RaiseSearchActions(object sender, EventArgs e)
        {
            //Bug 106634 - OLI 8.2: HTML Download / Search / Sorting Problems
            //Remove download action if it is available in previously selected item from available actions.
            if (this.CurrentActions != null && this.CurrentActions.Contains(AvailableActions.DownloadDocuments))
            {
                // Remove takes out only the first DownloadDocuments entry. The change lasts until
                // the next ProcessSelectionChange replaces the list.
                this.CurrentActions.Remove(AvailableActions.DownloadDocuments);
            }

            // ActionsReset is raised even when the list was null or had nothing to remove.
            if (this.ActionsReset != null)
            {
                this.ActionsReset(sender, e);
            }
        }

        public void RaisePreferenceChanged(object sender, PreferenceEventArgs e)
        {
            if (this.PreferenceChanged != null)
            {
                this.PreferenceChanged(sender, e);
            }
        }

        public void RaiseLaunchUserOptions(object sender, WorkspaceSelectionEventArgs e)
        {
            if (this.LaunchUserOptions != null)
            {
                this.LaunchUserOptions(sender, e);
            }
        }

        public void RaiseEditItem(object sender, StatusEventArgs e)
        {
            // A null argument leaves the gesture and actions untouched, and nothing is raised.
            if (e == null)
            {
                // nothing to do
                return;
            }

            // Example: in the List gesture, Status true saves List and switches to Editing, and
            // Status false then restores List. Two true calls in a row overwrite the saved gesture
            // with Editing, so the following false leaves Editing in place.
            if (e.Status)
            {
                previousGesture = currentGesture;
            }
            currentGesture = e.Status ? UserGesture.Editing : previousGesture;
            // The gesture decides which actions apply, so each call rebuilds the list and raises
            // CurrentActionsChanged.
            ProcessSelectionChange();
        }

        public void RaiseRequestNewItem(object sender, NewItemArgs e)
        {
            if (this.RequestNewItem != null)
            {
                this.RequestNewItem(sender, e);
            }
        }

        public void RaiseFreezeStatusChange(object sender, StatusEventArgs e)
        {
            if (this.FreezeStatusChange != null)
            {
                this.FreezeStatusChange(sender, e);
            }

            // The rebuild runs after the handlers, so the new list reflects whatever they changed.
            // The paste checks it makes read the selected workspace's freeze index.
            ProcessSelectionChange();
        }

        public void RaiseRefreshWorkspaceList(object sender, EventArgs e)
        {
            if (this.RefreshWorkspaceList != null)
            {
                this.RefreshWorkspaceList(sender, e);
            }
        }

        public void RaiseGetWorkspaceList(object sender, EventArgs e)
        {
            if (this.GetWorkspaceList != null)
            {
                this.GetWorkspaceList(sender, e);
            }
        }

        public void ClearActions(object sender, EventArgs e)
        {
            // Empties the current list in place, so anyone holding the CurrentActions reference
            // sees it empty. A null list is skipped.
            if (currentActions != null)
            {
                currentActions.Clear();
            }
            if (this.ActionsReset != null)
            {
                this.ActionsReset(sender, e);
            }
        }

        public void RaiseWorkspaceUpdated(object sender, EventArgs e)
        {
            if (this.WorkspaceUpdated != null)
            {
                this.WorkspaceUpdated(sender, e);
            }
        }

        public void RaiseUpdateWorkspace(object sender, EventArgs e)
        {
            if (this.UpdateWorkspace != null)
            {
                this.UpdateWorkspace(sender, e);
            }
        }

        public void RaiseRequestNewPlaceholder(object sender, EventArgs e)
        {
            if (this.RequestNewPlaceholder != null)
            {
                this.RequestNewPlaceholder(sender, e);
            }
        }

        public void RaiseUpdateCommandItem(object sender, MenuStatusEventArg e)
        {
            if (this.UpdateCommandItem != null)
            {
                this.UpdateCommandItem(sender, e);
            }
        }

        public void RaiseExpandWSFolder(object sender, WorkspaceEventArgs e)
        {
            if (this.ExpandWSFolder != null)
            {
                this.ExpandWSFolder(sender, e);
            }
        }

        public void RaiseSaveWorkspace(object sender, WorkspaceEventArgs e)
        {
            if (this.SaveWorkspace != null)
            {
                this.SaveWorkspace(sender, e);
            }
        }

        public void RaiseSaveWorkspacePrompt(object sender, WorkspaceEventArgs e)
        {
            if (this.SaveWorkspacePrompt != null)
            {
                this.SaveWorkspacePrompt(sender, e);
            }
        }

        public void RaiseLaunchDCMSettings(object sender, SelectedPubEventArgs e)
        {
            if (this.LaunchDCMSettings != null)
            {
                this.LaunchDCMSettings(sender, e);
            }
        }

        public void RaiseLaunchDocumentSettings(object sender, SelectedPubEventArgs e)
        {
            if(this.LaunchDocumentSettings != null)
            {
                this.LaunchDocumentSettings(sender,e);
            }
        }

        public void RaiseExitApp(object sender, FormClosingEventArgs e)
        {
            // Asks the workspace browser to close before the exit handlers run. Instance() returns
            // this same object, and this instance, not the caller's sender, is passed as sender.
            Instance().RaiseWorkspaceBrowserClose(this, EventArgs.Empty);
            if (this.ExitApp != null)
            {
                this.ExitApp(sender, e);
            }
        }

        public void RaiseSkinSelectionChanged(object sender, SkinEventArgs e)
        {
            if (this.SkinSelectionChanged != null)
            {
                this.SkinSelectionChanged(sender, e);
            }
        }

        public void RaiseToggleFileSysView(object sender, EventArgs e)
        {
            if (this.ToggleFileSysView != null)
            {
                this.ToggleFileSysView(sender, e);
            }
        }

        public void RaiseEditPublicationSettings(object sender, EventArgs e)
        {
            if (this.EditPublicationSettings != null)
            {
                this.EditPublicationSettings(sender, e);
            }
        }

        public void RaiseShowTOCView(object sender, EventArgs e)
        {
            if (this.ShowTOCView != null)
            {
                this.ShowTOCView(sender, e);
            }
        }

        public void RaiseCopyEditText(object sender, EventArgs e)
        {
            if (this.CopyEditText != null)
            {
                this.CopyEditText(sender, e);
            }
        }

        public void RaisePasteEditText(object sender, EventArgs e)
        {
            if (this.PasteEditText != null)
            {
                this.PasteEditText(sender, e);
            }
        }

        public void RaisePreviewFile(object sender, FileSysSelectedArgs e)
        {
            if (this.PreviewFile != null)
            {
                this.PreviewFile(sender, e);
            }
        }

        public void RaiseNetworkStatusChange(object sender, NetStatusChangeArg e)
        {
            if (this.NetworkStatusChange != null)
            {
                this.NetworkStatusChange(sender, e);
            }
        }

        public void RaiseShowPreferences(object sender, EventArgs e)
        {
            if (this.ShowPreferences != null)
            {
                this.ShowPreferences(sender, e);
            }
        }

        public void RaiseSyncJobComplete(object sender, JobSelectArgs e)
        {
            if (this.SyncJobComplete != null)
            {
                this.SyncJobComplete(sender, e);
            }
        }

        public void RaiseReconnect(object sender, EventArgs e)
        {
            if (this.Reconnect != null)
            {
                this.Reconnect(sender, e);
            }
        }

        public void RaiseRemoveWorkspace(object sender, EventArgs e)
        {
            if (this.RemoveWorkspace != null)
            {
                this.RemoveWorkspace(sender,e);
            }
        }

        public void RaiseShowWSBClient(object sender, EventArgs e)
        {
            if(this.ShowWSBClient != null)
            {
                this.ShowWSBClient(sender,e);
            }
        }

        public void RaiseRenameItem(object sender, EventArgs e)
        {
            if (this.Rename != null)
            {
                this.Rename(sender,e);
            }

            // Set after the Rename handlers run, without saving previousGesture and without a
            // rebuild. CurrentActions keeps its old contents until the next change, and a later
            // RaiseEditItem with Status false restores whatever gesture was saved earlier.
            currentGesture = UserGesture.Editing;
        }

        public void RaiseFileSysSelected(object sender, FileSysSelectedArgs e)
        {
            if (this.FileSysSelected != null)
            {
                this.FileSysSelected(sender, e);
            }
        }

        public void RaiseAppLostFocus(object sender, EventArgs e)
        {
            if (this.AppLostFocus != null)
            {
                this.AppLostFocus(sender, e);
            }
        }

        public void RaiseIgnorePlatformException(object sender, StatusEventArgs e)
        {
            if (this.IgnorePlatformException != null)
            {
                // Handlers receive the current selection collection as sender instead of the
                // caller's sender. That collection may be null before any selection is made.
                this.IgnorePlatformException(this.selectedItems, e);
            }
        }

        public void RaiseWorkspaceInQueue(object sender, WorkspaceEventArgs e)
        {
            if (this.WorkspaceInQueue != null)
            {
                this.WorkspaceInQueue(sender, e);
            }
        }

        public void RaiseShowDownloadWizard(object sender, SelectedPubEventArgs e)
        {
            if (this.ShowDownloadWizard != null)
            {
                this.ShowDownloadWizard(sender,e);
            }
        }

        public void RaisePrintWizard(object sender, SelectedPubEventArgs e)
        {
            if (this.ShowPrintWizard != null)
            {
                this.ShowPrintWizard(sender, e);
            }
        }

        public void RaiseShowFileSplit(object sender, EventArgs e)
        {
            if (this.ShowFileSplitWizard != null)
            {
                this.ShowFileSplitWizard(sender, e);
            }
        }

        /// <summary>
        /// RaiseExitApp also calls this, before the exit handlers.
        /// </summary>
        public void RaiseWorkspaceBrowserClose(object sender, EventArgs e)
        {
            if (this.CloseWorkspaceBrowser != null)
            {
                this.CloseWorkspaceBrowser(sender, e);
            }
        }

        public void RaiseWorkspaceGroupChanged(object sender, TreeFocusChangedEventsArgs e)
        {
            if (this.WorkspaceGroupChanged != null)
            {
                this.WorkspaceGroupChanged(sender, e);
            }
        }

        public void RaiseToggleViewMode(object sender, StatusEventArgs e)
        {
            // Stored before the handlers run so they read the new value through ViewMode.
            viewMode = e.Status;
            if (this.ToggleViewMode != null)
            {
                this.ToggleViewMode(sender, e);
            }
        }

        public void RaiseSwitchViewMode(object sender, EventArgs e)
        {
            if (this.SwitchViewMode != null)
            {
                this.SwitchViewMode(sender, e);
            }
        }

        public void RaiseAddGroup(object sender, EventArgs e)
        {
            if (this.AddGroup != null)
            {
                this.AddGroup(sender, e);
            }
        }

        public void RaiseAddParticipant(object sender, EventArgs e)
        {
            if (this.AddParticipant != null)
            {
                this.AddParticipant(sender, e);
            }
        }

        public void RaiseRemoveParticipant(object sender, EventArgs e)
        {
            if (this.RemoveParticipant != null)
            {
                this.RemoveParticipant(sender, e);
            }
        }

        public void RaiseUndeleteParticipant(object sender, EventArgs e)
        {
            if (this.UndeleteParticipant != null)
            {
                this.UndeleteParticipant(sender, e);
            }
        }

        public void RaiseEditParticipant(object sender, EventArgs e)
        {
            if (this.EditParticipant != null)
            {
                this.EditParticipant(sender, e);
            }
        }

        public void RaiseImportParticipants(object sender, BulkOperationArgs e)
        {
            if (this.ImportParticipants != null)
            {
                this.ImportParticipants(sender, e);
            }
        }

        public void RaiseImportGroups(object sender, BulkOperationArgs e)
        {
            if (this.ImportGroups != null)
            {
                this.ImportGroups(sender, e);
            }
        }

        public void RaiseExportParticipants(object sender, EventArgs e)
        {
            if (this.ExportParticipants != null)
            {
                this.ExportParticipants(sender, e);
            }
        }

        public void RaiseParticipantFilterChanged(object sender, FilterEventArg e)
        {
            if (this.ParticipantFilterChanged != null)
            {
                this.ParticipantFilterChanged(sender, e);
            }
        }

        public void RaiseShowPMSettings(object sender, EventArgs e)
        {
            if (this.ShowPMSettings != null)
            {
                this.ShowPMSettings(sender, e);
            }
        }

        public void RaiseCopyParticipants(object sender, EventArgs e)
        {
            if (this.CopyParticipants != null)
            {
                this.CopyParticipants(sender, e);
            }
        }

        public void RaisePasteParticipants(object sender, EventArgs e)
        {
            if (this.PasteParticipants != null)
            {
                this.PasteParticipants(sender, e);
            }
        }

        /// <summary>
        /// Update the commondata selections. Also raises the currentActions if parentitem is same as selections.
        /// </summary>
        public void UpdateSelections(ICollection<IBusinessObject> selections, IBusinessObject parentObject, UserGesture userGesture)
        {
            // Stored by reference. The new gesture replaces any editing state without touching
            // previousGesture.
            selectedItems = selections;
            parentItem = parentObject;
            currentGesture = userGesture;
            if (selectedItems != null)
            {
                // Reads the first element; it is only compared when exactly one item is selected.
                var enumerator = selectedItems.GetEnumerator();
                enumerator.MoveNext();
                var current = enumerator.Current;
                // This is a reference comparison: it is true only when the one selected item is
                // the parent object itself. ParentItemChanged then fires before the actions are
                // rebuilt, so its handlers still see the previous CurrentActions.
                if (selectedItems != null && selectedItems.Count == 1 && current == parentItem)
                {
                    RaiseParentItemChanged(this, EventArgs.Empty);
                }
            }
            ProcessSelectionChange();
        }

        public void UpdatePMSelections(ICollection<IBusinessObject> selections)
        {
            // Stored only; no action rebuild follows.
            m_selectedPMItems = selections;
        }

        public void UpdateGroupSelections(IBusinessObject[] selections)
        {
            // No rebuild follows. The new groups take effect at the next ProcessSelectionChange,
            // and only under the Into gesture when there is no parent item.
            m_selectedGroups = selections;
        }

        public void UpdateWSSelectionChange(global::Lanvivio.Common.BusinessObject.Interface.IWorkspace workspace)
        {
            // The workspace feeds the paste checks, so changing it rebuilds the action list.
            selectedWorkspace = workspace;
            ProcessSelectionChange();
        }

        public void RequestSiteContentProcessing(object sender, EventArgs args)
        {
            if (this.ProcessSiteContent != null)
            {
                this.ProcessSiteContent(sender, args);
            }
        }

        #endregion

        #region Event Handling

        //The workspace has been loaded and refreshed by this point, umodify only required items
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            // Only an uncancelled open updates state here. Because this handler runs first, a
            // cancellation set by a later handler does not reach it.
            if (!e.Cancel)
            {
                //Update the local workspace details and the selected parent item
                selectedWorkspace = e.CurrentWorkSpace;
                // The workspace itself becomes the parent, so the next action lists are based on
                // the workspace's own actions.
                parentItem = selectedWorkspace;
            }
        }

        #endregion

        #region helper methods
        /// <summary>
        /// This method processes the change in selection.
        /// </summary>
        private void ProcessSelectionChange()
        {
            //reset action collection
            currentActions = new List<AvailableActions>();
            // Each branch replaces the empty list created above; None, and any gesture without a
            // case, keeps that empty list. Into, Editing and List can leave currentActions null
            // when a business object returns no list, while After never does.
            switch (currentGesture)
            {
                case UserGesture.After:
                    // Grid view: actions for the selection, aligned with the parent's actions by
                    // RefreshGridActions.
                    currentActions = RefreshGridActions(selectedItems, parentItem);
                    break;
                case UserGesture.Into:
                    // A parent item takes precedence over selected groups; with neither, the list
                    // stays empty.
                    if (parentItem != null)
                    {
                        currentActions = GetAvailableActions(parentItem);
                    }
                    else if (m_selectedGroups != null && m_selectedGroups.Length > 0)
                    {
                        var item = m_selectedGroups[0];
                        if (item != null)
                        {
                            // The first group computes actions for the whole array. If that first
                            // element is null, the list stays empty whatever the other elements
                            // hold.
                            currentActions = item.getAvailableActions(m_selectedGroups);
                        }
                    }
                    break;
                case UserGesture.Editing:
                    // Editing uses only the parent's actions; the selected items are ignored.
                    currentActions = GetAvailableActions(parentItem);
                    if (currentActions != null && currentActions.Contains(AvailableActions.DownloadDocuments))
                    {
                        // File can be downloaded if nothing is selected, so remove this action if it has.
                        currentActions.Remove(AvailableActions.DownloadDocuments);
                    }
                    break;
                case UserGesture.List:
                    // List view combines parent and selection actions. Example: the parent gives
                    // {AddFolder, Paste} and the selection gives {Email, Paste}; the result is
                    // {AddFolder, Paste, Email, Paste}, because AddRange does not drop duplicates.
                    currentActions = GetAvailableActions(parentItem);
                    if (currentActions != null)
                    {
                        ICollection<AvailableActions> selectedActions = GetAvailableActionsAfter(selectedItems);
                        // The append happens only when the parent list's runtime type is
                        // List<AvailableActions>. Any other collection type keeps the parent
                        // actions alone.
                        if (selectedActions != null && currentActions is List<AvailableActions>)
                        {
                            ((List<AvailableActions>)currentActions).AddRange(selectedActions);
                        }
                    }
                    else
                    {
                        // With no parent list, the selection's actions are used on their own.
                        currentActions = GetAvailableActionsAfter(selectedItems);
                    }
                    break;
                case UserGesture.None:
                    //nothing to do
                    break;
            }

            // Raised after every rebuild, including None and empty results, so listeners can
            // re-read CurrentActions each time.
            RaiseCurrentActionsChanged();
        }

        /// <summary>
        /// Raises the CurrentActionsChanged event if someone is listening
        /// </summary>
        private void RaiseCurrentActionsChanged()
        {
            if (null == this.CurrentActionsChanged)
            {
                return;
            }

            this.CurrentActionsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true as soon as any pasted user matches any user of the selected workspace
        /// through UserDetails.CompareTo. Pairs where either side has null UserDetails never match,
        /// and a null user array from the workspace means no match. selectedWorkspace must be
        /// non-null, which the only caller checks first, and every item must be an IWorkspaceUser
        /// or the cast throws.
        /// </summary>
        private bool IsUserInWorkspace(ICollection<IBusinessObject> users)
        {
            IWorkspaceUser[] currentUsers = selectedWorkspace.GetWorkspaceUsers();
            if (currentUsers == null)
                return false;

            foreach (IBusinessObject bizObject in users)
            {
                IWorkspaceUser clipUser = (IWorkspaceUser)bizObject;
                foreach (IWorkspaceUser ws in currentUsers)
                {
                    if (clipUser.UserDetails != null && ws.UserDetails != null && clipUser.UserDetails.CompareTo(ws.UserDetails))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A drop is allowed only when the target's actions cover everything dropped. Files and
        /// folders together need both AddFolder and AddDocument, folders alone need AddFolder, and files
        /// alone need AddDocument. A null target, no files or a target with no actions returns false.
        /// </summary>
        protected bool ValidateDropTarget(IBusinessObject targetObject, ICollection<FileSystemInfo> files)
        {
            if (targetObject != null && files != null && files.Count > 0)
            {
                // Get actions for target IWorkspace
                ICollection<AvailableActions> targetActions = GetAvailableActions(targetObject);
                // The actions come from GetAvailableActions, so they may include a Paste added
                // from the clipboard; only AddFolder and AddDocument matter here.
                if (targetActions == null || targetActions.Count < 1)
                {
                    return false;
                }

                // Check the drop source for files and folders
                if (CheckForFolderObject(files) && CheckForFileObject(files) &&
                    targetActions.Contains(AvailableActions.AddFolder) && targetActions.Contains(AvailableActions.AddDocument))
                {
                    return true;
                }
                if (CheckForFolderObject(files) && targetActions.Contains(AvailableActions.AddFolder) && !CheckForFileObject(files))
                {
                    return true;
                }
                if (CheckForFileObject(files) && targetActions.Contains(AvailableActions.AddDocument) && !CheckForFolderObject(files))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same three rules as the FileSystemInfo overload, but each entry is a path
        /// string checked on disk, so paths that no longer exist count as neither files nor
        /// folders. Example: an existing folder and an existing file against target actions
        /// {AddFolder, AddDocument} pass the first rule. Against {AddFolder} alone, all three rules
        /// fail and the result is false.
        /// </summary>
        protected bool ValidateDropTarget(IBusinessObject targetObject, string[] files)
        {
            if (targetObject != null && files != null && files.Length != 0)
            {
                // Get actions for target WS or Folder
                ICollection<AvailableActions> targetActions = GetAvailableActions(targetObject);
                if (targetActions == null || targetActions.Count < 1)
                {
                    return false;
                }

                // Check the drop source for files and folders
                if (CheckForFolderObject(files) && CheckForFileObject(files) &&
                    targetActions.Contains(AvailableActions.AddFolder) && targetActions.Contains(AvailableActions.AddDocument))
                {
                    return true;
                }
                if (CheckForFolderObject(files) && targetActions.Contains(AvailableActions.AddFolder) && !CheckForFileObject(files))
                {
                    return true;
                }
                if (CheckForFileObject(files) && targetActions.Contains(AvailableActions.AddDocument) && !CheckForFolderObject(files))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// True when at least one entry is a FileInfo. A null or empty collection is false.
        /// </summary>
        protected static bool CheckForFileObject(ICollection<FileSystemInfo> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }

            foreach (FileSystemInfo item in fileContent)
            {
                if (item is FileInfo)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts an entry as a file when File.Exists reports it, so directories and missing paths
        /// do not count. The scan stops at the first file found.
        /// </summary>
        protected static bool CheckForFileObject(string[] fileContent)
        {
            if (fileContent == null || fileContent.Length < 1)
            {
                return false;
            }

            foreach (string item in fileContent)
            {
                if (File.Exists(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one entry is a DirectoryInfo; the scan stops at the first match.
        /// </summary>
        protected static bool CheckForFolderObject(ICollection<FileSystemInfo> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }

            foreach (FileSystemInfo item in fileContent)
            {
                if (item is DirectoryInfo) // in fact only FILES and FOLDERS are used in drag and drop
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a DirectoryInfo for each path and counts it only if it exists and has a Parent.
        /// An existing directory whose Parent is null is therefore not treated as a folder.
        /// </summary>
        protected static bool CheckForFolderObject(string[] fileContent)
        {
            if (fileContent == null || fileContent.Length < 1)
            {
                return false;
            }

            foreach (string item in fileContent)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(item);
                if (dirInfo.Exists && dirInfo.Parent != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The first selected object supplies the actions for the whole selection. Parent actions
        /// are then appended for participant selections, and Paste is considered for a single
        /// selection. A null or empty selection returns an empty list.
        /// </summary>
        protected ICollection<AvailableActions> GetAvailableActionsAfter(ICollection<IBusinessObject> selectedBizObjects)
        {
            List<AvailableActions> availableActions = new List<AvailableActions>();

            if (selectedBizObjects == null || selectedBizObjects.Count < 1)
            {
                return availableActions;
            }

            // Only a List<IBusinessObject> is handled. Any other collection type, such as an
            // array, skips the block, and the empty list is returned.
            List<IBusinessObject> selectedItems = selectedBizObjects as List<IBusinessObject>;
            if (selectedItems != null)
            {
                // A null first element ends the calculation with an empty list, even if other
                // elements are set.
                IBusinessObject sourceObject = (IBusinessObject)selectedItems[0];

                if (sourceObject == null)
                {
                    return availableActions;
                }

                // The result may be null; each later step checks for that or replaces it.
                availableActions = sourceObject.getAvailableActions(selectedItems.ToArray());

                // For participants, the parent's raw actions are appended. They are taken from the
                // parentItem field through getAvailableActions(null), without the clipboard
                // adjustments that GetAvailableActions would make.
                if (sourceObject is IWorkspaceUser)
                {
                    if (availableActions == null)
                    {
                        availableActions = new List<AvailableActions>();
                    }
                    if (parentItem != null)
                    {
                        List<AvailableActions> parentActions = parentItem.getAvailableActions(null);
                        if (parentActions != null)
                        {
                            availableActions.AddRange(parentActions);
                        }
                    }
                }

                if (availableActions != null)
                {
                    ILClipBoard.ContainsFileDropList();
                }

                // Paste is only considered when exactly one item is selected.
                if (availableActions != null && selectedBizObjects.Count == 1)
                {
                    // Files on the clipboard are pasted while the index is not frozen.
                    if (ILClipBoard.ContainsFileDropList() && selectedWorkspace != null && selectedWorkspace.isFreezeIndex() == Response.Failure)
                    {
                        // Reached only with a selected workspace whose isFreezeIndex returns
                        // Failure. Paste is added once, when ValidateExternalPaste accepts the
                        // clipboard's paths for this object and its actions.
                        string[] files = (string[])ILClipBoard.GetData(DataFormats.FileDrop);
                        if (ValidateExternalPaste(sourceObject, files, availableActions) && !availableActions.Contains(AvailableActions.Paste))
                        {
                            availableActions.Add(AvailableActions.Paste);
                        }
                    }
                    else if (selectedWorkspace != null)
                    {
                        // Otherwise the workspace decides, using ContentLocation.TARGET_IS_SOURCE,
                        // whether the clipboard's pending items can be pasted onto the selected
                        // object. This branch also runs when files are on the clipboard but
                        // isFreezeIndex does not return Failure, because the first condition then
                        // fails as a whole.
                        if (selectedWorkspace.CanPaste(ILClipBoard.PasteCandidates, sourceObject,  ContentLocation.TARGET_IS_SOURCE).Equals(Response.Success))
                        {
                            availableActions.Add(AvailableActions.Paste);
                        }
                    }
                }
            }

            return availableActions;
        }

        /// <summary>
        /// Returns one object's own actions, plus Paste when the clipboard holds something that can
        /// go into it. A null object gives an empty list. When the object returns a null list, the
        /// result is null and no Paste is added.
        /// </summary>
        protected ICollection<AvailableActions> GetAvailableActions(IBusinessObject bizObject)
        {
            ICollection<AvailableActions> availableActions = new List<AvailableActions>();
            if (bizObject == null)
            {
                return availableActions;
            }

            IBusinessObject[] bizObjects = { bizObject };
            availableActions = bizObject.getAvailableActions(bizObjects);

            if (availableActions != null)
            {
                ILClipBoard.ContainsFileDropList();
            }

            // Files on the clipboard are pasted while the index is not frozen.
            // Button hides if button conditions are not satisfied...
            if (ILClipBoard.ContainsFileDropList())
            {
                // With files on the clipboard but no selected workspace, or an isFreezeIndex other
                // than Failure, no Paste is added, and the business-object paste check below is
                // skipped because it is an else branch.
                if (selectedWorkspace != null && selectedWorkspace.isFreezeIndex() == Response.Failure) // Bug 105697 - don't try to paste if no workspace selected
                {
                    // availableActions is checked for null here because ValidateExternalPaste
                    // reads it without checking.
                    string[] files = (string[])ILClipBoard.GetData(DataFormats.FileDrop);
                    if (availableActions != null && ValidateExternalPaste(bizObject, files, availableActions)
                        && !availableActions.Contains(AvailableActions.Paste))
                    {
                        availableActions.Add(AvailableActions.Paste);
                    }
                }
            }
            else if (availableActions != null && 
                !availableActions.Contains(AvailableActions.Paste) &&
                selectedWorkspace != null &&
                (selectedWorkspace.CanPaste(ILClipBoard.PasteCandidates, bizObject, ContentLocation.TARGET_IS_TARGET).Equals(Response.Success) &&
                ILClipBoard.PasteCandidates != null &&
                ILClipBoard.PasteCandidates.Length != 0))
            {
                // Reached when the workspace accepts the pending items for this object with
                // ContentLocation.TARGET_IS_TARGET and there is at least one candidate. Content
                // qualifies on its own. Participants qualify only when the current parent is a
                // workspace and none of them already belongs to the selected workspace. Other
                // candidate types add nothing.
                IBusinessObject firstPasteCandidate = ILClipBoard.PasteCandidates[0];

                if (firstPasteCandidate is IContent)
                {
                    availableActions.Add(AvailableActions.Paste);
                }
                else if((firstPasteCandidate is IWorkspaceUser) && 
                    (parentItem is global::Lanvivio.Common.BusinessObject.Interface.IWorkspace) &&
                    !IsUserInWorkspace(ILClipBoard.PasteCandidates))
                {
                    availableActions.Add(AvailableActions.Paste);
                }
            }

            return availableActions;
        }

        /// <summary>
        /// Applies the same three rules as ValidateDropTarget to clipboard paths, using an action
        /// list the caller has already computed. targetActions must not be null; both callers check
        /// that first. Each rule calls the helpers again, so every path may be probed on disk
        /// several times.
        /// </summary>
        protected static bool ValidateExternalPaste(IBusinessObject targetObject, string[] files, ICollection<AvailableActions> targetActions)
        {
            if (targetObject != null && files != null && files.Length != 0)
            {
                // Check the drop source for files and folders
                if (CheckForFolderObject(files) && CheckForFileObject(files) &&
                    targetActions.Contains(AvailableActions.AddFolder) && targetActions.Contains(AvailableActions.AddDocument))
                {
                    return true;
                }
                if (CheckForFolderObject(files) && targetActions.Contains(AvailableActions.AddFolder) && !CheckForFileObject(files))
                {
                    return true;
                }
                if (CheckForFileObject(files) && targetActions.Contains(AvailableActions.AddDocument) && !CheckForFolderObject(files))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the grid's action list in up to three steps. It first takes the selection's
        /// actions, with special handling for groups. For a single selection, the parent then
        /// decides AddPlaceholder, AddFolder, Paste and Email. For an empty selection, the parent
        /// supplies those actions plus DownloadAll, UpdateDRMRights and UpdateCustomFieldValues. A
        /// selection of more than one item gets no parent alignment.
        /// </summary>
        public ICollection<AvailableActions> RefreshGridActions(ICollection<IBusinessObject> bizObjectsList, IBusinessObject parentObject)
        {
            ICollection<AvailableActions> availableActions = new List<AvailableActions>();
            if (bizObjectsList != null && bizObjectsList.Count > 0)
            {
                //Get actions for user group
                if(parentObject is IWorkspaceUserGroup)
                {
                    // Inside a user group, only the IWorkspaceUser items are passed to the group;
                    // other objects in the selection are ignored.
                    List<AvailableActions> userActions = new List<AvailableActions>();

                    List<IWorkspaceUser> userList = new List<IWorkspaceUser>();
                    try
                    {
                        foreach (IBusinessObject bizObject in bizObjectsList)
                        {
                            if (bizObject != null && bizObject is IWorkspaceUser)
                            {
                                userList.Add(bizObject as IWorkspaceUser);
                            }
                        }
                        // An ArgumentException from the group is handled and leaves userActions as
                        // the empty list, so the parent's actions below are still added.
                        userActions = ((IWorkspaceUserGroup)parentObject).getUserActionInsideGroup(userList.ToArray());
                    }
                    catch (ArgumentException e)
                    {
                        ILCException.HandleException(e);
                    }
                    
                    if (userActions == null)
                    {
                        userActions = new List<AvailableActions>();
                    }
                    // The parent actions here come from the parentItem field, with clipboard Paste
                    // processing, not from the parentObject argument.
                    if (parentItem != null)
                    {
                        ICollection<AvailableActions> parentActions = GetAvailableActions(parentItem);
                        if (parentActions != null)
                        {
                            userActions.AddRange(parentActions);
                        }
                    }
                    availableActions = userActions;
                }
                else
                {
                    // Outside a group, the selection's own actions are used, as computed for the
                    // list and grid.
                    availableActions = GetAvailableActionsAfter(bizObjectsList);
                    if (availableActions == null)
                    {
                        availableActions = new List<AvailableActions>();
                    }
                    //removes the option of adding content for multiple selections
                    if (bizObjectsList.Count > 1 && availableActions.Contains(AvailableActions.AddDocument))
                    {
                        // Example: two selected folders that both offer AddDocument give a list
                        // without AddDocument, so adding content stays available only for a single
                        // selection or an empty one.
                        availableActions.Remove(AvailableActions.AddDocument);
                    }
                }

            }

            // For one selected item, the parent decides four actions. Example: selection actions
            // {DownloadDocuments, Email} and parent actions {AddFolder, Paste} give
            // {DownloadDocuments, AddFolder, Paste}: AddFolder and Paste are added, Email is
            // removed, and AddPlaceholder stays absent. When the parent is null or has no actions,
            // the list is left as computed.
            if (bizObjectsList != null && bizObjectsList.Count == 1)
            {
                //Fixed bug 15553, 13529. Email and Resend should be applicable.
                ICollection<AvailableActions> parent = new List<AvailableActions>();

                if (parentObject != null)
                {
                    parent = GetAvailableActions(parentObject);
                }
                if (parent != null && parent.Count > 0)
                {
                    //AddPlaceholder
                    if (parent.Contains(AvailableActions.AddPlaceholder))
                    {
                        if (!availableActions.Contains(AvailableActions.AddPlaceholder))
                        {
                            availableActions.Add(AvailableActions.AddPlaceholder);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.AddPlaceholder))
                    {
                        availableActions.Remove(AvailableActions.AddPlaceholder);
                    }

                    //AddFolder
                    if (parent.Contains(AvailableActions.AddFolder))
                    {
                        if (!availableActions.Contains(AvailableActions.AddFolder))
                        {
                            availableActions.Add(AvailableActions.AddFolder);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.AddFolder))
                    {
                        availableActions.Remove(AvailableActions.AddFolder);
                    }

                    //Paste
                    //because paste and canPasteResend items are both on AvailableActions.Paste
                    if (parent.Contains(AvailableActions.Paste))
                    {
                        if (!availableActions.Contains(AvailableActions.Paste))
                        {
                            availableActions.Add(AvailableActions.Paste);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.Paste))
                    {
                        availableActions.Remove(AvailableActions.Paste);
                    }

                    // Email
                    if (parent.Contains(AvailableActions.Email))
                    {
                        if (!availableActions.Contains(AvailableActions.Email))
                        {
                            availableActions.Add(AvailableActions.Email);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.Email))
                    {
                        availableActions.Remove(AvailableActions.Email);
                    }
                }
            }

            //Fixed bug 15553, 13529. Email and Resend should be applicable.
            if (bizObjectsList == null || bizObjectsList.Count == 0)
            {
                // With nothing selected, the list is still empty here, so the removals below
                // change nothing, and the result is the part of the parent's actions named below.
                // Example: parent actions {Email, DownloadAll, UpdateDRMRights} give exactly those
                // three.
                ICollection<AvailableActions> parent = new List<AvailableActions>();

                if (parentObject != null)
                {
                    parent = GetAvailableActions(parentObject);
                }
                if (parent != null && parent.Count > 0)
                {
                    //AddPlaceholder
                    if (parent.Contains(AvailableActions.AddPlaceholder))
                    {
                        if (!availableActions.Contains(AvailableActions.AddPlaceholder))
                        {
                            availableActions.Add(AvailableActions.AddPlaceholder);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.AddPlaceholder))
                    {
                        availableActions.Remove(AvailableActions.AddPlaceholder);
                    }

                    //AddFolder
                    if (parent.Contains(AvailableActions.AddFolder))
                    {
                        if (!availableActions.Contains(AvailableActions.AddFolder))
                        {
                            availableActions.Add(AvailableActions.AddFolder);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.AddFolder))
                    {
                        availableActions.Remove(AvailableActions.AddFolder);
                    }

                    //Paste
                    //because paste and canPasteResend items are both on AvailableActions.Paste
                    if (parent.Contains(AvailableActions.Paste))
                    {
                        if (!availableActions.Contains(AvailableActions.Paste))
                        {
                            availableActions.Add(AvailableActions.Paste);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.Paste))
                    {
                        availableActions.Remove(AvailableActions.Paste);
                    }

                    // Email
                    if (parent.Contains(AvailableActions.Email))
                    {
                        if (!availableActions.Contains(AvailableActions.Email))
                        {
                            availableActions.Add(AvailableActions.Email);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.Email))
                    {
                        availableActions.Remove(AvailableActions.Email);
                    }

                    //Download all
                    if (parent.Contains(AvailableActions.DownloadAll))
                    {
                        if (!availableActions.Contains(AvailableActions.DownloadAll))
                        {
                            availableActions.Add(AvailableActions.DownloadAll);
                        }
                    }
                    else if (availableActions.Contains(AvailableActions.DownloadAll))
                    {
                        availableActions.Remove(AvailableActions.DownloadAll);
                    }

                    // Bug 111074 - DRM rights will not be given to content occurring multiple times in publication
                    //Update Properties
                    if (parent.Contains(AvailableActions.UpdateDRMRights))
                    {
                        // This action and UpdateCustomFieldValues are added when the parent offers
                        // them but never removed, unlike the entries above; with an empty starting
                        // list that makes no difference.
                        if (!availableActions.Contains(AvailableActions.UpdateDRMRights))
                        {
                            availableActions.Add(AvailableActions.UpdateDRMRights);
                        }
                    }

                    //Update Custom Field Values
                    if (parent.Contains(AvailableActions.UpdateCustomFieldValues))
                    {
                        if (!availableActions.Contains(AvailableActions.UpdateCustomFieldValues))
                        {
                            availableActions.Add(AvailableActions.UpdateCustomFieldValues);
                        }
                    }
                }
            }

            return availableActions;
        }

        /// <summary>
        /// Raises ShowDistributions; the method and event names differ.
        /// </summary>
        public void RaiseViewDistributions(object sender, EventArgs e)
        {
            if (this.ShowDistributions != null)
            {
                this.ShowDistributions(sender, e);
            }
        }

        //Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        //Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        //Hint - these need to be recalled before they are called on under the double click or whatever action has to happen
        public void ShowWorkspaceBrowser(object sender, WorkspaceEventArgs args)
        {
            // If no view handles BrowseWorkspace yet, CreateWorkspaceBrowser is raised with empty
            // args so a handler can build the browser. The second check reads the event again, so
            // a handler attached during creation receives this same request. If none is attached,
            // the request is dropped silently.
            if(null == this.BrowseWorkspace && null != this.CreateWorkspaceBrowser)
            {
                this.CreateWorkspaceBrowser(sender,EventArgs.Empty);
            }

            if (null != this.BrowseWorkspace)
            {
                this.BrowseWorkspace(sender, args);
            }
        }

        //Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        //Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        //Hint - these need to be recalled before they are called on under the double click or whatever action has to happen
        public void ShowUploadComparisonTool(object sender, WorkspaceEventArgs args)
        {
            // Uses the same create-then-launch sequence for the upload comparison tool; only the
            // launch receives the caller's args.
            if (null == this.LaunchUploadComparisonTool && null != this.CreateUploadComparisonTool)
            {
                this.CreateUploadComparisonTool(sender, EventArgs.Empty);
            }
          
            if (null != this.LaunchUploadComparisonTool)
            {
                this.LaunchUploadComparisonTool(sender, args);
            }
        }

        //Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        //Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        public void ShowPermissions(object sender, bool permissionNewContentOnly, bool allowAddonly)
        {
            // Uses the create-then-launch sequence again, but the launch args are built here from
            // the current selection and selected workspace plus the two flags. Whatever
            // UpdateSelections and the workspace methods stored before this call therefore decides
            // what the permissions view receives.
            if (null == this.LaunchPermissions && null != this.CreatePermissionsView)
            {
                this.CreatePermissionsView(sender, EventArgs.Empty);
            }

            if (null != this.LaunchPermissions)
            {
                this.LaunchPermissions(sender, new SelectedPubEventArgs(this.selectedItems, this.selectedWorkspace, permissionNewContentOnly, allowAddonly));
            }
        }

        //Temporary method to create the linked folder view
        public void CreateLinkedFolder(object sender, EventArgs e)
        {
            // Only ShowLinkedFolderView receives e; CreateLinkedFolderView gets empty args.
            if (this.ShowLinkedFolderView == null && this.CreateLinkedFolderView != null)
            {
                CreateLinkedFolderView(sender, EventArgs.Empty);
            }

            if (this.ShowLinkedFolderView != null)
            {
                this.ShowLinkedFolderView(sender, e);
            }
        }


        //Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        //Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        //Hint - these need to be recalled before they are called on under the double click or whatever action has to happen
        public void RequestShowEditGroupMemberView(object sender, WorkspaceGroupArgs e)
        {
            //Create the edit group member view if needed
            if (this.ShowEditGroupMemberView == null && this.CreateEditGroupMemberView != null)
            {
                this.CreateEditGroupMemberView(sender, EventArgs.Empty);
            }

            if (this.ShowEditGroupMemberView != null)
            {
                //Always allow it when group selected
                this.ShowEditGroupMemberView(sender, e);
            }
        }


        /// <summary>
        /// Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        /// Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        /// Hint - these need to be recalled before they are called on under the double click or whatever action has to happen
        /// </summary>
        public void ShowGroupPermissions(object sender, WorkspaceGroupArgs args)
        {
            // Uses the same create-then-launch sequence, with the group args passed through
            // unchanged to the launch.
            if (this.LaunchGroupPermissions == null && this.CreateGroupPermissionsView != null)
            {
                this.CreateGroupPermissionsView(sender, EventArgs.Empty);
            }

            if (this.LaunchGroupPermissions != null)
            {
                this.LaunchGroupPermissions(sender, args);
            }
        }

        /// <summary>
        /// This method is used for opening the Copy doc wizard from TOCX
        /// It does not check if it is null unlike all other show methods because CopyDocWizard event is already instantiated in TOCX
        /// </summary>
        public void ShowCopyDocWizard(object sender, System.EventArgs args)
        {
            // Handlers receive EventArgs.Empty, not the args passed in.
            this.CopyDocWizard(sender, EventArgs.Empty);
        }

        /// <summary>
        /// check if create custom fields has been called. if not, create it.
        /// </summary>
        public void ShowCustomFieldsView(object sender, EventArgs args)
        {
            // Uses the create-then-launch sequence; the caller's args reach only
            // LaunchCustomFieldsView.
            if (this.LaunchCustomFieldsView == null && this.CreateCustomFieldsView != null)
            {
                this.CreateCustomFieldsView(sender, EventArgs.Empty);
            }

            if (this.LaunchCustomFieldsView != null)
            {
                this.LaunchCustomFieldsView(sender, args);
            }
        }

        /// <summary>
        /// check if ImportCustomFields has been created. if not call it. 
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="args">contain a flag indicating whether to disable the selected tab control or not.</param>
        public void ShowImportCustomFieldsView(object sender, ImportCustomFieldsEventArgs args)
        {
            // The args reach only the launch handler; the create handler gets empty args, so the
            // create step cannot see the tab flag.
            if (this.LaunchImportCustomFieldsView == null && this.CreateImportCustomFieldsView != null)
            {
                this.CreateImportCustomFieldsView(sender, EventArgs.Empty);
            }

            if (this.LaunchImportCustomFieldsView != null)
            {
                this.LaunchImportCustomFieldsView(sender, args);
            }
        }
        /// <summary>
        /// check if ListViewOptions has been created. if not call it. 
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="args">contain a flag indicating whether to call the acces custom fields webservice.</param>
        public void ShowListViewOptions(object sender, CustomFieldViewOptionsEventArgs args)
        {
            // Uses the create-then-launch sequence; the view options args are seen only by the
            // launch handler.
            if (this.LaunchListViewOptions == null && this.CreateListViewOptionsView != null)
            {
                this.CreateListViewOptionsView(sender, EventArgs.Empty);
            }

            if (this.LaunchListViewOptions != null)
            {
                this.LaunchListViewOptions(sender, args);
            }
        }

        /// <summary>
        /// calls the listview options's application of active custom fields in the list view 
        /// </summary>
        public void UpdateListViewOptions(object sender, EventArgs args)
        {
            // There is no create step: if no handler is attached, the refresh request is ignored.
            if (this.RefreshListViewOptions != null)
            {
                this.RefreshListViewOptions(sender, args);
            }
        }

        /// <summary>
        /// check if create workspace creation view has been called. if not, create it.
        /// </summary>
        public void ShowCreateWorkspaceView(object sender, EventArgs args)
        {
            // Uses the create-then-launch sequence for the workspace creation view.
            if (this.LaunchWorkspaceCreationView == null && this.CreateWorkspaceCreationView != null)
            {
                this.CreateWorkspaceCreationView(sender, EventArgs.Empty);
            }

            if (this.LaunchWorkspaceCreationView != null)
            {
                this.LaunchWorkspaceCreationView(sender, args);
            }
        }

        /// <summary>
        /// check if create clone exchange has been called. if not, create it.
        /// </summary>
        public void ShowCloneExchangeView(object sender, WorkspaceEventArgs args)
        {
            // Uses the create-then-launch sequence; the workspace args go only to
            // LaunchCloneExchangeView.
            if (this.LaunchCloneExchangeView == null && this.CreateCloneExchangeView != null)
            {
                this.CreateCloneExchangeView(sender, EventArgs.Empty);
            }

            if (this.LaunchCloneExchangeView != null)
            {
                this.LaunchCloneExchangeView(sender, args);
            }
        }

        /// <summary>
        /// check if create select exchange items view has been called. if not, create it.
        /// </summary>
        public void ShowSelectExchangeItemsView(object sender, EditCloningOptionSelectionArgs args)
        {
            // Uses the create-then-launch sequence; the cloning selection args go only to the
            // launch handler.
            if (this.LaunchSelectExchangeItemsView == null && this.CreateSelectExchangeItemsView != null)
            {
                this.CreateSelectExchangeItemsView(sender, EventArgs.Empty);
            }

            if (this.LaunchSelectExchangeItemsView != null)
            {
                this.LaunchSelectExchangeItemsView(sender, args);
            }
        }

        /// <summary>
        /// check if create exchange settings has been called. if not, create it.
        /// </summary>
        public void ShowExchangeSettingsView(object sender, EventArgs args)
        {
            // Uses the create-then-launch sequence for the exchange settings view.
            if (this.LaunchExchangeSettingsView == null && this.CreateExchangeSettingsView != null)
            {
                this.CreateExchangeSettingsView(sender, EventArgs.Empty);
            }

            if (this.LaunchExchangeSettingsView != null)
            {
                this.LaunchExchangeSettingsView(sender, args);
            }
        }

        /// <summary>
        /// check if create close exchange view has been called. if not, create it.
        /// </summary>
        public void ShowCloseExchangeView(object sender, EventArgs args)
        {
            // Uses the create-then-launch sequence for the close exchange view.
            if (this.LaunchCloseExchangeView == null && this.CreateCloseExchangeView != null)
            {
                this.CreateCloseExchangeView(sender, EventArgs.Empty);
            }

            if (this.LaunchCloseExchangeView != null)
            {
                this.LaunchCloseExchangeView(sender, args);
            }
        }

        /// <summary>
        /// check if create custom fields has been called. if not, create it.
        /// </summary>
        public void ShowApplyCustomFieldsView(object sender, CustomFieldCancelEventArgs args)
        {
            // Uses the create-then-launch sequence; the cancellable args go to the launch handler,
            // so any cancel flag it sets is visible to the caller afterwards through the same args
            // object.
            if (this.LaunchApplyCustomFieldsView == null && this.CreateApplyCustomFieldsView != null)
            {
                this.CreateApplyCustomFieldsView(sender, EventArgs.Empty);
            }

            if (this.LaunchApplyCustomFieldsView != null)
            {
                this.LaunchApplyCustomFieldsView(sender, args);
            }
        }

        /// <summary>
        /// check if create unprotected items view has been called. if not, create it.
        /// </summary>
        public void ShowUnProtectedItemsView(object sender, SelectedItemsCancelEventArgs args)
        {
            // Uses the create-then-launch sequence; the selection args go only to the launch
            // handler.
            if (this.LaunchUnProtectedItemsView == null && this.CreateUnProtectedItemsView != null)
            {
                this.CreateUnProtectedItemsView(sender, EventArgs.Empty);
            }

            if (this.LaunchUnProtectedItemsView != null)
            {
                this.LaunchUnProtectedItemsView(sender, args);
            }
        }

        /// <summary>
        /// check if create custom field permission view has been called. if not, create it.
        /// </summary>
        public void ShowCustomFieldPermissionsView(object sender, CustomFieldPropertiesEventArgs args)
        {
            // Pairs LaunchCustomFieldPropertiesView with CreateCustomFieldPropertiesView in the
            // create-then-launch sequence.
            if (this.LaunchCustomFieldPropertiesView == null && this.CreateCustomFieldPropertiesView != null)
            {
                this.CreateCustomFieldPropertiesView(sender, EventArgs.Empty);
            }

            if (this.LaunchCustomFieldPropertiesView != null)
            {
                this.LaunchCustomFieldPropertiesView(sender, args);
            }
        }

        public void RequestShowWarningMessage(object sender, WarningMessageEventArgs args)
        {
            // There is no create step: the warning is shown only if a handler is already attached.
            if(this.ShowWarningMessage != null)
            {
                this.ShowWarningMessage(sender,args);
            }
        }

        public void RequestLoadSplashSettings(object sender, EventArgs args)
        {
            // A plain relay; no state changes.
            if (this.LoadSplashSettings != null)
            {
                this.LoadSplashSettings(sender, args);
            }
        }

        public void RequestLoadFooterSettings(object sender, EventArgs args)
        {
            // A plain relay; no state changes.
            if (this.LoadFooterSettings != null)
            {
                this.LoadFooterSettings(sender, args);
            }
        }

        public void RequestFooterPreview(object sender, EventArgs args)
        {
            // The create step passes this instance as sender, not the caller's sender; the preview
            // itself receives the caller's sender and args.
            if (this.ShowFooterPreview == null && CreateFooterPreview != null)
            {
                CreateFooterPreview(this, EventArgs.Empty);
            }

            if (this.ShowFooterPreview != null)
            {
                this.ShowFooterPreview(sender, args);
            }
        }

        /// <summary>
        /// Temporary method to check if the event has been handled, if not, call the create form on the change event it will
        /// Take in the old parameters from other windows components and invoked with same reference but it will line up all the parameters
        /// Hint - these need to be recalled before they are called on under the double click or whatever action has to happen
        /// </summary>
        public void ImportDocMetadataView(object sender, WorkspaceEventArgs args)
        {
            // Uses the create-then-launch sequence for the document metadata import view, passing
            // the workspace args through to the launch.
            if (this.LaunchImportDocMetadataView == null && this.CreateImportDocMetadataView != null)
            {
                this.CreateImportDocMetadataView(sender, EventArgs.Empty);
            }

            if (this.LaunchImportDocMetadataView != null)
            {
                this.LaunchImportDocMetadataView(sender, args);
            }
        }

        #endregion
    }
}
