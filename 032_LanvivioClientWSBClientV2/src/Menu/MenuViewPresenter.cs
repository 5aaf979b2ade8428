/*
 * Turns menu command clicks into application actions and keeps each menu item's visibility and
 * enabled state in step with what the rest of the client reports. The constructor subscribes
 * handlers to events on the shared CommonData singleton: workspace open, list refresh, action-set
 * changes, network status, freeze status, file selection and view-mode toggles. Each handler
 * pushes state to the view through EnableMenuItem, ShowMenuItem and a few view properties.
 * HandleCommandItemClick dispatches on the command type, mostly by raising another CommonData
 * event or calling a static WorkspacePresenter operation, so the real work happens in whichever
 * components listen. Two flags, showParticipants and refreshExchangelistShown, change how
 * SetAvailableActions maps an action set onto menu items, so the handlers that set them must run
 * before the action set is reapplied.
 */
namespace Lanvivio.Client.WSBClientV2.Menu
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Lanvivio.AutoUpdate;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Client.WSBClientV2.About;
    using Lanvivio.Client.WSBClientV2.Common;
    using Lanvivio.Client.WSBClientV2.Properties;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;
    using LongPaths = Lanvivio.Common.Utilities.LongPaths;
    using Lanvivio.Common.Utilities.Exceptions;
    #endregion Using Directives
    /// <summary>
    /// This MenuViewPresenter Class handles Menu presentation logic
    /// </summary>
    public class MenuViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Selected local file
        /// </summary>
        private string m_selLocalFile = null;

        /// <summary>
        /// reference to Menu view instance
        /// </summary>
        private IMenuView menuView;

        /// <summary>
        /// Is Workspace loaded
        /// </summary>
        private bool workspacesLoaded;

        /// <summary>
        /// Is Exchange list loaded
        /// </summary>
        private bool refreshExchangelistShown;

        /// <summary>
        /// Whether to show participants or not
        /// </summary>
        private bool showParticipants = false;

        /// <summary>
        /// Parent window of WSB
        /// </summary>
        private Form m_parentWindow = null;

        /// <summary>
        /// Initializing new instance of MenuViewPresenter class
        /// </summary>
        /// <param name="menuView">passing the MenuView instance to the the MenuViewPresenter</param>
        public MenuViewPresenter(IMenuView menuView) :
            base(menuView)
        {
            // Kept as the concrete menu interface so the handlers below can call menu-specific
            // members such as EnableMenuItem and ToggleActionMenu, which the base presenter's view
            // reference does not expose.
            this.menuView = menuView;
            // Takes whatever main form reference is current at construction time; later changes to
            // MainForm.WSBMainForm are not reflected here.
            this.m_parentWindow = MainForm.WSBMainForm;
            // Every menu click in the view is routed through HandleCommandItemClick, which is the
            // single entry point for command execution.
            menuView.CommandItemClick += new EventHandler<CommandItemClickEventArgs>(HandleCommandItemClick);
            // Seeds the view's deleted-items check state from the stored setting before any
            // workspace is opened, so the menu matches the preference at startup.
            menuView.MarkDeleted = Settings.Default.ShowDeleted;                        
            // Broadcasts the same ShowDeleted value once at startup, so other listeners of
            // PreferenceChanged begin with the value the menu shows rather than their own default.
            PreferenceEventArgs preferenceArgs = new PreferenceEventArgs(Preference.ShowDeleted, Settings.Default.ShowDeleted);
            CommonData.Instance().RaisePreferenceChanged(this, preferenceArgs);
            // From here on the presenter reacts to CommonData events; these subscriptions are the
            // only way the rest of the client tells the menu that state has changed.
            CommonData.Instance().OpenWorkspace += new EventHandler<WorkspaceEventArgs>(this.OnOpenWorkspace);
            CommonData.Instance().RefreshWorkspaceListComplete += new EventHandler<WorkspaceListEventArg>(OnRefreshWorkspaceListComplete);
            CommonData.Instance().FreezeStatusChange += new EventHandler<StatusEventArgs>(OnFreezeStatusChange);
            CommonData.Instance().ActionsReset += new EventHandler<EventArgs>(OnActionsReset);
            CommonData.Instance().UpdateCommandItem += new EventHandler<MenuStatusEventArg>(OnUpdateMenuItemState);
            CommonData.Instance().CurrentActionsChanged += new EventHandler<EventArgs>(OnCurrentActionsChanged);
            CommonData.Instance().FileSysSelected += new EventHandler<FileSysSelectedArgs>(OnFileSystemFileSelected);
            CommonData.Instance().NetworkStatusChange += new EventHandler<NetStatusChangeArg>(OnNetworkStatusChange);
            CommonData.Instance().ToggleViewMode += new EventHandler<StatusEventArgs>(OnToggleViewMode);
            // The Check for Updates item is shown only when the configuration value is exactly "1"
            // and the application's startup folder is writable. OnNetworkStatusChange applies the
            // same two tests, plus online status, to its enabled state.
            menuView.ShowMenuItem(CommandTypes.CheckForUpdates, BusinessConfiguration.GetConfigurationValue("AdminCheckForUpdates") == "1" && CommonUtilities.HasWriteAccess(Application.StartupPath));
        }

        /// <summary>
        /// This method handles the event fired on menu item click event by choosing command based on clicked button in Menu View
        /// </summary>
        /// <param name="sender">This is source of the event</param>
        /// <param name="e">This is the CommandItemClickEventArgs instance containing the event data</param>
        private void HandleCommandItemClick(object sender, CommandItemClickEventArgs e)
        {
            // The command name comes from the view's event args; any value without its own case
            // below falls through to the default branch.
            CommandTypes cmdType = e.CommandName;

            switch (cmdType)
            {
                case CommandTypes.Cut:
                    {
                            // The Cut command is routed to the rename event with the view as
                            // sender, and SetAvailableActions enables it from
                            // AvailableActions.Rename rather than a cut action.
                            CommonData.Instance().RaiseRenameItem(menuView, EventArgs.Empty);
                            break;
                        
                    }

                case CommandTypes.Undo:
                    {
                        // Undo is a static operation on the shared workspace presenter, so it acts
                        // on the workspace state held there, not on anything owned by this menu.
                        WorkspacePresenter.Undo();
                        // Re-applies the current selection, parent item and gesture through
                        // UpdateSelections after the undo, the same refresh the Redo and Copy
                        // cases make after they change the tree.
                        CommonData.Instance().UpdateSelections(CommonData.Instance().SelectedItems, CommonData.Instance().ParentItem, CommonData.Instance().CurrentGesture);
                        break;
                    }

                case CommandTypes.Redo:
                    {
                        WorkspacePresenter.Redo();
                        CommonData.Instance().UpdateSelections(CommonData.Instance().SelectedItems, CommonData.Instance().ParentItem, CommonData.Instance().CurrentGesture);
                        break;

                    }

                case CommandTypes.NewFolder:
                    {
                        // RequestNewItem is inherited from the base presenter; the Folder and
                        // Publication cases differ only in the item type they pass.
                        this.RequestNewItem(NewItemType.Folder);
                        break;
                    }

                case CommandTypes.Paste:
                    {
                        // Calls this class's Paste override, which chooses between text,
                        // participant and tree paste before falling back to the base behaviour.
                        this.Paste();
                        break;
                    }

                case CommandTypes.Options:
                    {
                        // Opens user options for the selected workspace, which may be null when
                        // only the exchange list is shown.
                        this.ExecuteOptions();
                        break;
                    }

                case CommandTypes.NewPublication:
                    {
                        this.RequestNewItem(NewItemType.Publication);
                        break;
                    }

                case CommandTypes.NewPlaceholder:
                    {
                        // Placeholders are created through the shared presenter; OnOpenWorkspace
                        // shows this item only for ArcEnabled workspaces.
                        WorkspacePresenter.CreateNewPlaceholder();
                        break;
                    }

                case CommandTypes.IndexFolderandContents:
                    {
                        // Index and un-index both act on the shared presenter's current selection;
                        // their enabled states come from AddIndex and UnIndex in
                        // SetAvailableActions.
                        WorkspacePresenter.IndexFolderandContents();
                        break;
                    }

                case CommandTypes.DoNotIndexFolderandContents:
                    {
                        WorkspacePresenter.UnIndexFolderandContents();
                        break;
                    }
                case CommandTypes.AboutWorkspaceBuilder:
                    {
                        // The about dialog is modal, so this handler does not return until the
                        // user closes it.
                        AboutView aboutDlg = new AboutView();
                        aboutDlg.ShowDialog();
                        break;
                    }

                case CommandTypes.SkinItemCaramel:
                    {
                        // Each skin case passes a literal skin name; listeners of the skin event
                        // receive that exact string, so a new skin needs a case here with the name
                        // its listener expects.
                        this.RaiseSkinChanged("Caramel");
                        break;
                    }

                case CommandTypes.SkinItemBlack:
                    {
                        this.RaiseSkinChanged("Black");
                        break;
                    }

                case CommandTypes.SkinItemImaginary:
                    {
                        this.RaiseSkinChanged("iMaginary");
                        break;
                    }

                case CommandTypes.SkinItemAsphalt:
                    {
                        this.RaiseSkinChanged("The Asphalt World");
                        break;
                    }

                case CommandTypes.SkinItemBlue:
                    {
                        this.RaiseSkinChanged("Blue");
                        break;
                    }

                case CommandTypes.SkinItemLilian:
                    {
                        this.RaiseSkinChanged("Lilian");
                        break;
                    }

                case CommandTypes.SkinItemMoneyTwins:
                    {
                        this.RaiseSkinChanged("Money Twins");
                        break;
                    }

                case CommandTypes.ShowItemsToBeDeleted:
                    {
                        // Flips the stored ShowDeleted preference and broadcasts it; see
                        // ExecuteShowItemsToBeDeleted.
                        this.ExecuteShowItemsToBeDeleted();
                        break;
                    }

                case CommandTypes.Delete:
                    {
                        // Delete and DoNotDelete act on the shared presenter's selection;
                        // SetAvailableActions enables them from the Delete and Undelete actions.
                        WorkspacePresenter.Delete();
                        break;
                    }

                case CommandTypes.DoNotDelete:
                    {
                        WorkspacePresenter.UnDelete();
                        break;
                    }

                case CommandTypes.WorkspaceBuilderHelp:
                    {
                        this.ExecuteWorkspaceBuilderHelp();
                        break;
                    }

                case CommandTypes.GettingStartedArc:
                    {
                        this.ExecuteGettingStartedArc();
                        break;
                    }

                case CommandTypes.GettingStarted:
                    {
                        this.ExecuteGettingStarted5X();
                        break;
                    }

                case CommandTypes.ContactLanviVioSupport:
                    {
                        this.ExecuteContactLanviVioSupport();
                        break;
                    }

                case CommandTypes.Save:
                    {
                        // Save passes the shared presenter's selected workspace, which is null
                        // while no workspace is open; the Save item is enabled only from
                        // OnOpenWorkspace.
                        CommonData.Instance().RaiseSaveWorkspace(this, new WorkspaceEventArgs(WorkspacePresenter.SelectedWorkspace));
                        break;
                    }

                case CommandTypes.FreezeWorkspaceItems:
                    {
                        this.ExecuteFreezeWorkspaceItems();
                        break;
                    }

                case CommandTypes.EditPublicationSettings:
                    {
                        // Publication settings are edited by a listener of this event;
                        // OnOpenWorkspace shows the item only for ArcEnabled workspaces.
                        CommonData.Instance().RaiseEditPublicationSettings(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.EditCustomFieldValues:
                    {
                        this.LaunchEditCustomFieldValues();
                        break;
                    }

                case CommandTypes.Action_ConfigureCustomFields_Menu:
                    {
                        // BOTH asks the custom-field view to configure folder and document fields
                        // together in edit mode.
                        CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.BOTH));  //If custom field Type is none folder and doc both will be configured
                        break;
                    }

                case CommandTypes.ShowComputerView:
                    {
                        // Toggles the local file-system pane; file picks there come back through
                        // OnFileSystemFileSelected.
                        CommonData.Instance().RaiseToggleFileSysView(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.RefreshWorkspaceList:
                    {
                        // Forwards the original sender rather than this presenter, so listeners
                        // see the view that produced the click.
                        CommonData.Instance().RaiseRefreshWorkspaceList(sender, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.TableOfContents:
                    {
                        this.ExecuteTableOfContents();
                        break;
                    }

                case CommandTypes.ShowPDFViewer:
                    {
                        // Previews the last local file recorded by OnFileSystemFileSelected; that
                        // handler enables this item only when the file name ends in .pdf.
                        CommonData.Instance().RaisePreviewFile(sender, new FileSysSelectedArgs(this.m_selLocalFile));
                        break;
                    }

                case CommandTypes.UpdateWorkspace:
                    {
                        CommonData.Instance().RaiseUpdateWorkspace(sender, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.ExitWorkspaceBuilder:
                    {
                        // Asks the application to exit with ApplicationExitCall as the close
                        // reason and Cancel initially false, so a listener can still set Cancel to
                        // stop the exit.
                        CommonData.Instance().RaiseExitApp(sender, new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
                        break;
                    }

                case CommandTypes.Copy:
                    {
                        // In participant view, copy goes to the participant copy event; otherwise
                        // ExecuteCopy from the base presenter copies tree items.
                        if (showParticipants)
                        {
                            CommonData.Instance().RaiseCopyParticipants(sender, EventArgs.Empty);
                        }
                        else
                        {
                            this.ExecuteCopy();
                        }
                        // Only in participant view is the participant selection refreshed as well;
                        // the general selection refresh below runs in both modes.
                        if (showParticipants)
                        {
                            CommonData.Instance().UpdatePMSelections(CommonData.Instance().SelectedItems);
                        }
                        CommonData.Instance().UpdateSelections(CommonData.Instance().SelectedItems, CommonData.Instance().ParentItem, CommonData.Instance().CurrentGesture);
                        break;
                    }

                case CommandTypes.OnActiveActionChange:
                    {
                        // Recomputes every action-driven menu state from CommonData's current
                        // action set, the same path OnCurrentActionsChanged and OnActionsReset
                        // take.
                        this.SetAvailableActions(CommonData.Instance().CurrentActions);
                        break;
                    }

                case CommandTypes.OnActionChange:
                    {
                        this.UpdateWorkspaceSpecificActions();
                        break;
                    }

                case CommandTypes.Download:
                    {
                        // A selection of exactly one document is downloaded directly; any other
                        // selection opens the download wizard. For example, one document goes to
                        // DownloadSingleDocument, while two documents or one folder go to the
                        // wizard.
                        ICollection<IBusinessObject> selItems = CommonData.Instance().SelectedItems;
                        // The as-cast gives null when SelectedItems is not a List, so the count
                        // test below fails and the wizard branch runs with a null list.
                        List<IBusinessObject> selItemsList = selItems as List<IBusinessObject>;

                        if (selItemsList != null && selItemsList.Count == 1 && selItemsList[0] is IDocument)
                        {
                            IDocument document = selItemsList[0] as IDocument;
                            bool proceedDownload = true;
                            // The checks run in order and the first match wins: a document that is
                            // both deleted and newly created gets only the deleted message.
                            if (document.hasStatus(ChangeStatus.Deleted))
                            {
                                ILMessageBox.Show(Resources.DL_File_Deleted, Resources.ABV_Title);
                                proceedDownload = false;
                            }
                            else if (document.hasStatus(ChangeStatus.Created))
                            {
                                ILMessageBox.Show(Resources.DL_File_Created, Resources.ABV_Title);
                                proceedDownload = false;
                            }
                            else if (string.Compare(document.DisplayType, "PLACEHOLDER", true) == 0)
                            {
                                ILMessageBox.Show(Resources.DL_File_Placeholder, Resources.ABV_Title);
                                proceedDownload = false;
                            }

                            if (proceedDownload)
                            {
                                // Reached only when none of the three refusal messages was shown.
                                this.DownloadSingleDocument(document);
                            }
                        }
                        else
                        {
                            // Covers multiple items, folders, non-document items and an empty or
                            // null selection; the wizard receives the list together with the
                            // selected workspace.
                            SelectedPubEventArgs selArgs = new SelectedPubEventArgs(selItemsList, WorkspacePresenter.SelectedWorkspace);
                            CommonData.Instance().RaiseShowDownloadWizard(sender, selArgs);
                        }
                        break;
                    }

                case CommandTypes.Print:
                    {
                        // Print always goes through the wizard, with no single-document shortcut;
                        // the same as-cast can hand the wizard a null list.
                        SelectedPubEventArgs DriverSettingsEventArg = new SelectedPubEventArgs(CommonData.Instance().SelectedItems as List<IBusinessObject>, WorkspacePresenter.SelectedWorkspace);
                        CommonData.Instance().RaisePrintWizard(sender, DriverSettingsEventArg);
                        break;
                    }

                case CommandTypes.ViewDistributions:
                    {
                        // The workspace list refresh is raised before the distributions view, so
                        // the list refresh reaches its listeners first.
                        CommonData.Instance().RaiseRefreshWorkspaceList(sender, EventArgs.Empty);
                        CommonData.Instance().RaiseViewDistributions(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.SetPermission:
                    {
                        // LaunchPermissions looks at the first selected item to pick between
                        // content and group permissions.
                        this.LaunchPermissions();
                        break;
                    }

                case CommandTypes.SetPermissionToNewContent:
                    {
                        // Uses the same ShowPermissions call as LaunchPermissions and
                        // SetDocumentCreationRights, differing only in the two flags: true,false
                        // here, false,false for content, and false,true for creation rights.
                        CommonData.Instance().ShowPermissions(this, true, false);
                        break;
                    }

                case CommandTypes.AddGroup:
                    {
                        // The participant-management events here carry null args; their listeners
                        // work from their own selection state.
                        CommonData.Instance().RaiseAddGroup(sender, null);
                        break;
                    }

                case CommandTypes.AddParticipant:
                    {
                        CommonData.Instance().RaiseAddParticipant(sender, null);
                        break;
                    }

                case CommandTypes.RemoveParticipant:
                    {
                        CommonData.Instance().RaiseRemoveParticipant(sender, null);
                        break;
                    }

                case CommandTypes.UnDelete:
                    {
                        CommonData.Instance().RaiseUndeleteParticipant(sender, null);
                        break;
                    }

                case CommandTypes.EditParticipant:
                    {
                        CommonData.Instance().RaiseEditParticipant(sender, null);
                        break;
                    }

                // Import Menu, Update Menu and Import share one event and differ only in the
                // operation type: NEW, UPDATE or OVERWRITE. The File menu's import from an Excel
                // template is the same new import; with no workspace open it is the bulk import.
                case CommandTypes.File_Import_ExcelTemplate:
                case CommandTypes.BulkAddParticipants://This is used from menu.xml for as Menu item of action tab.
                    {
                        // Both commands start a participant import with operation type CREATE.
                        CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(Lanvivio.Common.OperationType.CREATE));
                        break;
                    }

                case CommandTypes.BulkAddGroups:
                    {
                        // Groups have their own import event, separate from participants, also
                        // with CREATE.
                        CommonData.Instance().RaiseImportGroups(sender, new BulkOperationArgs(Lanvivio.Common.OperationType.CREATE));
                        break;
                    }

                case CommandTypes.Action_Update_Menu://This is used from menu.xml for as Menu item of action tab.
                    {
                        // Same participant import event as above, with UPDATE as the operation
                        // type.
                        CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(Lanvivio.Common.OperationType.UPDATE));
                        break;
                    }

                case CommandTypes.BulkSyncParticipants:
                    {
                        // The sync command maps to SYNCHRONIZE; the three participant imports
                        // differ only in this argument.
                        CommonData.Instance().RaiseImportParticipants(sender, new BulkOperationArgs(Lanvivio.Common.OperationType.SYNCHRONIZE));
                        break;
                    }

                case CommandTypes.ExportParticipants:
                    {
                        CommonData.Instance().RaiseExportParticipants(sender, null);
                        break;
                    }

                case CommandTypes.ShowPMSettings:
                    {
                        CommonData.Instance().RaiseShowPMSettings(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.CopyParticipant:
                    {
                        // Unlike the Copy case, this always copies through ExecuteCopy, whether or
                        // not participant view is active.
                        this.ExecuteCopy();
                        break;
                    }

                case CommandTypes.PasteParticipant:
                    {
                        // Participant paste goes straight to the participant event, unlike the
                        // Paste case, which checks gesture and view mode first.
                        CommonData.Instance().RaisePasteParticipants(sender, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.SendErrorLog:
                    {
                        try
                        {
                            // Log sending needs an existing log folder; a null or empty path or a
                            // missing folder shows the same error message as any exception thrown
                            // in this block.
                            string logFileFolder = CommonUtilities.GetPlatformLogFilesFolder();
                            if (!string.IsNullOrEmpty(logFileFolder) && LongPaths.Directory.Exists(logFileFolder))
                            {
                                // The support text fills MV_SupportInfo's three placeholders with
                                // the OS version, the installed framework versions, and the
                                // product name and assembly version joined by a space.
                                string supportInfo = string.Format(Resources.MV_SupportInfo, Environment.OSVersion, CommonUtilities.GetAllFrameWorkVersions(), string.Format("{0} {1}", ILResources.ILWorkspaceBuilder, CommonUtilities.GetexecutedAssemblyVersion()));
                                CommonUtilities.ShowSendLogFilesPopup(logFileFolder, ILResources.ILWorkspaceBuilder.ToString(), supportInfo);
                            }
                            else
                            {
                                MessageBox.Show(Resources.MV_LogFileSendError);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(Resources.MV_LogFileSendError);
                        }
                        break;
                    }

                case CommandTypes.GroupPermissionManager:
                    {
                        // Opens group permissions for the current workspace with no group
                        // preselected.
                        CommonData.Instance().ShowGroupPermissions(this, new WorkspaceGroupArgs(CommonData.Instance().CurrentWorkspace, null));
                        break;
                    }

                case CommandTypes.NewExchange:
                    {
                        // Only enabled while the exchange list is shown: OnOpenWorkspace disables
                        // it, and SetAvailableActions enables it only when the action set contains
                        // IlcwsbNewWorkspace.
                        CommonData.Instance().ShowCreateWorkspaceView(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.ConfigureCustomFields:
                    {
                        // Without a current workspace the command does nothing.
                        if (CommonData.Instance().CurrentWorkspace == null)
                        {
                            break;
                        }

                        // Unsaved edits or pending uploads block custom-field configuration; the
                        // user gets an error box and the view is not opened.
                        if (CommonData.Instance().CurrentWorkspace.IsContainChanged ||
                            CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                        {
                            ILMessageBox.Show(ILResources.GetString("WS_SaveChanges_ConfigCF"),
                                    ILResources.ILWorkspaceBuilder,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } 
                        else
                        {
                            // Records an analytics event with the action, the feature and the
                            // workspace ID before the configuration view opens.
                            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.ButtonClicked,
                                                   new System.Collections.Generic.Dictionary<string, object>
                               {
                                { "Action", "Launch Configure Custom Field"
                    },
                                { "Feature", "Configure Custom Field"
                    },
                                { "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID
                    }
                           });
                            CommonData.Instance().ShowCustomFieldsView(this, EventArgs.Empty);

                            // Once ShowCustomFieldsView returns, the current workspace is raised
                            // as opened again, so every OpenWorkspace listener, including this
                            // presenter's OnOpenWorkspace, re-runs for it.
                            CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace));

                        }

                        break;
                    }

                case CommandTypes.CopyDocumentWizard:
                    {
                        // OnOpenWorkspace hides this item and OnNetworkStatusChange enables it
                        // only while the list is shown, so it is reachable from the list only.
                        CommonData.Instance().ShowCopyDocWizard(this, EventArgs.Empty);
                        break;
                    }

                case CommandTypes.DocumentViewOptions:
                    {
                        // List view options are opened for document custom fields only.
                        CommonData.Instance().ShowListViewOptions(this, new CustomFieldViewOptionsEventArgs(CustomFieldType.Document));
                        break;
                    }

                case CommandTypes.NewExchangeFromExisting:
                    {
                        // Clones from the shared presenter's selected workspace; OnOpenWorkspace
                        // disables this item once a workspace is open.
                        CommonData.Instance().ShowCloneExchangeView(this, new WorkspaceEventArgs(WorkspacePresenter.SelectedWorkspace));
                        break;
                    }

                case CommandTypes.CheckForUpdates:
                    {
                        // The analytics event is recorded before the version check, so it is
                        // logged whether or not an update is found.
                        AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.ButtonClicked,
                                                                 new System.Collections.Generic.Dictionary<string, object>
                               {
                                { "Action", "Help"
                                },
                                { "Feature", "Check For Updates"
                                }
                               });
                        // The no-update message appears only when the check reports success and
                        // the running product version is not older than the update version. For
                        // example, with 5.2.0 installed and an update version of 5.2.0, CompareTo
                        // returns 0 and the message shows. The Version constructor throws if the
                        // product version string is not a dotted version.
                        if (Program.CheckForNewerVersion(false, false) && new Version(CommonUtilities.GetProductVersion()).CompareTo(CommonUtilities.UpdateVersion) >= 0)
                        {
                            ILMessageBox.Show(Resources.MNV_NoUpdates, Resources.IER_LanviVioWorkspaceBuilder);
                        }

                        break;
                    }

                case CommandTypes.LaunchUploadComparisonTool:
                    {
                        // The comparison tool receives the current workspace, which may be null;
                        // OnOpenWorkspace enables the item only when the workspace's actions
                        // include UploadComparisonReport.
                        WorkspaceEventArgs e1 = new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace);
                        CommonData.Instance().ShowUploadComparisonTool(sender, e1);
                        break;
                    }

                case CommandTypes.ViewUpdateExchangeSettings:
                    // Uses the same guards as ConfigureCustomFields, with no current workspace
                    // meaning no action and pending changes meaning a warning, but a different
                    // message.
                    if (CommonData.Instance().CurrentWorkspace == null)
                    {
                        break;
                    }

                    if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                    {
                        ILMessageBox.Show(ILResources.GetString("WS_SavePendingChanges_Warning"),
                                    ILResources.ILWorkspaceBuilder,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Reached only for a workspace with nothing unsaved and nothing waiting to
                        // upload.
                        CommonData.Instance().ShowExchangeSettingsView(this, EventArgs.Empty);
                    }

                    break;

                case CommandTypes.EditExchangeCustomFieldValues:
                    {
                        // Edits the exchange-level custom field values rather than folder or
                        // document values.
                        CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Exchange));
                        break;
                    }

                case CommandTypes.SetDocumentCreationRights:
                    {
                        // Passes the base presenter's View as sender, not this presenter, with the
                        // flags set for document creation rights.
                        CommonData.Instance().ShowPermissions(this.View, false, true);
                        break;
                    }

                case CommandTypes.ProcessingOff:
                    {
                        // The flag is written first, so that ResetPreProcessingButtons, which
                        // queries the workspace, sees the new pre-processing state.
                        WorkspacePresenter.SetPreProcessingFlag(false, WorkspacePresenter.SelectedWorkspace);
                        this.ResetPreProcessingButtons(WorkspacePresenter.SelectedWorkspace);
                        break;
                    }

                case CommandTypes.ProcessingOn:
                    {
                        WorkspacePresenter.SetPreProcessingFlag(true, WorkspacePresenter.SelectedWorkspace);
                        this.ResetPreProcessingButtons(WorkspacePresenter.SelectedWorkspace);
                        break;
                    }

                // These two commands are deliberately no-ops here, which keeps them out of the
                // default message.
                case CommandTypes.ActionDownloadWizard:
                case CommandTypes.Action_SetPermissionsMenuItem:
                    {
                        break;
                    }

                default:
                    // Any command type without a case above shows this message.
                    ILMessageBox.Show("This functionality will be implemented soon.");
                    break;
            }
        }

        /// <summary>
        /// This method will download a single selected document and show the file save dialog.
        /// </summary>
        /// <param name="document">document to be downloaded.</param>
        private void DownloadSingleDocument(IDocument document)
        {
            // Needs both a selected workspace and a document; otherwise nothing happens and no
            // dialog appears.
            if (WorkspacePresenter.SelectedWorkspace != null && document != null)
            {
                // A null or empty default path makes the user choose a folder; a configured path
                // skips the dialog entirely.
                string defaultDownloadPath = this.GetDefaultDownloadPath();

                if (string.IsNullOrEmpty(defaultDownloadPath))
                {
                    System.Windows.Forms.FolderBrowserDialog fDlg = new System.Windows.Forms.FolderBrowserDialog();
                    fDlg.Description = Resources.DL_Select_Folder;
                    fDlg.ShowNewFolderButton = true;

                    // Cancelling the folder dialog ends the download without any message.
                    if (fDlg.ShowDialog() == DialogResult.OK)
                    {
                        defaultDownloadPath = fDlg.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }

                // The chosen or configured folder is passed on; the download itself is queued, not
                // run inline.
                this.DownloadDocumentAsync(WorkspacePresenter.SelectedWorkspace, document, defaultDownloadPath);
            }
        }

        /// <summary>
        /// This method queues a single document for download into the given folder.
        /// </summary>
        /// <param name="workspace">workspace holding the document.</param>
        /// <param name="document">document to be downloaded.</param>
        /// <param name="folderPath">target folder.</param>
        private void DownloadDocumentAsync(IWorkspace workspace, IDocument document, string folderPath)
        {
            // Repeats the placeholder test from the Download case, so this method also refuses
            // placeholders when called from elsewhere.
            if (workspace != null && document != null && string.Compare(document.DisplayType, "PLACEHOLDER", true) != 0)
            {
                // The download manager is a singleton; the first caller that finds no user assigns
                // this presenter's CurrentUser, and later calls leave it unchanged.
                if (DownloadDocumentManager.Instance.CurrentUser == null)
                {
                    DownloadDocumentManager.Instance.CurrentUser = this.CurrentUser;
                }

                // The agreement and multi-factor steps run unless a download of this workspace is
                // already in progress. A document of that workspace queued meanwhile goes straight
                // to InitializeDocumentDownload.
                if (DownloadDocumentManager.Instance.IsDownloadInProgressFor(workspace.WorkSpaceID) == false)
                {
                    // The pre-call check always runs before the agreement and multi-factor steps.
                    // Those two steps run only when the workspace is not already 2FA-validated.
                    workspace.PreCallCheckForDownload();
                    if (workspace.IsExchange2FAValidated() == false)
                    {
                        workspace.AcceptWorkspaceAgreement();
                        workspace.GetMultiFactorEntry();
                    }
                }

                // Initializes the download on the workspace first, then queues the response with
                // the target folder; the third argument is always false here.
                IDownloadDocumentResponse downloadDocumentResponse = workspace.InitializeDocumentDownload(document);
                DownloadDocumentManager.Instance.AddDocumentToQueue(downloadDocumentResponse, folderPath, false);
            }
        }

        /// <summary>
        /// Logic to launch the Permissions window
        /// </summary>
        private void LaunchPermissions()
        {
            // Only the first item of the selection decides which permissions view opens; an empty
            // or null selection opens nothing.
            ICollection<IBusinessObject> selectedPubs = CommonData.Instance().SelectedItems;

            if (selectedPubs == null || selectedPubs.Count < 1)
            {
                return;
            }

            if (selectedPubs.Count >= 1)
            {
                IEnumerator<IBusinessObject> iEnum = (IEnumerator<IBusinessObject>)selectedPubs.GetEnumerator();
                iEnum.MoveNext();
                // The first item is read from the collection's enumeration order, which for a list
                // is index 0.
                IBusinessObject pub = iEnum.Current as IBusinessObject;

                // Content items open content permissions; groups and workspaces open group
                // permissions for the current workspace; any other type opens nothing.
                if (pub is IContent)
                {
                    CommonData.Instance().ShowPermissions(this, false, false);
                }
                else if (pub is IWorkspaceUserGroup || pub is IWorkspace)
                {
                    CommonData.Instance().ShowGroupPermissions(this, new WorkspaceGroupArgs(CommonData.Instance().CurrentWorkspace, null));
                }
            }
        }

        /// <summary>
        /// Opens Edit Custom Field Values View
        /// </summary>
        private void LaunchEditCustomFieldValues()
        {
            // A null or empty selection opens no custom-field view.
            ICollection<IBusinessObject> selectedPubs = CommonData.Instance().SelectedItems;

            if (selectedPubs == null || selectedPubs.Count < 1)
            {
                return;
            }

            if (selectedPubs.Count >= 1)
            {
                // The folder and document checks are independent, so a selection holding both a
                // folder and a document opens the Folder view and then the Document view in turn.
                if (WorkspacePresenter.HasAnyFolder(selectedPubs))
                {
                        CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Folder));
                }

                if (WorkspacePresenter.HasAnyDocumentAvailable(selectedPubs))
                {
                        CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Document));
                }

                // After those checks, the first selected item alone decides whether a group or
                // workspace view also opens, so one click can show up to three views.
                IEnumerator<IBusinessObject> iEnum = (IEnumerator<IBusinessObject>)selectedPubs.GetEnumerator();
                iEnum.MoveNext();
                IBusinessObject pub = iEnum.Current as IBusinessObject;

                if (pub is IWorkspaceUserGroup)
                {
                    CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.BOTH));
                }
                else if (pub is IWorkspace)
                {
                    CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Exchange));
                }
            }
        }

        /// <summary>
        /// When there is a selection change this method is invoked
        /// </summary>
        /// <param name="Sender">source of event</param>
        /// <param name="e">event arguments</param>
        private void WorkspaceListView_SelectionChanged(object Sender, WorkspaceEventArgs e)
        {
            // Re-applies the current actions and re-syncs the deleted-items check state with the
            // stored setting.
            this.SetAvailableActions(CommonData.Instance().CurrentActions);
            menuView.MarkDeleted = Settings.Default.ShowDeleted;
        }

        /// <summary>
        /// Event to handle file selection change in local file view
        /// </summary>
        /// <param name="Sender">Source value</param>
        /// <param name="e">event arguments</param>
        private void OnFileSystemFileSelected(object Sender, FileSysSelectedArgs e)
        {
            bool isPdf = false;
            // Records the path for the PDF preview command, whatever the file type.
            this.m_selLocalFile = e.FilePath;

            // The extension test ignores case, so "Report.PDF" enables the viewer and "notes.txt"
            // disables it.
            if (m_selLocalFile.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                isPdf = true;
            }

            menuView.EnableMenuItem(CommandTypes.ShowPDFViewer, isPdf);
        }

        /// <summary>
        /// Handles event to update the Menu Item State
        /// </summary>
        /// <param name="sender">Source Value</param>
        /// <param name="e">Event arguments</param>
        private void OnUpdateMenuItemState(object sender, MenuStatusEventArg e)
        {
            // Only the Update command name is acted on, and it drives the UpdateWorkspace item;
            // other command names are ignored.
            if (e.CommandName == CommandTypes.Update)
            {
                menuView.EnableMenuItem(CommandTypes.UpdateWorkspace, e.Status);
            }
        }

        /// <summary>
        /// To enable/disable actions based on the available actions
        /// </summary>
        /// <param name="availableActions">Available Actions</param>
        private void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            // A null or empty action set disables Delete and DoNotDelete. When the set is null
            // only those two change and every other item keeps its previous state; an empty set
            // also runs the block below, which turns off every action-driven item.
            if (availableActions == null || availableActions.Count < 1)
            {
                menuView.EnableMenuItem(CommandTypes.Delete, false);
                menuView.EnableMenuItem(CommandTypes.DoNotDelete, false);
            }

            if (availableActions != null)
            {
                menuView.EnableMenuItem(CommandTypes.Delete, availableActions.Contains(AvailableActions.Delete));
                menuView.EnableMenuItem(CommandTypes.Copy, availableActions.Contains(AvailableActions.Copy));
                // Undo and Redo stay disabled in participant view even when the action set offers
                // them.
                menuView.EnableMenuItem(CommandTypes.Undo, !showParticipants && availableActions.Contains(AvailableActions.UndoAvailable));
                menuView.EnableMenuItem(CommandTypes.Redo, !showParticipants && availableActions.Contains(AvailableActions.RedoAvailable));
                menuView.EnableMenuItem(CommandTypes.DoNotDelete, availableActions.Contains(AvailableActions.Undelete));
                menuView.EnableMenuItem(CommandTypes.NewPlaceholder, availableActions.Contains(AvailableActions.AddPlaceholder));
                menuView.EnableMenuItem(CommandTypes.NewFolder, availableActions.Contains(AvailableActions.AddFolder));
                menuView.EnableMenuItem(CommandTypes.NewPublication, availableActions.Contains(AvailableActions.AddDocument));
                menuView.EnableMenuItem(CommandTypes.DoNotIndexFolderandContents, availableActions.Contains(AvailableActions.UnIndex));
                menuView.EnableMenuItem(CommandTypes.IndexFolderandContents, availableActions.Contains(AvailableActions.AddIndex));             
                menuView.EnableMenuItem(CommandTypes.EditPublicationSettings, availableActions.Contains(AvailableActions.setDCMSettings));
                // Configure Custom Fields is enabled only with a workspace open, not in
                // participant view, and when the actions include DefineCustomFields.
                menuView.EnableMenuItem(CommandTypes.ConfigureCustomFields, !refreshExchangelistShown && !showParticipants && availableActions.Contains(AvailableActions.DefineCustomFields));
                if (showParticipants)
                {
                    menuView.EnableMenuItem(CommandTypes.Paste, availableActions.Contains(AvailableActions.Paste));
                }
                else
                {
                    menuView.EnableMenuItem(CommandTypes.Paste, availableActions.Contains(AvailableActions.Paste));
                }
                // The Cut item follows the Rename action, matching the Cut case in
                // HandleCommandItemClick, which raises rename.
                menuView.EnableMenuItem(CommandTypes.Cut, availableActions.Contains(AvailableActions.Rename));
                menuView.EnableMenuItem(CommandTypes.SetDocumentCreationRights, availableActions.Contains(AvailableActions.SetPermissionToContent));
                menuView.EnableMenuItem(CommandTypes.SetPermissionToNewContent, availableActions.Contains(AvailableActions.PermissionNewContents));

                // Download and Print are shown in the exchange list and in the document view of an
                // open workspace, and hidden only in participant view of an open workspace.
                menuView.ShowMenuItem(CommandTypes.Download, refreshExchangelistShown || !showParticipants);
                menuView.ShowMenuItem(CommandTypes.Print, refreshExchangelistShown || !showParticipants);
                // The participant remove and undelete items reuse the general Delete and Undelete
                // actions.
                menuView.EnableMenuItem(CommandTypes.RemoveParticipant, availableActions.Contains(AvailableActions.Delete));
                menuView.EnableMenuItem(CommandTypes.UnDelete, availableActions.Contains(AvailableActions.Undelete));

                // Adding groups or participants needs an open workspace, participant view, and the
                // matching action.
                menuView.EnableMenuItem(CommandTypes.AddGroup, !refreshExchangelistShown && showParticipants && availableActions.Contains(AvailableActions.AddGroup));
                menuView.EnableMenuItem(CommandTypes.AddParticipant, !refreshExchangelistShown && showParticipants && availableActions.Contains(AvailableActions.AddUser));
                menuView.EnableMenuItem(CommandTypes.EditParticipant, availableActions.Contains(AvailableActions.UPDATEUSER));
                menuView.EnableMenuItem(CommandTypes.CopyParticipant, availableActions.Contains(AvailableActions.Copy));
                menuView.EnableMenuItem(CommandTypes.PasteParticipant, availableActions.Contains(AvailableActions.Paste));

                menuView.EnableMenuItem(CommandTypes.SetPermission, !refreshExchangelistShown && (availableActions.Contains(AvailableActions.SetGroupPermissions) || availableActions.Contains(AvailableActions.SetGroupPermissions)));
                menuView.EnableMenuItem(CommandTypes.EditCustomFieldValues, availableActions.Contains(AvailableActions.UpdateCustomFieldValues) || availableActions.Contains(AvailableActions.UpdateCustomFieldValues));
                // New Exchange needs the IlcwsbNewWorkspace action and must not be in participant
                // view of an open workspace.
                menuView.EnableMenuItem(CommandTypes.NewExchange, (refreshExchangelistShown || !showParticipants) && availableActions.Contains(AvailableActions.IlcwsbNewWorkspace));
                // The three participant imports map to IMPORT_PARTICIPANT, IMPORT_UPDATE and
                // IMPORT_OVERWRITE respectively.
                menuView.EnableMenuItem(CommandTypes.BulkAddParticipants, availableActions.Contains(AvailableActions.IMPORT_PARTICIPANT));
                menuView.EnableMenuItem(CommandTypes.Action_Update_Menu, availableActions.Contains(AvailableActions.IMPORT_UPDATE));
                menuView.EnableMenuItem(CommandTypes.BulkSyncParticipants, availableActions.Contains(AvailableActions.IMPORT_OVERWRITE));
                // The template import and the participant export are both gated by
                // IMPORT_EXCEL_TEMPLATE, and both also need participant view of an open workspace.
                menuView.EnableMenuItem(CommandTypes.Action_ImportTemplate, showParticipants && !refreshExchangelistShown && availableActions.Contains(AvailableActions.IMPORT_EXCEL_TEMPLATE));
                menuView.EnableMenuItem(CommandTypes.BulkAddGroups, showParticipants && !refreshExchangelistShown && availableActions.Contains(AvailableActions.IMPORT_GROUPS));
                menuView.EnableMenuItem(CommandTypes.ExportParticipants, showParticipants && !refreshExchangelistShown && availableActions.Contains(AvailableActions.IMPORT_EXCEL_TEMPLATE));
                // Download starts from the action set, is forced on for an ArcEnabled selected
                // workspace, and is forced off when items are selected with no workspace. For
                // example, a list selection with no workspace gives false even if
                // DownloadDocuments is present.
                bool downEnabled = availableActions.Contains(AvailableActions.DownloadDocuments);

                if (WorkspacePresenter.SelectedWorkspace != null && WorkspacePresenter.SelectedWorkspace.ArcEnabled)
                {
                    downEnabled = true;
                }
                
                if (WorkspacePresenter.SelectedWorkspace == null && CommonData.Instance().SelectedItems != null && CommonData.Instance().SelectedItems.Count > 0)
                {
                    downEnabled = false;
                }

                menuView.EnableMenuItem(CommandTypes.Download, downEnabled);

                // Print ignores the action set whenever a workspace is selected: ArcEnabled gives
                // true and otherwise false. The action set decides only when no workspace is
                // selected and nothing is selected.
                bool printEnabled = availableActions.Contains(AvailableActions.PrintDocuments);
                if (WorkspacePresenter.SelectedWorkspace != null && WorkspacePresenter.SelectedWorkspace.ArcEnabled)
                {
                    printEnabled = true;
                }
                else if (WorkspacePresenter.SelectedWorkspace != null && !WorkspacePresenter.SelectedWorkspace.ArcEnabled)
                {
                    printEnabled = false;
                }

                // With no workspace, any selected item disables Print, the same rule Download
                // uses.
                if (WorkspacePresenter.SelectedWorkspace == null && CommonData.Instance().SelectedItems != null && CommonData.Instance().SelectedItems.Count > 0)
                {
                    printEnabled = false;
                }

                menuView.EnableMenuItem(CommandTypes.Print, printEnabled);
            }
        }

        /// <summary>
        /// This method raises the SkinChanged event by setting the new skin
        /// </summary>
        /// <param name="skinName">New skin name</param>
        private void RaiseSkinChanged(string skinName)
        {
            // A null or empty skin name raises nothing.
            if (string.IsNullOrEmpty(skinName))
            {
                return;
            }

            CommonData.Instance().RaiseSkinSelectionChanged(this, new SkinEventArgs(skinName));
        }

        /// <summary>
        /// Event after workspaces are loaded
        /// </summary>
        /// <param name="sender">Source value</param>
        /// <param name="e">Event arguments</param>
        private void OnRefreshWorkspaceListComplete(object sender, WorkspaceListEventArg e)
        {
            // The list flag is set before the actions are applied, so SetAvailableActions uses the
            // exchange-list rules for this call.
            this.refreshExchangelistShown = true;

            // Clears the workspace-specific menu items before the action menu is switched back to
            // its non-participant form.
            menuView.ResetWorkspaceMenuitems();
            // The list offers the document actions, such as New Exchange, whichever tab was shown.
            menuView.ToggleActionMenu(false);

            if (this.CurrentUser != null)
            {
                // In list mode the actions come from the current user as the business object,
                // since no workspace is selected; with no user the menu keeps its previous states.
                this.SetAvailableActions(this.CurrentUser.getAvailableActions(new IBusinessObject[] { this.CurrentUser }));
            }

            // Marks that a workspace list has been loaded; OnOpenWorkspace sets the same flag.
            this.workspacesLoaded = true;
        }

        /// <summary>
        /// Event on opening a workspace
        /// </summary>
        /// <param name="sender">Source value</param>
        /// <param name="ea">Event arguments</param>
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs ea)
        {
            // Re-syncs the deleted-items check state with the stored setting each time a workspace
            // opens.
            menuView.MarkDeleted = Settings.Default.ShowDeleted;
            menuView.EnableMenuItem(CommandTypes.FreezeWorkspaceItems, true);
            menuView.EnableMenuItem(CommandTypes.TableOfContents, true);
            menuView.EnableMenuItem(CommandTypes.Save, true);
            // Update Workspace depends only on a workspace being selected; OnUpdateMenuItemState
            // can change it later.
            menuView.EnableMenuItem(CommandTypes.UpdateWorkspace, WorkspacePresenter.SelectedWorkspace != null);

            // The workspace-specific visibility below is applied only when a workspace is actually
            // selected; otherwise those items keep their previous state.
            if (WorkspacePresenter.SelectedWorkspace != null)
            {
                menuView.ShowMenuItem(CommandTypes.CopyDocumentWizard, false);
                // Arc mode decides which creation item is visible: Placeholder for ArcEnabled
                // workspaces, Publication for the rest, never both.
                menuView.ShowMenuItem(CommandTypes.NewPlaceholder, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                menuView.ShowMenuItem(CommandTypes.NewPublication, !WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                menuView.ShowMenuItem(CommandTypes.EditPublicationSettings, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                menuView.ShowMenuItem(CommandTypes.EditCustomFieldValues, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                // The freeze check is on only when the workspace reports Success for
                // isFreezeIndex.
                menuView.FreezeStatus = WorkspacePresenter.SelectedWorkspace.isFreezeIndex() == Response.Success;

                // The workspace's own actions, computed with the workspace itself as the object,
                // drive three items here; a null result disables all three.
                ICollection<AvailableActions> workspaceActions = WorkspacePresenter.SelectedWorkspace.getAvailableActions(new IBusinessObject[] { WorkspacePresenter.SelectedWorkspace });

                if (workspaceActions != null)
                {
                    menuView.EnableMenuItem(CommandTypes.LaunchUploadComparisonTool, workspaceActions.Contains(AvailableActions.UploadComparisonReport));
                    menuView.EnableMenuItem(CommandTypes.ConfigureCustomFields, workspaceActions.Contains(AvailableActions.DefineCustomFields));
                    menuView.EnableMenuItem(CommandTypes.DocumentViewOptions, workspaceActions.Contains(AvailableActions.CONFIGURE_LIST_VIEW));
                }
                else
                {
                    menuView.EnableMenuItem(CommandTypes.LaunchUploadComparisonTool, false);
                    menuView.EnableMenuItem(CommandTypes.ConfigureCustomFields, false);
                    menuView.EnableMenuItem(CommandTypes.DocumentViewOptions, false);
                }

                // Exchange settings need the editWorkspaceDetails action; a null action set gives
                // false.
                menuView.EnableMenuItem(CommandTypes.ViewUpdateExchangeSettings, workspaceActions != null? workspaceActions.Contains(AvailableActions.editWorkspaceDetails) : false);
            }

            // These participant and exchange items are set whether or not a workspace is selected:
            // the participant items on, the exchange creation items off.
            menuView.EnableMenuItem(CommandTypes.ExportParticipants, true);
            menuView.EnableMenuItem(CommandTypes.AddGroup, true);
            menuView.EnableMenuItem(CommandTypes.BulkAddGroups, true);
            menuView.EnableMenuItem(CommandTypes.AddParticipant, true);
            menuView.EnableMenuItem(CommandTypes.NewExchange, false);
            menuView.EnableMenuItem(CommandTypes.NewExchangeFromExisting, false);
            // Group permissions need a selected workspace that reports SetGroupPermissions; this
            // asks the workspace for its actions a second time.
            menuView.EnableMenuItem(CommandTypes.GroupPermissionManager, WorkspacePresenter.SelectedWorkspace != null && WorkspacePresenter.SelectedWorkspace.getAvailableActions(new IBusinessObject[] { WorkspacePresenter.SelectedWorkspace }).Contains(AvailableActions.SetGroupPermissions));

            // The pre-processing items are recomputed for the newly selected workspace, which may
            // be null.
            ResetPreProcessingButtons(WorkspacePresenter.SelectedWorkspace);
            // Keeps the action menu in whichever mode, participant or document, was active before
            // the workspace opened.
            menuView.ToggleActionMenu(showParticipants);
            // Marks the open-workspace state before the actions are computed, so they are not
            // limited as for the list. OnRefreshWorkspaceListComplete sets the flag back to true when
            // the list is shown again.
            this.refreshExchangelistShown = false;
            // Applies the current actions with the flag now false, so the open-workspace rules in
            // SetAvailableActions take effect.
            this.SetAvailableActions(CommonData.Instance().CurrentActions);
            this.workspacesLoaded = true;
        }

        /// <summary>
        /// Handles Network status change event
        /// </summary>
        /// <param name="sender">Source value</param>
        /// <param name="e">Event arguments</param>
        private void OnNetworkStatusChange(object sender, NetStatusChangeArg e)
        {
            // Refreshing the workspace list needs the user to be online.
            menuView.EnableMenuItem(CommandTypes.RefreshWorkspaceList, e.User.NetWorkStatus == NetWorkStatus.Online);
            // The user's actions are queried with null to get what is allowed in the current
            // network state; a null result disables View Distributions.
            ICollection<AvailableActions> allowedOfflineActions = ((IBusinessObject)this.CurrentUser).getAvailableActions(null);
            menuView.EnableMenuItem(CommandTypes.ViewDistributions, allowedOfflineActions != null && allowedOfflineActions.Contains(AvailableActions.ViewDistributionOption));
            // Check for Updates is enabled only when online, when the configuration value is
            // exactly "1", and when the application folder is writable; the constructor shows or
            // hides it with the last two tests.
            menuView.EnableMenuItem(CommandTypes.CheckForUpdates, e.User.NetWorkStatus == NetWorkStatus.Online && BusinessConfiguration.GetConfigurationValue("AdminCheckForUpdates") == "1" && CommonUtilities.HasWriteAccess(Application.StartupPath));
            menuView.EnableMenuItem(CommandTypes.File_Import_ExcelTemplate, e.User.NetWorkStatus == NetWorkStatus.Online);
            // The copy-document wizard is re-enabled only while the exchange list is shown; in an
            // open workspace it stays hidden by OnOpenWorkspace.
            if (refreshExchangelistShown)
                menuView.EnableMenuItem(CommandTypes.CopyDocumentWizard, e.User.NetWorkStatus == NetWorkStatus.Online);
        }

        /// <summary>
        /// Reset the pre-processing buttons
        /// </summary>
        /// <param name="currentWorkspace">Current selected Workspace</param>
        private void ResetPreProcessingButtons(IWorkspace currentWorkspace)
        {
            bool isPreprocessFeatureOn = false;

            // A missing or non-boolean setting leaves the feature off, since TryParse sets false
            // on failure; "true" in any letter case turns it on.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("PreProcessingSupport"), out isPreprocessFeatureOn);           

            // Both items are shown only while the setting is on.
            menuView.ShowMenuItem(CommandTypes.ProcessingOn, isPreprocessFeatureOn);
            // Both items are shown or hidden together, but at most one of them is enabled by the
            // branch below.
            menuView.ShowMenuItem(CommandTypes.ProcessingOff, isPreprocessFeatureOn);
            // Pre-processing can be toggled only for an ArcEnabled, indexed workspace. Success
            // from IsPreprocessingEnable enables the Off item, any other response enables the On
            // item, and the item not named in that branch is left as it was.
            if (currentWorkspace != null && currentWorkspace.ArcEnabled && currentWorkspace.Indexed)
            {
                if (currentWorkspace.IsPreprocessingEnable().MainResponse == Response.Success)
                {
                    menuView.EnableMenuItem(CommandTypes.ProcessingOff, true);
                }
                else
                {
                    menuView.EnableMenuItem(CommandTypes.ProcessingOn, true);
                }
            }
            else
            {
                // With no workspace, or one that is not ArcEnabled and indexed, both items are
                // disabled.
                menuView.EnableMenuItem(CommandTypes.ProcessingOn, false);
                menuView.EnableMenuItem(CommandTypes.ProcessingOff, false);
            }
        }

        /// <summary>
        /// Paste event
        /// </summary>
        protected override void Paste()
        {
            // The order sets priority: an active text edit takes the paste first, then participant
            // view, and only otherwise the base presenter's tree paste.
            if (CommonData.Instance().CurrentGesture == UserGesture.Editing)
            {
                CommonData.Instance().RaisePasteEditText(this, EventArgs.Empty);
            }
            else if (showParticipants)
            {
                CommonData.Instance().RaisePasteParticipants(this, EventArgs.Empty);
            }
            else
            {
                base.Paste();
            }
        }

        /// <summary>
        /// Loads user option view
        /// </summary>
        private void ExecuteOptions()
        {
            // The options view receives the selected workspace, which is null while only the
            // exchange list is shown.
            WorkspaceSelectionEventArgs ea = new WorkspaceSelectionEventArgs();
            ea.SelectedWorkspace = WorkspacePresenter.SelectedWorkspace;
            CommonData.Instance().RaiseLaunchUserOptions(this.View, ea);
        }

        /// <summary>
        /// Executes to show items to be deleted
        /// </summary>
        private void ExecuteShowItemsToBeDeleted()
        {
            // Flips the stored setting first, so the event below carries the new value; the view's
            // check state is re-synced when a workspace opens or the selection changes.
            Settings.Default.ShowDeleted = !Settings.Default.ShowDeleted;
            PreferenceEventArgs preferenceArgs = new PreferenceEventArgs(Preference.ShowDeleted, Settings.Default.ShowDeleted);
            CommonData.Instance().RaisePreferenceChanged(this, preferenceArgs);
        }

        /// <summary>
        /// Handles Workspace builder help
        /// </summary>
        private void ExecuteWorkspaceBuilderHelp()
        {
            try
            {
                // HelpFileName is used as a format string whose {0} takes the upper-case
                // two-letter language code. With a pattern such as Help_{0}.chm and a fr-FR
                // culture, Help_FR.chm is used if it exists, and Help_EN.chm otherwise.
                string fileName = ConfigurationManager.AppSettings["HelpFileName"];
                if (LongPaths.File.Exists(String.Format(fileName,
                 System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper())))
                {
                    fileName = String.Format(fileName,
                         System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper());
                }
                else
                {
                    fileName = String.Format(fileName, "EN");
                }

                // The file is opened through the shell from the application's startup folder.
                Process.Start(LongPaths.Path.Combine(Application.StartupPath, fileName));
            }
            catch (ConfigurationErrorsException configurationErrorsException)
            {
                // Configuration and shell errors are only logged; a missing file is logged and
                // also reported to the user. Exceptions of other types are not caught here.
                ILCException.HandleException(configurationErrorsException, LogMessageType.ERROR);
            }
            catch (Win32Exception win32Exception)
            {
                ILCException.HandleException(win32Exception, LogMessageType.ERROR);
            }
            catch (FileNotFoundException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                ILMessageBox.Show(this.menuView as System.Windows.Forms.Control, Resources.E3_001_006, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Execute Getting Started With Arc mode
        /// </summary>
        private void ExecuteGettingStartedArc()
        {
            try
            {
                // The configured link is opened through the shell, and a missing or invalid value
                // surfaces as one of the exceptions handled below.
                Process.Start(ConfigurationManager.AppSettings["GettingStartedLinkArc"]);
            }
            catch (ConfigurationErrorsException configurationErrorsException)
            {
                ILCException.HandleException(configurationErrorsException, LogMessageType.ERROR);
            }
            catch (Win32Exception win32Exception)
            {
                ILCException.HandleException(win32Exception, LogMessageType.ERROR);
            }
            catch (FileNotFoundException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                // Unlike the help case, the user sees the exception's own message rather than a
                // resource string.
                ILMessageBox.Show(this.menuView as System.Windows.Forms.Control, ex.Message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Execute Getting Started With WSB Mode
        /// </summary>
        private void ExecuteGettingStarted5X()
        {
            try
            {
                // Same handling as the Arc link, with the other configured link.
                Process.Start(ConfigurationManager.AppSettings["GettingStartedLink5X"]);
            }
            catch (ConfigurationErrorsException configurationErrorsException)
            {
                ILCException.HandleException(configurationErrorsException, LogMessageType.ERROR);
            }
            catch (Win32Exception win32Exception)
            {
                ILCException.HandleException(win32Exception, LogMessageType.ERROR);
            }
            catch (FileNotFoundException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                ILMessageBox.Show(this.menuView as System.Windows.Forms.Control, ex.Message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method opens the browser with the configured support link.
        /// </summary>
        private void ExecuteContactLanviVioSupport()
        {
            try
            {
                // Opens the configured contact link with the same logging and error display as the
                // Getting Started commands.
                Process.Start(ConfigurationManager.AppSettings["ContactsLink"]);
            }
            catch (ConfigurationErrorsException configurationErrorsException)
            {
                ILCException.HandleException(configurationErrorsException, LogMessageType.ERROR);
            }
            catch (Win32Exception win32Exception)
            {
                ILCException.HandleException(win32Exception, LogMessageType.ERROR);
            }
            catch (FileNotFoundException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                ILMessageBox.Show(this.menuView as System.Windows.Forms.Control, ex.Message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method raises freeze view event
        /// </summary>
        private void ExecuteFreezeWorkspaceItems()
        {
            // Sends the view's current freeze check state; OnFreezeStatusChange writes the status
            // from the event back to the view.
            CommonData.Instance().RaiseFreezeStatusChange(this, new StatusEventArgs(menuView.FreezeStatus));
        }

        /// <summary>
        /// This method executes when an index menu item is Selected
        /// </summary>
        private void ExecuteTableOfContents()
        {
            // Without a selected workspace the table-of-contents view is not requested;
            // OnOpenWorkspace is what enables this item.
            if (WorkspacePresenter.SelectedWorkspace == null)
            {
                return;
            }

            CommonData.Instance().RaiseShowTOCView(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event to be executed on freeze status change
        /// </summary>
        /// <param name="sender">Source value</param>
        /// <param name="e">Event arguments</param>
        private void OnFreezeStatusChange(object sender, StatusEventArgs e)
        {
            // Keeps the view's freeze check in step with freeze changes raised anywhere, including
            // by this presenter.
            menuView.FreezeStatus = e.Status;
        }
        /// <summary>
        /// This method updates workspace specific actions
        /// </summary>
        private void UpdateWorkspaceSpecificActions()
        {
        }

        /// <summary>
        /// This method rests actions on click on select exchange
        /// </summary>
        /// <param name="sender">Source vlaue</param>
        /// <param name="e">Event arguments</param>
        private void OnActionsReset(object sender, EventArgs e)
        {
            // A reset re-applies CommonData's current actions, the same way a change notification
            // does.
            this.SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// This method updates available actions
        /// </summary>
        /// <param name="sender">Source value</param>
        /// <param name="e">Event arguments</param>
        private void OnCurrentActionsChanged(object sender, EventArgs e)
        {
            // Every change in CommonData's current action set re-runs the full menu mapping in
            // SetAvailableActions.
            this.SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// Method to handle the toggle submenu event to toggle the respective events
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">StatusEventArgs</param>
        private void OnToggleViewMode(object sender, StatusEventArgs e)
        {
            // Only the flag and the action menu change here; the action-driven enabled states pick
            // up the new mode the next time SetAvailableActions runs.
            showParticipants = e.Status;
            menuView.ToggleActionMenu(e.Status);
        }
    }
}
