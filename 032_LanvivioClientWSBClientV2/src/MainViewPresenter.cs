/*
 * Presents the client's main window by connecting the main view's own events, and many events on
 * the shared CommonData singleton, to handlers that mostly forward to view methods. Startup runs
 * through mainView_Load. It applies the user's skin and raises a workspace list refresh, then
 * either opens a startup or deep-linked workspace or shows the workspace list. Two flags carry
 * state between handlers: m_showListview says whether the list or a workspace is on screen, and
 * m_showParticipants keeps the participants toggle for later workspace views. Closing passes
 * through mainView_AppClosing and then mainView_AppClosed, with killPlatform linking the two.
 * Folder permission warnings are filtered and their "don't show" choice saved through the current
 * user's stored preferences.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.SetPathView;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Common.NewItem;
using Lanvivio.Client.WSBClientV2.OpenWorkspace;
using Lanvivio.Client.WSBClientV2.PreviewPane;
using Lanvivio.Client.WSBClientV2.Preferences;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.TableOfContents;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails.DCM;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;
using Lanvivio.Common.Protocol;


namespace Lanvivio.Client.WSBClientV2
{
    /// <summary>
    /// Extends WorkspacePresenter, which supplies SelectedWorkspace, CurrentUser and
    /// GetUserPreferences used below; the base constructor receives the same view.
    /// </summary>
    public class MainViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Kept as IMainView but cast to Control or Form where thread marshalling, parenting or
        /// hiding is needed, so the view must also be a Form.
        /// </summary>
        private readonly IMainView m_mainView;

        /// <summary>
        /// Last value from a ToggleViewMode event; it is stored even while the list is shown, so
        /// the next opened workspace picks it up in OnWorkspaceOpened.
        /// </summary>
        private bool m_showParticipants;
        /// <summary>
        /// Set only when the app closes while disconnected. mainView_AppClosed then stops the
        /// platform and launches ExitDALVIRIA.
        /// </summary>
        private bool killPlatform = false;

        /// <summary>
        /// True while the workspace list is the visible content and false once a workspace is
        /// opened; OnToggleViewMode only redraws the workspace view when this is false.
        /// </summary>
        private bool m_showListview = true;

        /// <summary>
        /// All subscriptions are made here, so handlers are live as soon as the presenter exists,
        /// before the view's MainLoad fires.
        /// </summary>
        public MainViewPresenter(IMainView mainView)
            : base(mainView)
        {
            m_mainView = mainView;

            InitEvents();
        }

        /// <summary>
        /// Subscribes first to the view's own events, then to CommonData events raised from
        /// elsewhere in the client; most CommonData handlers just ask the view to create or show a
        /// dialog.
        /// </summary>
        private void InitEvents()
        {
            // The MainLoad handler drives startup: skin, list refresh, offline view, display
            // context and startup workspace, in that order.
            m_mainView.MainLoad += mainView_Load;
            m_mainView.AppClosing += mainView_AppClosing;
            m_mainView.AppClosed += mainView_AppClosed;
            m_mainView.RefreshWorkslist += OnRefreshWorkspaceList;
            m_mainView.MainFormDeactivate += OnMainFormDeactivate;
            m_mainView.SwitchViewMode += OnSwitchViewMode;
            m_mainView.FilterUserList += OnFilterUserList;

            // Every subscription below goes through CommonData.Instance(), so other presenters
            // reach this window only by raising events on that shared object.
            CommonData.Instance().OpenWorkspace += OnWorkspaceOpened;
            CommonData.Instance().Reconnect += OnReconnect;
            CommonData.Instance().FreezeStatusChange += OnFreezeStatusChanged;
            CommonData.Instance().ExitApp += OnExitApplication;
            CommonData.Instance().SkinSelectionChanged += OnSkinSelectionChanged;
            CommonData.Instance().ToggleFileSysView += ToggleFileSysView;
            CommonData.Instance().ShowTOCView += TableOfContents;
            CommonData.Instance().ShowWSBClient += OnShowWSBClient;
            CommonData.Instance().RefreshWorkspaceListComplete += OnWorkspaceListRefreshed;
            CommonData.Instance().WorkspaceInQueue += OnWorkspaceInQueue;
            // These four events are handled by OpenWorkspacePresenter and SetPathPresenter members
            // directly instead of by this class, so opening and saving workspaces is not routed
            // through here.
            CommonData.Instance().BeginOpenWorkspace += OpenWorkspacePresenter.OnOpenWorkspace;
            CommonData.Instance().SaveWorkspace += SetPathPresenter.FileSaveWorkspace;
            CommonData.Instance().SaveWorkspacePrompt += SetPathPresenter.SaveWorkspace;
            CommonData.Instance().RemoveWorkspace += SetPathPresenter.RemoveCurrentWorkspace;
            CommonData.Instance().ShowDistributions += OnShowDistributions;
            CommonData.Instance().CreateWorkspaceBrowser += OnCreateWorkspaceBrowser;
            CommonData.Instance().CreatePermissionsView += OnCreatePermissionsView;
            CommonData.Instance().CreateLinkedFolderView += OnCreateLinkedFolderView;
            CommonData.Instance().CreateGroupPermissionsView += OnCreateGroupPermissionsView;
            CommonData.Instance().CreateCustomFieldsView += OnCreateCustomFieldsView;
            CommonData.Instance().CreateApplyCustomFieldsView += OnCreateApplyCustomFieldsView;
            CommonData.Instance().CopyDocWizard += OnCopyDocumentWizard;
            CommonData.Instance().CreateCustomFieldPropertiesView += OnCreateCustomFieldPermissionsView;
            CommonData.Instance().CreateWorkspaceCreationView += OnCreateWorkspaceCreationView;
            CommonData.Instance().CreateListViewOptionsView += OnCreateListViewOptionsView;
            CommonData.Instance().ToggleViewMode += OnToggleViewMode;
            CommonData.Instance().ShowPMSettings += OnShowPMSettings;
            CommonData.Instance().CreateCloneExchangeView += OnCreateCloneExchangeView;
            CommonData.Instance().CreateUploadComparisonTool += OnCreateUploadComparisonTool;
            CommonData.Instance().CreateUnProtectedItemsView += OnCreateUnProtectedItemsView;
            CommonData.Instance().CreateImportDocMetadataView += OnCreateImportDocMetadataView;
            CommonData.Instance().CreateExchangeSettingsView += OnCreateWorkspaceSettingsView;
            CommonData.Instance().ShowWarningMessage += OnShowShowWarningMessage;
            CommonData.Instance().CreateEditGroupMemberView += OnCreateEditGroupMemberView;
            CommonData.Instance().CreateImportCustomFieldsView += OnCreateImportCustomFieldsView;
        }

        /// <summary>
        /// Re-raises the view's event on CommonData with this presenter as sender, so listeners
        /// elsewhere need not know the view.
        /// </summary>
        void OnSwitchViewMode(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseSwitchViewMode(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wraps the view's current UserFilter text in a FilterEventArg and broadcasts it; the
        /// original sender is passed through unchanged.
        /// </summary>
        void OnFilterUserList(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseParticipantFilterChanged(sender, new FilterEventArg(m_mainView.UserFilter));
        }


        /// <summary>
        /// Startup sequence: the workspace list refresh is raised before
        /// checkForLoadWorkspaceOnStart, which searches the list presenter's workspaces for the
        /// startup or deep-linked ID.
        /// </summary>
        void mainView_Load(object sender, EventArgs e)
        {
            CreateItemView obj = new CreateItemView();

            //Creating DCM Dialog form object on Main Load
            DCMSettingsView obj2 = new DCMSettingsView();
            DocumentSettingsView obj3 = new DocumentSettingsView();
            PreferencesView prefView = new PreferencesView(m_mainView as Control);

            //Added a Preview Pane for Default Document Preview.
            IPreviewPaneView previewdoc = new PreviewPaneView();
            // The preview pane is attached here, before the close handler later checks
            // PreviewDocView and its Presenter for null.
            m_mainView.PreviewDocView = previewdoc;

            //User to set selecte user Skin, else default Skin
            SetUserSelectedskin();
            //Refreshing Workspace List,On Load
            CommonData.Instance().RaiseRefreshWorkspaceList(this, null);

            //view to show Off line view when device is not connected.
            m_mainView.ShowOrHideOfflineModeView();

            // Runs before the startup workspace is opened, so a Participants launch has already
            // set m_showParticipants when OnWorkspaceOpened shows the workspace.
            CheckForDisplayContext();
            checkForLoadWorkspaceOnStart(sender, e);

            // Progress subscriptions are made only when the controller instance exists; otherwise
            // OnStartProgress and OnFinishProgress never fire for this window.
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress += OnStartProgress;
                AbstractController.m_instance.FinishProgress += OnFinishProgress;
            }
        }

        /// <summary>
        /// In the Participants launch context it raises ToggleViewMode with true, which
        /// OnToggleViewMode receives and stores in m_showParticipants.
        /// </summary>
        private void CheckForDisplayContext()
        {
            if (ConnectionParameters.Context == LaunchContext.Participants)
                CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(true));
        }

        private void OnShowWSBClient(object sender, EventArgs e)
        {
            m_mainView.ShowWSBClient();
        }

        /// <summary>
        /// Replays the form's closing and closed handlers on the view by hand, building the closed
        /// arguments from the same CloseReason, so an exit requested elsewhere takes the normal
        /// close path.
        /// </summary>
        private void OnExitApplication(object sender, FormClosingEventArgs e)
        {
            m_mainView.MainForm_FormClosing(sender, e);

            FormClosedEventArgs args = new FormClosedEventArgs(e.CloseReason);
            m_mainView.MainForm_FormClosed(sender, args);
        }

        /// <summary>
        /// Does nothing unless mainView_AppClosing reached its disconnected branch and set
        /// killPlatform; StopPlatform is called with true before the helper process is started.
        /// </summary>
        void mainView_AppClosed(object sender, FormClosedEventArgs e)
        {
            if (killPlatform)
            {
                try
                {
                    // ExitDALVIRIA runs whether StopPlatform succeeds or throws, so the helper is
                    // always launched once killPlatform is set.
                    PlatformSetup.StopPlatform(true);
                    this.ExitDALVIRIA();
                }
                catch (Exception)
                {
                    ExitDALVIRIA();
                }
            }

        }

        /// <summary>
        /// Logout runs first and may set e.Cancel; both later branches test e.Cancel, so a
        /// cancelled logout leaves the window open with nothing else done.
        /// </summary>
        void mainView_AppClosing(object sender, FormClosingEventArgs e)
        {
            m_mainView.SystemTray.Presenter.OnLogOut(sender, e);

            if (!e.Cancel)
            {
                // When connected, or when the user closed the window, the close is turned into a
                // hide: the workspace save prompt is raised, the preview pane hidden, Cancel set,
                // and every visible open form hidden.
                if (m_mainView.SystemTray.Connected || e.CloseReason == CloseReason.UserClosing)
                {
                    WorkspaceEventArgs saveArg = new WorkspaceEventArgs(SelectedWorkspace);
                    saveArg.BusinessObject = SelectedWorkspace;
                    CommonData.Instance().RaiseSaveWorkspacePrompt(sender, saveArg);
                    if (m_mainView.PreviewDocView != null && m_mainView.PreviewDocView.Presenter != null) {
                        m_mainView.PreviewDocView.Presenter.OnHidePreviewPane();
                    }
                    // Setting Cancel keeps the form and the process alive; the window is only made
                    // invisible on the next line.
                    e.Cancel = true;
                    ((Form)m_mainView).Visible = false;

                    // close all the access controlled dialog boxes.
                    // this is to ensure that SessionInvalid exception
                    // doesn't pop up behind the login dialog.  (ST:#4968)
                    foreach (Form f in Application.OpenForms)
                    {
                        // Set on each pass through the loop, so it ends up true whenever at least
                        // one form is open.
                        CommonData.Instance().IsUserLogout = true;
                        if (f.Visible)
                            f.Visible = false;
                    }

                    // Returning here skips the disconnected shutdown branch below, so killPlatform
                    // stays false and mainView_AppClosed does nothing.
                    return;
                }
            }
            // This path is reached only when the close was not cancelled, the tray reports no
            // connection, and the reason is not UserClosing. It is the only place that sets
            // killPlatform, which is what makes mainView_AppClosed stop the platform.
            // Application.Exit below closes this form again; that second pass finds killPlatform set.
            if (!e.Cancel && !m_mainView.SystemTray.Connected && !killPlatform)
            {                
                WorkspaceEventArgs saveArg = new WorkspaceEventArgs(SelectedWorkspace);
                saveArg.BusinessObject = SelectedWorkspace;
                // The workspace save prompt is raised here too, so a disconnected exit still
                // offers to save before the platform is shut down.
                CommonData.Instance().RaiseSaveWorkspacePrompt(sender, saveArg);

                // ILC-1396, ILC-1790 -- Notifications do not work after the user logs off
                m_mainView.SystemTray.Presenter.StartStopNotifyThread(false);

                // The tray icon is hidden before shutdownPlatform and Application.Exit run.
                m_mainView.SystemTray.ShowSystemTrayIcon = false;

                // Irrespective of stopping platform, allow exiting the WSB process
                AbstractController.m_instance.shutdownPlatform();
                killPlatform = true;

                try
                {
                    // Any exception from Application.Exit is swallowed; killPlatform is already
                    // true by then, so the closed handler still stops the platform if it runs.
                    Application.Exit();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Starts ExitDALVIRIA.exe hidden through the shell when the file is found, and logs a
        /// message either way; every exception is passed to ILCException.HandleException and never
        /// rethrown.
        /// </summary>
        void ExitDALVIRIA()
        {
            try
            {
                // The bare file name is checked without a folder, so the result depends on how
                // LongPaths.File resolves relative names.
                if (Lanvivio.Common.Utilities.LongPaths.File.Exists("ExitDALVIRIA.exe"))
                {
                    // HandleException is used here only to log the reason for the shutdown; the
                    // exception is constructed, not thrown.
                    ILCException.HandleException(new Exception("Killing PrivoNo and ILWSBClient as user chosen to close " +
                        "DALVIRIA completely."));

                    Process proc = new Process();
                    // With EnableRaisingEvents false no Exited event is raised, and the started
                    // process is not waited for.
                    proc.EnableRaisingEvents = false;
                    proc.StartInfo.FileName = "ExitDALVIRIA.exe";
                    proc.StartInfo.UseShellExecute = true;
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                }
                else
                    ILCException.HandleException(new Exception("ExitDALVIRIA.exe is missing in the installation folder"));
            }
            catch (Exception ex)
            { ILCException.HandleException(ex); }
        }
        /// <summary>
        /// Depth-first: each owned form's own owned forms are closed before the form itself, so
        /// children close before their owners; null forms and a null parent are skipped.
        /// </summary>
        private void CloseAllOpenForms(Form parentform)
        {
            if (parentform == null || parentform.OwnedForms == null)
                return;

            if (parentform.OwnedForms.Length != 0)
            {
                foreach (Form form in parentform.OwnedForms)
                {
                    if (form != null)
                    {
                        CloseAllOpenForms(form);
                        form.Close();
                    }
                }
            }
        }

        /// <summary>
        /// After re-login the same startup logic as at load runs again, so a reconnect reopens the
        /// startup or deep-linked workspace.
        /// </summary>
        void OnReconnect(object sender, EventArgs e)
        {
            m_mainView.OnReLogin(sender, e);

            checkForLoadWorkspaceOnStart(sender, e);
        }

        void ToggleFileSysView(object sender, EventArgs e)
        {
            m_mainView.ToggleFileSystemView();
        }

        /// <summary>
        /// Marks the list as current before the view switches, so OnToggleViewMode stops redrawing
        /// the workspace view.
        /// </summary>
        public void UpdateUIForWorkspaceListView()
        {
            m_showListview = true;
            m_mainView.ShowWorkspaceListView();
        }

        /// <summary>
        /// A cancelled open leaves the current screen and flags as they were; otherwise the
        /// workspace view uses the remembered participants toggle and the offline view is hidden.
        /// </summary>
        void OnWorkspaceOpened(object sender, WorkspaceEventArgs e)
        {
            if (e.Cancel == false)
            {
                m_showListview = false;
                m_mainView.ShowWorkspaceView(m_showParticipants);
                m_mainView.HideOfflineModeView();

            }

        }

        void OnFreezeStatusChanged(object sender, StatusEventArgs e)
        {
            m_mainView.ToggleFreezeStatusView(e.Status);
        }

        /// <summary>
        /// A null or empty skin name is ignored; unlike SetUserSelectedskin, this path sets only
        /// the view's skin and not Theme.CurrentSkinName.
        /// </summary>
        void OnSkinSelectionChanged(object sender, SkinEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.SkinName))
                m_mainView.CurrentSkin = e.SkinName;
        }

        /// <summary>
        /// The view's refresh request is re-raised on CommonData with the original sender and
        /// arguments.
        /// </summary>
        void OnRefreshWorkspaceList(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseRefreshWorkspaceList(sender, e);
        }

        /// <summary>
        /// After a refresh no workspace is current: SetPathPresenter's current workspace is
        /// cleared, the freeze indicator is turned off and the list view is shown.
        /// </summary>
        void OnWorkspaceListRefreshed(object sender, WorkspaceListEventArg e)
        {
            SetPathPresenter.ClearCurrentWorkspace();
            m_showListview = true;

            //Workspace is changed to NONE as it is refreshed.
            m_mainView.ToggleFreezeStatusView(false);

            UpdateUIForWorkspaceListView();
            m_mainView.ShowOrHideOfflineModeView();
        }

        /// <summary>
        /// A new TableOfContentsView is built on each request and shown with the main window as its
        /// parent control.
        /// </summary>
        void TableOfContents(object sender, EventArgs e)
        {
            ITableOfContentsView toc = new TableOfContentsView();
            toc.Presenter.ShowTOC(m_mainView as Control);
        }

        /// <summary>
        /// Falls back to Settings.Default.DefaultSkin when the preferences, their LookAndFeel or
        /// the skin name are missing or empty; either way the view and Theme get the same name.
        /// </summary>
        void SetUserSelectedskin()
        {
            //Get current User
            UserPreferences uSerPreference = base.GetUserPreferences();

            if (uSerPreference != null && uSerPreference.LookAndFeel != null && !string.IsNullOrEmpty(uSerPreference.LookAndFeel.SkinName))
            {
                m_mainView.CurrentSkin = uSerPreference.LookAndFeel.SkinName;
                Theme.CurrentSkinName = uSerPreference.LookAndFeel.SkinName;
            }
            else
            {
                m_mainView.CurrentSkin = Settings.Default.DefaultSkin;
                Theme.CurrentSkinName = Settings.Default.DefaultSkin;
            }
        }

        /// <summary>
        /// Matches the progress handlers' signature so Invoke can call them back on the window's
        /// thread.
        /// </summary>
        delegate void UpdateProgress(object sender, EventArgs e);

        /// <summary>
        /// When called off the UI thread it re-enters itself through Invoke, and the second call
        /// finds InvokeRequired false; only a sender that is the main view itself disables the form
        /// and tray menu and shows the progress bar.
        /// </summary>
        private void OnStartProgress(object sender, EventArgs e)
        {
            if (((Control)m_mainView).InvokeRequired)
            {
                ((Control)m_mainView).Invoke((UpdateProgress)OnStartProgress, new object[] { sender, e });
            }
            else
            {
                // A null sender is ignored here, while OnFinishProgress accepts a null sender; so
                // with a null sender the finish call re-enables the form, but the start call never
                // disabled it.
                if (sender == null) return;
                if (sender != null && sender != m_mainView) return;
                m_mainView.EnableMainForm = false;
                m_mainView.SystemTray.EnableMenu = false;
                CommonData.Instance().RaiseShowProgressBar(this, new ProgressBarEventArgs(true));
            }

        }

        /// <summary>
        /// Reverses OnStartProgress in the opposite order: progress bar hidden first, then the tray
        /// menu and the main form enabled.
        /// </summary>
        private void OnFinishProgress(object sender, EventArgs e)
        {
            if (((Control)m_mainView).InvokeRequired)
            {
                ((Control)m_mainView).Invoke((UpdateProgress)OnFinishProgress, new object[] { sender, e });
            }
            else
            {
                if (sender != null && sender != m_mainView) return;
                CommonData.Instance().RaiseShowProgressBar(this, new ProgressBarEventArgs(false));
                m_mainView.SystemTray.EnableMenu = true;
                m_mainView.EnableMainForm = true;
            }
        }

        /// <summary>
        /// Tells other listeners the application lost focus whenever the main form is deactivated.
        /// </summary>
        void OnMainFormDeactivate(object sender, EventArgs e)
        {
            CommonData.Instance().RaiseAppLostFocus(sender, e);
        }


        /// <summary>
        /// If IsInSynchQueue throws, the error is logged and inQueue stays true; with a null
        /// CurrentWorkSpace that call throws, and the null test below then makes the condition
        /// false.
        /// </summary>
        void OnWorkspaceInQueue(object sender, WorkspaceEventArgs e)
        {
            bool inQueue = true;
            try
            {
                inQueue = e.CurrentWorkSpace.IsInSynchQueue();
            }
            catch (Exception commonError)
            {
                ILCException.HandleException(new Exception(commonError.ToString()));
            }
            if ((e.CurrentWorkSpace != null) & inQueue)
            {
                // The user is prompted only for a queued workspace; a true answer raises
                // WorkspaceUpdated with the workspace as sender so the list can update.
                bool synchUpdateRequired = m_mainView.PromptInQueue(e.CurrentWorkSpace);
                if (synchUpdateRequired)
                {
                    // Update the workspace list
                    CommonData.Instance().RaiseWorkspaceUpdated(e.CurrentWorkSpace, e);
                }
                // Cancel is set for any queued workspace, whatever the prompt returned.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks free physical RAM against FSMinimumRequiredRAM before showing distributions; a
        /// configured value of 0 turns the check off, and any exception, including a failed parse,
        /// still shows distributions.
        /// </summary>
        void OnShowDistributions(object sender, EventArgs args)
        {
            try
            {
                bool result = true;
                Microsoft.VisualBasic.Devices.ComputerInfo PC = new Microsoft.VisualBasic.Devices.ComputerInfo();
                ulong minimumRequiredMemory = UInt64.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FSMinimumRequiredRAM"));
                ulong availablePhysicalMemory = PC.AvailablePhysicalMemory;
                if (minimumRequiredMemory > 0 && availablePhysicalMemory < minimumRequiredMemory)
                {
                    ILCException.HandleException(new Exception("Insufficient available physical memory:" + availablePhysicalMemory.ToString()));
                    string[] buttons = new string[] { "OK" };

                    // Both values go from bytes to MB by dividing twice by 1024: 2147483648
                    // available bytes become 2048 MB, and integer division drops any remainder.
                    if (availablePhysicalMemory > 0)
                        availablePhysicalMemory = availablePhysicalMemory / 1024 / 1024;
                    else
                        availablePhysicalMemory = 0;

                    minimumRequiredMemory = minimumRequiredMemory / 1024 / 1024;
                    AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.InsufficientRAMEvent,
                        new Dictionary<string, object>
                        {
                            { "Action", "Manage Postings"},
                            { "Warning Type", "Insufficient Memory"},
                            { "Minimum Required RAM", minimumRequiredMemory.ToString()+" MB"},
                            { "Available RAM", availablePhysicalMemory.ToString() + " MB"}
                        });

                    bool showConfirmationMessage;
                    // The warning text has its <Availablememory> and <MinimumRequiredMemory>
                    // placeholders replaced with the MB figures; a false result from the dialog
                    // means distributions are not shown.
                    result = m_mainView.ShowConfirmationMessage(ILResources.GetString("Filesplit_PhysicalMemoryWarning").Replace("<Availablememory>", availablePhysicalMemory.ToString()).Replace("<MinimumRequiredMemory>", minimumRequiredMemory.ToString()), null, out showConfirmationMessage, buttons);
                }
                if (result)
                {
                    m_mainView.ShowDistributions();
                }
            }
            catch (Exception)
            {
                m_mainView.ShowDistributions();
            }
        }

        void OnShowPMSettings(object sender, EventArgs args)
        {
            m_mainView.ShowPMSettings();
        }

        void OnCreateWorkspaceBrowser(object sender, EventArgs args)
        {
            m_mainView.CreateWorkspaceBrowser();
        }

        void OnCreatePermissionsView(object sender, EventArgs args)
        {
            m_mainView.CreatePermissionsView();
        }

        void OnCreateGroupPermissionsView(object sender, EventArgs args)
        {
            m_mainView.CreateGroupPermissionsView();
        }

        void OnCreateCustomFieldsView(object sender, EventArgs args)
        {
            m_mainView.CreateCustomFieldsView();
        }

        void OnCreateImportCustomFieldsView(object sender, EventArgs args)
        {
            m_mainView.CreateImportCustomFieldsView();
        }

        void OnCreateApplyCustomFieldsView(object sender, EventArgs args)
        {
            m_mainView.CreateApplyCustomFieldsView();
        }

        void OnCopyDocumentWizard(object sender, EventArgs args)
        {
            m_mainView.CopyDocWizard();
        }

        void OnCreateUnProtectedItemsView(object sender, EventArgs args)
        {
            m_mainView.CreateUnProtectedItemsView();
        }

        void OnCreateCustomFieldPermissionsView(object sender, EventArgs args)
        {
            m_mainView.CreateCustomFieldPermissionsView();
        }

        void OnCreateWorkspaceCreationView(object sender, EventArgs args)
        {
            m_mainView.CreateWorkspaceCreationView();
        }

        void OnCreateCloneExchangeView(object sender, EventArgs args)
        {
            m_mainView.CreateCloneExchangeView();
        }

        private void OnCreateUploadComparisonTool(object sender, EventArgs args)
        {
            m_mainView.CreateUploadComparisonView();
        }

        void OnCreateEditGroupMemberView(object sender, EventArgs args)
        {
            m_mainView.CreateEditGroupMemberView();
        }
        void OnCreateWorkspaceSettingsView(object sender, EventArgs args)
        {
            m_mainView.CreateWorkspaceSettingsView();
        }

        void OnCreateImportDocMetadataView(object sender, EventArgs args)
        {
            m_mainView.CreateImportDocMetadataView();
        }

        void OnCreateListViewOptionsView(object sender, EventArgs args)
        {
            m_mainView.CreateListViewOptionsView();
        }

        /// <summary>
        /// Opens a workspace at startup when a deep-link WorkspaceId is set or the user chose not
        /// to start on the list; the deep link wins over StartupWorkspace and is trimmed before the
        /// ordinal string match against each listed workspace ID.
        /// </summary>
        private void checkForLoadWorkspaceOnStart(object sender, EventArgs e)
        {
            bool showList = false;

            UserPreferences uSerPreference = base.GetUserPreferences();
            //if using deep linking, prevents the scenario,where the user has selected to show workspace list on start instead of start workspace and its messing up deep linking implementation.
            if (!string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) || ((uSerPreference != null) && (uSerPreference.General != null) && (!uSerPreference.General.WorkspaceListOnStart)))
            {
                //Loading Start up workspace on start up
                string workspaceId = (uSerPreference != null && uSerPreference.General != null) ? uSerPreference.General.StartupWorkspace : null;
                if (!string.IsNullOrEmpty(ConnectionParameters.WorkspaceId))
                {
                    workspaceId = ConnectionParameters.WorkspaceId.Trim();
                }
                bool isTargetWorkspaceExists = false; //To show workspace list if the workspace does not exist, if we remove list view from here then we have to show workspace list manually when user clics close workspace.
                foreach (UIWorkspaceItem ws in m_mainView.WorkspaceListViewPresenter.Workspaces())
                {
                    if (ws.ID == workspaceId)
                    {
                        isTargetWorkspaceExists = true;
                        WorkspaceEventArgs wsEventArg = new WorkspaceEventArgs(m_mainView.WorkspaceListViewPresenter.GetWorkspaceByUIObj(ws));
                        CommonData.Instance().RaiseBeginOpenWorkspace(sender, wsEventArg);
                        // m_showListview is cleared as soon as the open is raised, even if the
                        // open is then cancelled.
                        m_showListview = false;
                        if (wsEventArg.Cancel == true)
                        {
                            showList = true;
                        }
                        break;
                    }
                }

                // Example: no deep link, WorkspaceListOnStart false and a StartupWorkspace missing
                // from the list give showList true, so the list view is shown below.
                if (!isTargetWorkspaceExists)
                {
                    showList = true;
                }
            }

            // The list is shown only without a deep link and with non-null General preferences; a
            // deep-linked workspace that is missing or cancelled therefore does not switch to the
            // list here.
            if (string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) && (uSerPreference != null) && (uSerPreference.General != null) && (uSerPreference.General.WorkspaceListOnStart || showList))
            {
                //Showing Workspace List when application loads
                UpdateUIForWorkspaceListView();
            }
        }


        /// <summary>
        /// The workspace view is only redrawn when a workspace is on screen; the current workspace
        /// is then re-selected with UserGesture.Into to refresh what depends on the selection.
        /// </summary>
        void OnToggleViewMode(object sender, StatusEventArgs e)
        {
            m_showParticipants = e.Status;
            if (!m_showListview)
            {
                m_mainView.ShowWorkspaceView(m_showParticipants);

                CommonData.Instance().UpdateSelections(new List<IBusinessObject> { CommonData.Instance().CurrentWorkspace },
                    CommonData.Instance().CurrentWorkspace, UserGesture.Into);
            }
        }

        void OnCreateLinkedFolderView(object sender, EventArgs args)
        {
            m_mainView.CreateLinkedFolderView();
        }

        /// <summary>
        /// A warning whose preference check returns false is skipped before any dialog, and
        /// e.Cancel is left as the raiser set it; otherwise Cancel becomes the negation of the
        /// dialog result.
        /// </summary>
        void OnShowShowWarningMessage(object sender, WarningMessageEventArgs e)
        {

            if (!CheckFolderPermissionAlertPreference(e.WarningMessageType))
                return;

            bool showAgain;

            if (e.IsConfirmation)
            {
                e.Cancel = !m_mainView.ShowConfirmationMessage(e.ErrorMessage, e.DonotShowOptionText, out showAgain, e.ButtonsText);
            }
            else
            {
                e.Cancel = !m_mainView.ShowWarningMessage(e.ErrorMessage, e.DonotShowOptionText, out showAgain, e.OkButtonText);
            }

            // Only a true value from the dialog's out flag is saved;
            // UpdateFolderPermissionAlertPreference stores it inverted, so the next
            // CheckFolderPermissionAlertPreference for that type returns false and the warning is
            // skipped.
            if (showAgain)
                UpdateFolderPermissionAlertPreference(e.WarningMessageType, showAgain);
        }
        /// <summary>
        /// Returns false, meaning don't show, when there is no user, no stored preferences or no
        /// FolderPermissionMessages, and for any warning type not listed in the switch.
        /// </summary>
        private bool CheckFolderPermissionAlertPreference(FolderPermissionWarningTypes fpWarningType)
        {
            if (this.CurrentUser == null)
                return false;

            UserPreferences prefCollection = CurrentUser.RetrieveUserOption();

            if (prefCollection == null)
                return false;

            FolderPermissionMessages fpMessages = prefCollection.FolderPermissionMessages;
            if (fpMessages == null)
                return false;

            switch (fpWarningType)
            {
                case FolderPermissionWarningTypes.AddContent: return fpMessages.AddContent;
                case FolderPermissionWarningTypes.CopyFolder: return fpMessages.CopyFolder;
                case FolderPermissionWarningTypes.CreateFolder: return fpMessages.CreateFolder;
                case FolderPermissionWarningTypes.MoveFolder: return fpMessages.MoveFolder;
                case FolderPermissionWarningTypes.MoveDocuments: return fpMessages.MoveDocuments;
                case FolderPermissionWarningTypes.MoveContent: return fpMessages.MoveContent;
                case FolderPermissionWarningTypes.PasteFolder: return fpMessages.PasteFolder;
                case FolderPermissionWarningTypes.PermissionMultiDocs: return fpMessages.PermissionMultiDocs;
                default: return false;
            }
        }
        /// <summary>
        /// Reads the current user's preferences, changes one FolderPermissionMessages flag and
        /// saves the whole collection back; it returns without saving if any link in that chain is
        /// null.
        /// </summary>
        private void UpdateFolderPermissionAlertPreference(FolderPermissionWarningTypes fpWarningType, bool preferenceValue)
        {
            if (this.CurrentUser == null)
                return;

            UserPreferences prefCollection = CurrentUser.RetrieveUserOption();

            if (prefCollection == null)
                return;

            FolderPermissionMessages fpMessages = prefCollection.FolderPermissionMessages;

            if (fpMessages == null)
                return;

            //since 'preferenceValue' variable meant for 'show again' which is opposite to don't show option we are 
            //setting default value of don't show option here, which is opposite of 'preferenceValue'
            preferenceValue = !preferenceValue;
            // A warning type with no case here changes nothing, but the collection is still saved
            // below.
            switch (fpWarningType)
            {
                case FolderPermissionWarningTypes.AddContent: fpMessages.AddContent = preferenceValue; break;
                case FolderPermissionWarningTypes.CopyFolder: fpMessages.CopyFolder = preferenceValue; break;
                case FolderPermissionWarningTypes.CreateFolder: fpMessages.CreateFolder = preferenceValue; break;
                case FolderPermissionWarningTypes.MoveFolder: fpMessages.MoveFolder = preferenceValue; break;
                case FolderPermissionWarningTypes.MoveDocuments: fpMessages.MoveDocuments = preferenceValue; break;
                case FolderPermissionWarningTypes.MoveContent: fpMessages.MoveContent = preferenceValue; break;
                case FolderPermissionWarningTypes.PasteFolder: fpMessages.PasteFolder = preferenceValue; break;
                case FolderPermissionWarningTypes.PermissionMultiDocs: fpMessages.PermissionMultiDocs = preferenceValue; break;
            }

            CurrentUser.SaveUserOption(prefCollection);
        }


    }
}
