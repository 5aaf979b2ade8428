/*
 * Hosts the client's main window. The constructor shows a splash screen, builds the layout,
 * creates the system tray and the MainViewPresenter, and keeps the form hidden. Load then runs the
 * MainLoad subscribers, docks the preview pane, sets up the local-view tabs and closes the splash.
 * The presenter and other subscribers listen to the form's events, such as AppClosing,
 * RefreshWorkslist, SwitchViewMode and FilterUserList. They call back into its public methods to
 * switch between the workspace list and the workspace view, open child dialogs and show prompts.
 * Custom window messages, the tray and re-login all bring the window forward through
 * ShowWSBClient.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Paint;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraTab;
using Lanvivio.AutoUpdate;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.SystemTray;
using Lanvivio.Client.WSBClientV2.AppLogOff;
using Lanvivio.Client.WSBClientV2.ApplicationStatus;
using Lanvivio.Client.WSBClientV2.BulkPrint;
using Lanvivio.Client.WSBClientV2.CustomFields;
using Lanvivio.Client.WSBClientV2.DocReport;
using Lanvivio.Client.WSBClientV2.Email;
using Lanvivio.Client.WSBClientV2.FreezeStatus;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.WSBClientV2.InactivityTimer;
using Lanvivio.Client.WSBClientV2.LinkedFolder;
using Lanvivio.Client.WSBClientV2.LocalFileSystem;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.Permissions;
using Lanvivio.Client.WSBClientV2.PreviewPane;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.SharePoint.UIControls.LocalView;
using Lanvivio.Client.WSBClientV2.Splash;
using Lanvivio.Client.WSBClientV2.UnProtectedItems;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2.WorkspaceManagement;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Client.WSBClientV2.WorkspaceWizard.Controllers;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.ConfigManagerUI;
using ParticipantManager.Controllers;
using ParticipantManager.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2
{
    /// <summary>
    /// Form class for the Main Form
    /// </summary>
    public class MainForm : XtraForm, IMainView
    {
        /// <summary>
        /// Created in the constructor with this form as its view. The inactivity dialog later uses
        /// it to continue the session or to log out.
        /// </summary>
        private MainViewPresenter mainViewPresenter;
        /// <summary>
        /// Supplied through PreviewDocView and added to dockPanelPreviewContainer during Load,
        /// after the MainLoad subscribers have run.
        /// </summary>
        private IPreviewPaneView previewDocView = null;
        /// <summary>
        /// Created in the constructor, which also starts its notify thread. Its Connected flag
        /// decides whether a show request from WndProc reconnects first, and OnReLogin sets it back
        /// to true.
        /// </summary>
        private IWSBSystemTrayView m_sysTray = null;
        SplashScreenView splashView = null;
        BrowseWorkspaceView workspaceBrowserView;
        UploadComparisionView uploadComparisionView;
        PermissionsOverview permissionsViewer;
        private GroupPermissionsView groupPermissionsViewer;
        /// <summary>
        /// Created on the first ShowDistributions call and reused by every later call, so only one
        /// instance of this screen exists.
        /// </summary>
        MainScreen mainScreen = null;
        /// <summary>
        /// Points at the most recently constructed MainForm. It is assigned before anything else in
        /// the constructor, so WSBMainForm is already set while the splash screen and child
        /// controls are being built.
        /// </summary>
        private static Form m_mainForm = null;
        /// <summary>
        /// Shared state for ToggleFileSystemView when the SharePoint view is off. It starts true
        /// and records whether the local file-system panel should be shown.
        /// </summary>
        private bool visible = true;
        private LinkedFolderView linkedFolderView;
        private UnProtectedItemsView unProtectedItemsView;
        private CustomFieldsManagementView customFieldsView;
        private ImportContentMetadataView importContentMetadataView;
        private ListViewOptionsView listViewOptionsView;
        private CreateWorkspaceView workspaceCreationView;
        private ApplyCustomFieldValuesView applyCustomFieldsView;
        private CloneExchangeView cloneExchangeView;
        private CustomFieldDefinationView customFieldDefinationView;
        private WorkspaceSettingsView workspaceSettingsView;
        private EditGroupMemberView editGroupMemberView;
        private ImportCustomFieldsView importCustomFieldsView = null;
        private CloseExchangeView closeExchangeView = null;

        public static Form WSBMainForm { get => m_mainForm;  }
        /// <summary>
        /// Reads the presenter straight from the embedded list control. It is only usable once
        /// InitializeComponent has created workspaceListView1.
        /// </summary>
        public WorkspaceListViewPresenter WorkspaceListViewPresenter { get => this.workspaceListView1.workspaceListViewPresenter; }
        public event EventHandler<EventArgs> MainLoad;
        /// <summary>
        /// The value is cast to Control so that it can be docked and later added to the preview
        /// dock container. The value must therefore be a Control, and null throws on the Dock
        /// assignment.
        /// </summary>
        public IPreviewPaneView PreviewDocView
        {
            set
            {
                this.previewDocView = value;
                ((Control)previewDocView).Dock = DockStyle.Fill;
            }
            get
            {
                return previewDocView;
            }
        }
        public IWSBSystemTrayView SystemTray
        {
            get { return m_sysTray; }
        }
        public event EventHandler<FormClosingEventArgs> AppClosing;
        public event EventHandler<FormClosedEventArgs> AppClosed;

        public event EventHandler<EventArgs> RefreshWorkslist;

        public event EventHandler<EventArgs> MainFormDeactivate;

        /// <summary>
        /// Write-only. It enables or disables the whole form and every child control with it.
        /// </summary>
        public bool EnableMainForm { 
            set 
            { 
                base.Enabled = value; 
            } 
        }
        public string CurrentSkin
        {
            set
            {
                // A null or empty skin name is ignored, so the current skin stays in place.
                if (!string.IsNullOrEmpty(value))
                    wsbSkinManager.LookAndFeel.SkinName = value;
            }
        }

        #region constructor

        public MainForm()
        {
            //Register the culture change
            Properties.Resources.Culture = Thread.CurrentThread.CurrentCulture;

            // Set first so that code running during splash and component setup can already reach
            // the main window through WSBMainForm.
            m_mainForm = this;
            // The splash is shown before InitializeComponent, and DoEvents lets it paint while the
            // layout is still being built. ShowInTaskbar is turned off until closeSplashScreen
            // turns it back on.
            showSplashScreen();
            Application.DoEvents();
            InitializeComponent();

            // The form stays hidden after construction, and the designer also starts it minimized.
            // It appears once Load and closeSplashScreen have run, or when something calls
            // ShowWSBClient.
            base.Visible = false;
            XPaint.ForceGDIPlusPaint();

            // The tray must exist before MainViewPresenter is built and before its notify thread
            // is started on the next lines.
            m_sysTray = new WSBSystemTrayView();

            //Initialize the presenter.
            mainViewPresenter = new MainViewPresenter(this);

            // Initialize PDFLib's license
            Lanvivio.Common.Utilities.PDFLib.InitPDFLib();

            // Start Notify Thread
            this.m_sysTray.Presenter.StartStopNotifyThread(true);

            // Replaces the designer's fixed tab captions with resource strings, which follow the
            // culture assigned to Resources.Culture at the top of the constructor.
            this.MyComputerTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.FST_MyComputer;
            this.MySharepointTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.FST_MySharePoint;
            this.DocumentsTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WTV_Documents;
            this.UsersTabPage.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.WTV_Participants;
        }

        public void ShowOrHideOfflineModeView()
        {
            // The offline panel is docked at the top of the workspace half of the split, above the
            // freeze status bar and the workspace panel.
            offlineModePanel.Visible = offlineModeView1.Presenter.IsOfflineMode();
        }

        public void HideOfflineModeView()
        {
            // Unlike ShowOrHideOfflineModeView, this ties the panel's visibility to
            // IsContentsReordered instead of IsOfflineMode.
            offlineModePanel.Visible = offlineModeView1.Presenter.IsContentsReordered();
        }

        public void ToggleFreezeStatusView(bool show)
        {
            // Shows or hides the yellow freeze banner that is docked above the workspace panel.
            this.freezeStatusContainer.Visible = show;
        }

        public void ShowBalloonMsg(string title, string msg)
        {
            if (m_sysTray != null)
            {
                // Does nothing when no tray view exists.
                m_sysTray.ShowBalloonMsg(title, msg);
            }
            return;
        }

        #endregion constructor

        /// <summary>
        /// Show the workspace tree and details view.
        /// </summary>
        public void ShowWorkspaceView(bool showParticipants)
        {
            //show the workspace ui controls.
            this.workspaceViewContainer.Visible = true;

            //hide the workspace list control
            this.ExchangeViewTabControl.SelectedTabPageIndex = showParticipants ? 1 : 0;
            // Index 1 is UsersTabPage and index 0 is DocumentsTabPage, following the designer
            // order. When this changes the index, SelectedPageChanged fires, raises SwitchViewMode
            // and moves the details tab to the same index.
            this.workspaceListView1.Visible = false;
            return;
        }

        /// <summary>
        /// Show the workspace list view.
        /// </summary>
        public void ShowWorkspaceListView()
        {
            //hide the workspace ui controls.
            this.workspaceViewContainer.Visible = false;

            //show the workspace list control
            this.workspaceListView1.Visible = true;
            // The list view and workspaceViewContainer fill the same panel, and only one of them
            // is visible at a time.
            return;
        }

        /// <summary>
        /// Show/Hide File System View
        /// </summary>
        public void ToggleFileSystemView()
        {
            bool isSharePointViewEnabled = false;
            // If the setting is missing or is not a valid boolean, TryParse leaves the flag false,
            // so the split-panel branch below runs.
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("ShowSharePointView"), out isSharePointViewEnabled);
            if (isSharePointViewEnabled)
            {
                // With SharePoint enabled, the file-system half stays visible and the toggle just
                // swaps between the two local tabs.
                if (LocalViewsTabControl.SelectedTabPage == MyComputerTabPage)
                {
                    LocalViewsTabControl.SelectedTabPage = MySharepointTabPage;
                }
                else
                {
                    LocalViewsTabControl.SelectedTabPage = MyComputerTabPage;
                }
            }
            else
            {
                // Example with visible true, the Users tab not visible and both panels shown:
                // visible flips to false, the split collapses to Panel2 and localFileSystemView1
                // is hidden. On the next call visible flips to true, and because the split is at
                // Panel2 it is set back to Both.
                visible = !visible;
                // While the Users page reports itself visible, the local view is forced off unless
                // the split is currently collapsed to Panel2.
                if(UsersTabPage.Visible)
                {
                    visible = false;
                }
                // A collapsed split is always reopened and the flag forced to true, whatever the
                // flip above produced.
                if (wSBUIContainer.PanelVisibility == SplitPanelVisibility.Panel2)
                {
                    wSBUIContainer.PanelVisibility = SplitPanelVisibility.Both;
                    visible = true;
                }
                else
                {
                    wSBUIContainer.PanelVisibility = visible ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2;
                }
                localFileSystemView1.Visible = visible;
            }
        }

        /// <summary>
        /// Re-login to Exchange 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnReLogin(object sender, EventArgs e)
        {
            // Resets the file-system toggle flag to its initial value before the login popup is
            // shown.
            visible = true;
            //Bug 10767 :Re-login user fields are empty
            IUser user = null;
            string loginName = string.Empty;
            LoginPopUp objLoginPopUp = null;
            // loginName is empty at this point, so the popup is prefilled with the current user's
            // display name, or opened with no name when there is no controller, no user or no
            // display name.
            if (!String.IsNullOrEmpty(loginName))
            {
                objLoginPopUp = new LoginPopUp(loginName);
            }
            else
            {
                user = AbstractController.m_instance != null ? AbstractController.m_instance.User : null;
                string displayName = string.Empty;
                if (null != user)
                {
                    if (user != null && !(String.IsNullOrEmpty(user.DisplayName)))
                    {
                        displayName = user.DisplayName;
                    }
                }
                if (!String.IsNullOrEmpty(displayName))
                {
                    objLoginPopUp = new LoginPopUp(displayName);
                }
                else
                {
                    objLoginPopUp = new LoginPopUp();
                }
            }
            // Everything below runs only when the login dialog returns OK. On cancel the form and
            // tray state are left as they were.
            if (DialogResult.OK == objLoginPopUp.ShowDialog())
            {
                //Re-connection successful, Set the selected culture on the client:
                Program.SetUserLangauge();
                user = AbstractController.m_instance.User;
                // Falls back to the ClientManager's GetUser when the controller has no User set
                // yet. Analytics start only if one of the two yields a user.
                if (user == null)
                    user = ((ClientManager)AbstractController.m_instance).GetUser;

                if (user != null)
                    user.StartAnalytics();

                // Marks the tray as connected, so a later WM_SHOWWSB brings up the window instead
                // of raising a reconnect.
                this.SystemTray.Connected = true;

                //refresh the work space list.
                if (RefreshWorkslist != null)
                {
                    // Subscribers reload the workspace list with the sender and event args that
                    // came into OnReLogin.
                    this.RefreshWorkslist.Invoke(sender, e);
                }

                //Re-login succeeded, show the client.
                ShowWSBClient();
            }
        }


        /// <summary>
        /// Handles the messages that show the client or open a workspace.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //Double click from dock icon.
            if (m.Msg == Win32NativeMethods.WM_SHOWWSB)
            {
                // When the tray shows no connection, the show request is turned into a reconnect
                // request and the window is not brought up here.
                if (!this.SystemTray.Connected)
                {
                    CommonData.Instance().RaiseReconnect(this, null);
                }
                else
                {
                    ShowWSBClient();
                }
            }
            else if (m.Msg == Win32NativeMethods.WM_SHOWWSB_OPEN_WS)
            {
                // WParam carries the workspace id and LParam the view mode. Zero in either one
                // means that step is skipped.
                long lWorkSpaceId = 0;
                int mode = 0;
                try
                {
                    if (m.WParam != null)
                    {
                        lWorkSpaceId = m.WParam.ToInt64();
                    }
                    // Only a positive LParam counts as a mode. For example, LParam 2 later raises
                    // ToggleViewMode with true, and LParam 1 raises it with false.
                    if (m.LParam != null && m.LParam.ToInt32() > 0)
                    {
                        mode = m.LParam.ToInt32();
                    }
                    ShowWSBClient();
                    if (lWorkSpaceId > 0)
                    {
                        // The id is looked up as a string among the connected user's workspaces.
                        // An unknown id gives null, and nothing is opened.
                        IWorkspace workspace = (AbstractController.m_instance as ClientManager).User.GetWorkspaceById(lWorkSpaceId.ToString());
                        if (workspace != null)
                        {
                            CommonData.Instance().RaiseBeginOpenWorkspace(this, new WorkspaceEventArgs(workspace));
                        }
                    }
                    if (mode > 0)
                    {
                        CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(mode == 2 ? true : false));
                    }
                }
                catch (Exception exp)
                {
                    // Any failure while opening or switching modes is handed to ILCException and
                    // is not allowed to escape the message loop.
                    ILCException.HandleException(exp);
                }

            }
            // Every message, including the two custom ones, still goes to the base window
            // procedure.
            base.WndProc(ref m);

        }

        /// <summary>
        /// Brings up the WSB client.
        /// </summary>
        public void ShowWSBClient()
        {
            this.Visible = true;
            if (base.WindowState == FormWindowState.Minimized)
            {
                base.WindowState = FormWindowState.Normal;
            }
            // Setting TopMost to true and then straight back to false brings the window to the
            // front without leaving it pinned above other windows.
            this.TopMost = true;
            this.TopMost = false;
        }

        public bool PromptInQueue(IWorkspace workspace)
        {
            // The resource string is formatted with the workspace's display name as the first
            // argument and a blank-line break as the second.
            string message = string.Format(CultureInfo.CurrentCulture, Resources.MVP_WorkspaceInQueue, workspace.DisplayName,
                      Environment.NewLine + Environment.NewLine);
            if (DialogResult.OK == ILMessageBox.Show(this, message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder,
                           MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
            {
                // True only when the user chooses OK. Cancel or closing the box returns false.
                return true;
            }
            return false;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The tray menu stays disabled while the MainLoad subscribers run, and it is enabled
            // again once they and the preview docking have finished.
            this.SystemTray.EnableMenu = false;
            // The window title depends on whether the file-split feature is enabled.
            if (CommonUtilities.IsFileSplitEnabled)
                this.Text = Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilderWithFS;
            else
                this.Text = Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder;
            if (MainLoad != null)
            {
                MainLoad.Invoke(sender, e);
            }

            // Whatever PreviewDocView holds after the MainLoad subscribers have run is placed in
            // the preview dock panel.
            this.dockPanelPreviewContainer.Controls.Add(this.previewDocView as Control);
            this.SystemTray.EnableMenu = true;
            //added to localize controls in devexpress...
            Localizer.Active = new Common.MenuLocalizer();
            GridLocalizer.Active = new Common.GridCustomLocalizer();
            bool isSharePointViewEnabled = false;
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("ShowSharePointView"), out isSharePointViewEnabled);
            // The tab header is shown only when the SharePoint tab is present, so with the setting
            // off the file-system view looks like a single plain panel.
            if (isSharePointViewEnabled)
            {
                //Enable The Sharepoint View Tab
                this.LocalViewsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                // The Contains checks make adding and removing idempotent, so repeated loads never
                // duplicate or fail to find the page.
                if (this.LocalViewsTabControl.TabPages != null && !this.LocalViewsTabControl.TabPages.Contains(MySharepointTabPage))
                {
                    this.LocalViewsTabControl.TabPages.Add(MySharepointTabPage);
                }
            }
            else
            {
                this.LocalViewsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                //Disable The Sharepoint View Tab
                if (this.LocalViewsTabControl.TabPages != null && this.LocalViewsTabControl.TabPages.Contains(MySharepointTabPage))
                {
                    this.LocalViewsTabControl.TabPages.Remove(MySharepointTabPage);
                }
            }
            // The local-view tabs always start on My Computer.
            this.LocalViewsTabControl.SelectedTabPage = MyComputerTabPage;
            //close the splash.
            closeSplashScreen();
            // Runs after the splash has closed and the window state is Normal. With the SharePoint
            // view off it flips the visible flag and adjusts the split, as traced in
            // ToggleFileSystemView.
            ToggleFileSystemView();
        }

        private void dockPanel1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            dockPanelPreview.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // Closing the preview panel is cancelled and the panel is only hidden, so the panel
            // and the preview control inside it survive to be shown again.
            e.Cancel = true;
        }


        /// <summary>
        /// Event handler handles the form's FormClosing   
        /// </summary>       
        public void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AppClosing != null)
            {

                try
                {
                    // When the tray asks to close because of a user action, the forms owned by
                    // this window are closed first, deepest first.
                    if (((sender is WSBSystemTrayView) && (e.CloseReason == CloseReason.UserClosing)))
                    {
                        this.CloseAllOpenForms(this);
                    }
                    if (sender == this)
                    {
                        // When the form closes itself, subscribers receive fresh args marked
                        // ApplicationExitCall, and any Cancel they set is copied back into the
                        // real closing event.
                        FormClosingEventArgs formCloseArgs = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
                        this.AppClosing(sender, formCloseArgs);
                        e.Cancel = formCloseArgs.Cancel;
                    }
                    else
                    {
                        // For any other sender, such as the tray, the original args are passed
                        // through unchanged.
                        AppClosing(sender, e);
                    }
                }
                catch (System.Net.Sockets.SocketException exception)
                {
                    ILCException.HandleException(exception);
                    // A socket error in a subscriber is reported, and the close is allowed to go
                    // ahead.
                    e.Cancel = false;
                }
            }
        }

        #region SplashScreen
        private void showSplashScreen()
        {
            base.ShowInTaskbar = false;
            splashView = new SplashScreenView();
            splashView.Show();

        }
        private void closeSplashScreen()
        {
            if (splashView != null)
            {
                splashView.Close();
            }
            // Undoes the startup state: the designer starts the form minimized, and
            // showSplashScreen hid it from the taskbar.
            base.WindowState = FormWindowState.Normal;
            base.ShowInTaskbar = true;
        }
        #endregion

        /// <summary>
        /// MainForm deactivated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (this.MainFormDeactivate != null)
            {
                // Subscribers receive this form as the sender, not the sender that raised
                // Deactivate.
                this.MainFormDeactivate(this, new EventArgs());
            }
        }

        #region IMainForm Members

        /// <summary>
        /// Show user view
        /// </summary>
        public void ShowDistributions()
        {
            ClientManager clientManager = AbstractController.m_instance as ClientManager;
            try
            {
                // File-split mode stays on only while the distributions screen is open. The
                // finally block turns it off even if refreshing or showing the screen throws.
                clientManager.User.SetFileSplitMode(true);
                //only 1 instance 
                if (mainScreen == null)
                {
                    mainScreen = new MainScreen();
                }

                if (mainScreen != null)
                {
                    // The cached screen reloads its postings on every call, so each time it opens
                    // it shows current data.
                    mainScreen.RefreshPostings();

                    mainScreen.WindowState = FormWindowState.Normal;
                    mainScreen.ShowDialog(this);
                }
            }
            finally
            {
                clientManager.User.SetFileSplitMode(false);
            }
        }



        /// <summary>
        /// Show Settings/Project Manager 
        /// </summary>
        public void ShowPMSettings()
        {
            // Opens the configuration manager modally as a child of this window, for the Exchange
            // adapter and the current user's name.
            Lanvivio.ConfigManagerUI.MainForm mainForm = new Lanvivio.ConfigManagerUI.MainForm(global::Lanvivio.Common.AdapterType.Exchange, AbstractController.m_instance.User.Name);
            mainForm.IsChildLaunch = true;
            mainForm.ShowDialog(this);
        }
        /// <summary>
        /// Creates Workspace browser view
        /// </summary>
        public void CreateWorkspaceBrowser()
        {
            // Each Create method builds a new view with this form as its owner and stores it in a
            // field, replacing any earlier instance. The views' constructors handle whatever
            // display follows.
            this.workspaceBrowserView = new BrowseWorkspaceView(this);
        }

        /// <summary>
        /// Create the Upload Log view.
        /// </summary>
        public void CreateUploadComparisonView()
        {
            this.uploadComparisionView = new UploadComparisionView(this);
        }

        /// <summary>
        /// Opens the workspace permissions view.
        /// </summary>                 
        public void CreatePermissionsView()
        {
            this.permissionsViewer = new PermissionsOverview(this);
        }

        /// <summary>
        /// Opens the workspace linked folder view.
        /// </summary>                 
        public void CreateLinkedFolderView()
        {
            this.linkedFolderView = new LinkedFolderView(this);
        }

        /// <summary>
        /// Opens the group permissions view.
        /// </summary>
        public void CreateGroupPermissionsView(WorkspaceGroupArgs args)
        {
            // Shown modally straight away and held only in a local variable, so control returns
            // when the dialog closes.
            GroupPermissionsView groupPermissionsViewer =
                               new GroupPermissionsView(this, args);
            groupPermissionsViewer.ShowDialog(this);
        }

        /// <summary>
        /// Opens the custom fields management view.
        /// </summary>
        public void CreateCustomFieldsView()
        {
            this.customFieldsView = new CustomFieldsManagementView(this);
        }

        /// <summary>
        /// Opens the Custom Fields Import Progress View
        /// </summary>
        public void CreateImportCustomFieldsView()
        {
            this.importCustomFieldsView = new ImportCustomFieldsView(this);
        }

        /// <summary>
        /// Opens the Import Content Metadata From View.
        /// </summary>
        public void CreateImportContentMetadataView()
        {
            this.importContentMetadataView = new ImportContentMetadataView(this, ImportObjectTypes.Content_Metadata);
        }

        /// <summary>
        /// Opens the unprotected items management view.
        /// </summary>
        public void CreateUnProtectedItemsView()
        {
            this.unProtectedItemsView = new UnProtectedItemsView(this);
        }


        /// <summary>
        /// Opens the list view sorting options view.
        /// </summary>
        public void CreateListViewOptionsView()
        {
            listViewOptionsView = new ListViewOptionsView(this);
        }

        /// <summary>
        /// To call create workspace view
        /// </summary>
        public void CreateWorkspaceCreationView()
        {
            this.workspaceCreationView = new CreateWorkspaceView(this);
        }

        public void CreateCloseExchangeView()
        {
            this.closeExchangeView = new CloseExchangeView(this);
        }

        /// <summary>
        /// Opens the  custom field values management view.
        /// </summary> 
        public void CreateApplyCustomFieldsView()
        {
            this.applyCustomFieldsView = new ApplyCustomFieldValuesView(this);
        }

        /// <summary>
        /// Opens the Copy Documents Wizard
        /// </summary>
        public void CopyDocWizard()
        {
            UploadDocumentWizardView wizardView = new UploadDocumentWizardView();
            // Opened modally without an owner. After it closes, a workspace-updated event is
            // raised only when the wizard sets ShowExchangeUpdater.
            wizardView.ShowDialog();

            //Check if any document is failed to upload
            if (wizardView.ShowExchangeUpdater)
                CommonData.Instance().RaiseWorkspaceUpdated(this, null);
        }

        /// <summary>
        /// Opens the custom field permissions view.
        /// </summary>
        public void CreateCustomFieldPermissionsView()
        {
            this.customFieldDefinationView = new CustomFieldDefinationView(this);
        }

       

        /// <summary>
        /// Opens the View to edit group member role
        /// </summary>
        public void CreateEditGroupMemberView()
        {
            this.editGroupMemberView = new EditGroupMemberView(this);
        }

        /// <summary>
        /// Creates the clone exchange view.
        /// </summary>
        public void CreateCloneExchangeView()
        {
            this.cloneExchangeView = new CloneExchangeView(this);
        }

        /// <summary>
        /// Creates the workspace settings view.
        /// </summary>
        public void CreateWorkspaceSettingsView()
        {
            this.workspaceSettingsView = new WorkspaceSettingsView(this);
        }

        /// <summary>
        /// Opens the Import Metadata Form
        /// </summary>
        public void CreateImportDocMetadataView()
        {
            this.importContentMetadataView = new ImportContentMetadataView(this, ImportObjectTypes.Content_Metadata);
        }

        /// <summary>
        /// Shows warning message with provided option text and  button text.
        /// </summary>
        public bool ShowWarningMessage(string errorMessage, string donotShowOptionText,
                               out bool donotShowOptionValue, string buttonOkText)
        {
            // The out flag receives the state of the "do not show" option, whichever button closes
            // the box. The method returns true only for OK.
            if (DialogResult.OK == ILMessageBox.Show(this, errorMessage,
                                Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, new string[] { buttonOkText }, donotShowOptionText, out donotShowOptionValue))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shows Confirm message with provided option text and  button text.
        /// </summary>
        public bool ShowConfirmationMessage(string errorMessage, string donotShowOptionText,
                               out bool donotShowOptionValue, string[] buttonsText)
        {
            // Like ShowWarningMessage, but with OK and Cancel buttons whose captions come from
            // buttonsText. Cancel returns false.
            if (DialogResult.OK == ILMessageBox.Show(this, errorMessage,
                                Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Warning, buttonsText, donotShowOptionText, out donotShowOptionValue))
            {
                return true;
            }
            return false;
        }
        #endregion

        public string UserFilter
        {
            get
            {
                // Returns null when the filter box's value is not a string, for example before
                // anything has been typed.
                return this.baredit_Filter.EditValue as string;
            }
        }

        public event EventHandler<EventArgs> SwitchViewMode;
        public event EventHandler<EventArgs> FilterUserList;

        /// <summary>
        /// Close the MainForm and subsequently all the open  child forms.
        /// </summary>
        public void CloseAllOpenForms()
        {            // Close the Main windows.
            // Closing the main form runs MainForm_FormClosing and MainForm_FormClosed with this
            // form as the sender.
            if (true != this.IsDisposed)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closes all child windows.
        /// </summary>
        /// <param name="parentform">form whose owned forms we need to close.</param>
        private void CloseAllOpenForms(Form parentform)
        {
            if (null != parentform && null != parentform.OwnedForms)
            {
                if (0 != parentform.OwnedForms.Length)
                {
                    // Depth first: each owned form's own owned forms are closed before the form
                    // itself. Forms that are already disposed are skipped.
                    foreach (Form childForm in parentform.OwnedForms)
                    {
                        if (null != childForm && true != childForm.IsDisposed)
                        {
                            this.CloseAllOpenForms(childForm);
                            childForm.Close();
                        }
                    }
                }
            }
        }

        private void ExchangeViewTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (null != this.SwitchViewMode)
            {
                this.SwitchViewMode(this, EventArgs.Empty);
            }
            // Keeps the two tab controls in step by index: Documents (0) shows the document
            // details page, and Users and Groups (1) shows the participant list. Both controls
            // rely on the designer's page order.
            this.DetailsTabControl.SelectedTabPageIndex = this.ExchangeViewTabControl.SelectedTabPageIndex;
        }

        private void UserFilter_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Copies the editor's current text into EditValue before notifying subscribers, so
            // UserFilter returns what was typed even before the edit is committed.
            this.baredit_Filter.EditValue = ((ButtonEdit)sender).Text;
            if (null != this.FilterUserList)
            {
                this.FilterUserList(this, EventArgs.Empty);
            }
        }

        private void UserFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers filtering. Other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                this.baredit_Filter.EditValue = ((ButtonEdit)sender).Text;
                if (null != this.FilterUserList)
                {
                    this.FilterUserList(this, EventArgs.Empty);
                }
            }
        }

        private void UserFilter_MouseDown(object sender, MouseEventArgs e)
        {
            // A mouse click raises a filter pass without copying the text first, so subscribers
            // see the last stored EditValue.
            if (null != this.FilterUserList)
            {
                this.FilterUserList(this, EventArgs.Empty);
            }
        }

        private void UserFilter_EditValueChanged(object sender, EventArgs e)
        {
            this.baredit_Filter.EditValue = ((ButtonEdit)sender).Text;
            if (null != this.FilterUserList)
            {
                this.FilterUserList(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Event handler handles the form's FormClosed   
        /// </summary>       
        public void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (AppClosed != null)
            {
                try
                {
                    if (sender == this)
                    {
                        // When the form itself has closed, subscribers receive args marked
                        // ApplicationExitCall. Other senders' args are passed through unchanged.
                        FormClosedEventArgs formCloseArgs = new FormClosedEventArgs(CloseReason.ApplicationExitCall);
                        this.AppClosed(sender, formCloseArgs);
                    }
                    else
                    {
                        AppClosed(sender, e);
                    }
                }
                catch (System.Net.Sockets.SocketException exception)
                {
                    // A socket error in a closed handler is reported and not rethrown.
                    ILCException.HandleException(exception);
                }

            }
        }

        #region IChildView implementation

        /// <summary>
        /// Show  a view to notify about session inactivity.This view then provides options to Ignore/Logout/Timer based auto logout.
        /// </summary>
        public void ShowSessionInactivityView()
        {
            //Show Balloon On System tray if the MIAV Window is not shown as soon as screen locked..
            if (this.SystemTray != null)
            {
                // The balloon appears before the modal dialog, so the user gets a notice even if
                // the dialog is not yet seen, for example while the screen is locked.
                this.SystemTray.ShowBalloonMsg(Properties.Resources.ITV_Title,
                                               Properties.Resources.ITV_Header);
            }
            //Flash -BW related 
            try
            {
                // Any failure while flashing the window is ignored, so the dialog below still
                // opens.
                Common.FlashWindow.Flash(this);
            }
            catch
            {
                //do nothing 
            }
            //Open the MIAV window...
            InactivityTimerView inactivityView = new InactivityTimerView();
            // Blocks until the inactivity dialog closes, then acts on its result. StaySignedIn is
            // checked before ExecuteLogout, and if neither is set nothing happens.
            inactivityView.ShowDialog(this);

            //Check user's choice next. 
            if (inactivityView.StaySignedIn)
            {
                // The presenter calls are marshalled onto this form's UI thread through Invoke.
                Invoke(new MethodInvoker(() =>
                {
                    this.mainViewPresenter.ContinueSessionUsage();
                }));
            }
            else if (inactivityView.ExecuteLogout)
            {
                Invoke(new MethodInvoker(() =>
                {
                    this.mainViewPresenter.ExecuteLogoutDueToInactivity();
                }));
            }
            return;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the dock manager and the skin manager created in
            // InitializeComponent. The rest of the controls are disposed through the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.menuContainer = new DevExpress.XtraEditors.PanelControl();
            this.menuView1 = new Lanvivio.Client.WSBClientV2.Menu.MenuView();
            this.wSBUIContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.LocalViewsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.MyComputerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.localFileSystemView1 = new Lanvivio.Client.WSBClientV2.LocalFileSystem.LocalFileSystemView();
            this.MySharepointTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspacePanel = new DevExpress.XtraEditors.PanelControl();
            this.workspaceViewContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.ExchangeViewTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DocumentsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspaceTreeView1 = new Lanvivio.Client.WSBClientV2.WorkspaceTree.WorkspaceTreeView();
            this.UsersTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.userGroupsTree = new ParticipantManager.Views.UserGroupsTree();
            this.DetailsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DocumentDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspaceDetailsView1 = new Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceDetailsView();
            this.UserDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.participantListView = new ParticipantManager.Views.ParticipantListView2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.baredit_Filter = new DevExpress.XtraEditors.ButtonEdit();
            this.workspaceListView1 = new Lanvivio.Client.WSBClientV2.WorkspaceList.WorkspaceListView();
            this.freezeStatusContainer = new DevExpress.XtraEditors.PanelControl();
            this.freezeStatusView1 = new Lanvivio.Client.WSBClientV2.FreezeStatus.FreezeStatusView();
            this.offlineModePanel = new DevExpress.XtraEditors.PanelControl();
            this.offlineModeView1 = new Lanvivio.Client.WSBClientV2.OfflineMode.OfflineModeView();
            this.toolBarContainer = new DevExpress.XtraEditors.PanelControl();
            this.workspaceToolbarView1 = new Lanvivio.Client.WSBClientV2.WorkspaceToolbar.WorkspaceToolbarView();
            this.statusContainer = new DevExpress.XtraEditors.PanelControl();
            this.applicationStatusView1 = new Lanvivio.Client.WSBClientV2.ApplicationStatus.ApplicationStatusView();
            this.dockMgrPreview = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanelPreview = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelPreviewContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.wsbSkinManager = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.menuContainer)).BeginInit();
            this.menuContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer.Panel1)).BeginInit();
            this.wSBUIContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer.Panel2)).BeginInit();
            this.wSBUIContainer.Panel2.SuspendLayout();
            this.wSBUIContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalViewsTabControl)).BeginInit();
            this.LocalViewsTabControl.SuspendLayout();
            this.MyComputerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspacePanel)).BeginInit();
            this.workspacePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer.Panel1)).BeginInit();
            this.workspaceViewContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer.Panel2)).BeginInit();
            this.workspaceViewContainer.Panel2.SuspendLayout();
            this.workspaceViewContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeViewTabControl)).BeginInit();
            this.ExchangeViewTabControl.SuspendLayout();
            this.DocumentsTabPage.SuspendLayout();
            this.UsersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsTabControl)).BeginInit();
            this.DetailsTabControl.SuspendLayout();
            this.DocumentDetailsTabPage.SuspendLayout();
            this.UserDetailsTabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baredit_Filter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freezeStatusContainer)).BeginInit();
            this.freezeStatusContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offlineModePanel)).BeginInit();
            this.offlineModePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarContainer)).BeginInit();
            this.toolBarContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusContainer)).BeginInit();
            this.statusContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrPreview)).BeginInit();
            this.dockPanelPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuContainer
            // 
            this.menuContainer.Controls.Add(this.menuView1);
            this.menuContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuContainer.Location = new System.Drawing.Point(0, 0);
            this.menuContainer.Name = "menuContainer";
            this.menuContainer.Size = new System.Drawing.Size(892, 58);
            this.menuContainer.TabIndex = 2;
            // 
            // menuView1
            // 
            this.menuView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuView1.FreezeStatus = false;
            this.menuView1.Location = new System.Drawing.Point(2, 2);
            this.menuView1.Name = "menuView1";
            this.menuView1.Size = new System.Drawing.Size(888, 54);
            this.menuView1.TabIndex = 0;
            // 
            // wSBUIContainer
            // 
            this.wSBUIContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wSBUIContainer.Horizontal = false;
            this.wSBUIContainer.Location = new System.Drawing.Point(0, 94);
            this.wSBUIContainer.Name = "wSBUIContainer";
            // 
            // wSBUIContainer.Panel1
            // 
            this.wSBUIContainer.Panel1.Controls.Add(this.LocalViewsTabControl);
            this.wSBUIContainer.Panel1.Text = "fileSystemContainerPanel";
            // 
            // wSBUIContainer.Panel2
            // 
            this.wSBUIContainer.Panel2.Controls.Add(this.workspacePanel);
            this.wSBUIContainer.Panel2.Controls.Add(this.freezeStatusContainer);
            this.wSBUIContainer.Panel2.Controls.Add(this.offlineModePanel);
            this.wSBUIContainer.Panel2.Text = "WorkspaceContainer";
            this.wSBUIContainer.Size = new System.Drawing.Size(892, 593);
            this.wSBUIContainer.SplitterPosition = 205;
            this.wSBUIContainer.TabIndex = 3;
            this.wSBUIContainer.Text = "splitContainerControl1";
            // 
            // LocalViewsTabControl
            // 
            this.LocalViewsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LocalViewsTabControl.Location = new System.Drawing.Point(0, 0);
            this.LocalViewsTabControl.Name = "LocalViewsTabControl";
            this.LocalViewsTabControl.SelectedTabPage = this.MyComputerTabPage;
            this.LocalViewsTabControl.Size = new System.Drawing.Size(892, 205);
            this.LocalViewsTabControl.TabIndex = 2;
            this.LocalViewsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.MyComputerTabPage,
            this.MySharepointTabPage});
            // 
            // MyComputerTabPage
            // 
            this.MyComputerTabPage.Controls.Add(this.localFileSystemView1);
            this.MyComputerTabPage.Name = "MyComputerTabPage";
            this.MyComputerTabPage.Size = new System.Drawing.Size(890, 174);
            this.MyComputerTabPage.Text = "My Computer";
            // 
            // localFileSystemView1
            // 
            this.localFileSystemView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localFileSystemView1.Location = new System.Drawing.Point(0, 0);
            this.localFileSystemView1.Name = "localFileSystemView1";
            this.localFileSystemView1.Size = new System.Drawing.Size(890, 174);
            this.localFileSystemView1.TabIndex = 0;
            // 
            // MySharepointTabPage
            // 
            this.MySharepointTabPage.Name = "MySharepointTabPage";
            this.MySharepointTabPage.Size = new System.Drawing.Size(890, 180);
            this.MySharepointTabPage.Text = "My SharePoint";
            // 
            // workspacePanel
            // 
            this.workspacePanel.Controls.Add(this.workspaceViewContainer);
            this.workspacePanel.Controls.Add(this.workspaceListView1);
            this.workspacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspacePanel.Location = new System.Drawing.Point(0, 74);
            this.workspacePanel.Name = "workspacePanel";
            this.workspacePanel.Size = new System.Drawing.Size(892, 304);
            this.workspacePanel.TabIndex = 1;
            // 
            // workspaceViewContainer
            // 
            this.workspaceViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceViewContainer.Location = new System.Drawing.Point(2, 2);
            this.workspaceViewContainer.Name = "workspaceViewContainer";
            // 
            // workspaceViewContainer.Panel1
            // 
            this.workspaceViewContainer.Panel1.Controls.Add(this.ExchangeViewTabControl);
            this.workspaceViewContainer.Panel1.Text = "WorkspaceTreeContainer";
            // 
            // workspaceViewContainer.Panel2
            // 
            this.workspaceViewContainer.Panel2.Controls.Add(this.DetailsTabControl);
            this.workspaceViewContainer.Panel2.Text = "WorkspaceDetailsViewContainer";
            this.workspaceViewContainer.Size = new System.Drawing.Size(888, 300);
            this.workspaceViewContainer.SplitterPosition = 210;
            this.workspaceViewContainer.TabIndex = 0;
            this.workspaceViewContainer.Text = "splitContainerControl1";
            this.workspaceViewContainer.Visible = false;
            // 
            // ExchangeViewTabControl
            // 
            this.ExchangeViewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExchangeViewTabControl.Location = new System.Drawing.Point(0, 0);
            this.ExchangeViewTabControl.Name = "ExchangeViewTabControl";
            this.ExchangeViewTabControl.SelectedTabPage = this.DocumentsTabPage;
            this.ExchangeViewTabControl.Size = new System.Drawing.Size(210, 300);
            this.ExchangeViewTabControl.TabIndex = 1;
            this.ExchangeViewTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DocumentsTabPage,
            this.UsersTabPage});
            this.ExchangeViewTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ExchangeViewTabControl_SelectedPageChanged);
            // 
            // DocumentsTabPage
            // 
            this.DocumentsTabPage.Controls.Add(this.workspaceTreeView1);
            this.DocumentsTabPage.Name = "DocumentsTabPage";
            this.DocumentsTabPage.Size = new System.Drawing.Size(208, 275);
            this.DocumentsTabPage.Text = "Documents";
            // 
            // workspaceTreeView1
            // 
            this.workspaceTreeView1.AllowCopy = false;
            this.workspaceTreeView1.AllowDrop = true;
            this.workspaceTreeView1.AllowPaste = false;
            this.workspaceTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceTreeView1.DocReportPath = null;
            this.workspaceTreeView1.KeyDownCheck = false;
            this.workspaceTreeView1.Location = new System.Drawing.Point(0, 0);
            this.workspaceTreeView1.Name = "workspaceTreeView1";
            this.workspaceTreeView1.Size = new System.Drawing.Size(208, 275);
            this.workspaceTreeView1.TabIndex = 0;
            // 
            // UsersTabPage
            // 
            this.UsersTabPage.Controls.Add(this.userGroupsTree);
            this.UsersTabPage.Name = "UsersTabPage";
            this.UsersTabPage.Size = new System.Drawing.Size(208, 285);
            this.UsersTabPage.Text = "Users && Groups";
            // 
            // userGroupsTree
            // 
            this.userGroupsTree.CurrentAction = Lanvivio.Common.AvailableActions.None;
            this.userGroupsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userGroupsTree.Location = new System.Drawing.Point(0, 0);
            this.userGroupsTree.Name = "userGroupsTree";
            this.userGroupsTree.Size = new System.Drawing.Size(208, 285);
            this.userGroupsTree.TabIndex = 0;
            // 
            // DetailsTabControl
            // 
            this.DetailsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsTabControl.Location = new System.Drawing.Point(0, 0);
            this.DetailsTabControl.Name = "DetailsTabControl";
            this.DetailsTabControl.SelectedTabPage = this.DocumentDetailsTabPage;
            this.DetailsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsTabControl.Size = new System.Drawing.Size(668, 300);
            this.DetailsTabControl.TabIndex = 1;
            this.DetailsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DocumentDetailsTabPage,
            this.UserDetailsTabPage});
            // 
            // DocumentDetailsTabPage
            // 
            this.DocumentDetailsTabPage.Controls.Add(this.workspaceDetailsView1);
            this.DocumentDetailsTabPage.Name = "DocumentDetailsTabPage";
            this.DocumentDetailsTabPage.Size = new System.Drawing.Size(666, 298);
            this.DocumentDetailsTabPage.Text = "xtraTabPage3";
            // 
            // workspaceDetailsView1
            // 
            this.workspaceDetailsView1.AllowCopy = false;
            this.workspaceDetailsView1.AllowPaste = false;
            this.workspaceDetailsView1.AutoSize = true;
            this.workspaceDetailsView1.ContentList = null;
            this.workspaceDetailsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceDetailsView1.KeyDownCheck = false;
            this.workspaceDetailsView1.Location = new System.Drawing.Point(0, 0);
            this.workspaceDetailsView1.MaximumSize = new System.Drawing.Size(1200, 1200);
            this.workspaceDetailsView1.Name = "workspaceDetailsView1";
            this.workspaceDetailsView1.Size = new System.Drawing.Size(666, 298);
            this.workspaceDetailsView1.TabIndex = 0;
            // 
            // UserDetailsTabPage
            // 
            this.UserDetailsTabPage.Controls.Add(this.participantListView);
            this.UserDetailsTabPage.Controls.Add(this.panel1);
            this.UserDetailsTabPage.Name = "UserDetailsTabPage";
            this.UserDetailsTabPage.Size = new System.Drawing.Size(666, 308);
            // 
            // participantListView
            // 
            this.participantListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantListView.Location = new System.Drawing.Point(0, 24);
            this.participantListView.Name = "participantListView";
            this.participantListView.Participants = null;
            this.participantListView.ShowGroupMemberRoles = true;
            this.participantListView.Size = new System.Drawing.Size(666, 284);
            this.participantListView.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.baredit_Filter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(666, 24);
            this.panel1.TabIndex = 1;
            // 
            // baredit_Filter
            // 
            this.baredit_Filter.Location = new System.Drawing.Point(447, 0);
            this.baredit_Filter.Name = "baredit_Filter";
            editorButtonImageOptions1.EnableTransparency = false;
            editorButtonImageOptions1.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.Search;
            this.baredit_Filter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.baredit_Filter.Size = new System.Drawing.Size(207, 24);
            this.baredit_Filter.TabIndex = 16;
            this.baredit_Filter.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.UserFilter_ButtonPressed);
            this.baredit_Filter.EditValueChanged += new System.EventHandler(this.UserFilter_EditValueChanged);
            this.baredit_Filter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserFilter_KeyDown);
            this.baredit_Filter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserFilter_MouseDown);
            // 
            // workspaceListView1
            // 
            this.workspaceListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceListView1.Location = new System.Drawing.Point(2, 2);
            this.workspaceListView1.Name = "workspaceListView1";
            this.workspaceListView1.Size = new System.Drawing.Size(888, 300);
            this.workspaceListView1.TabIndex = 1;
            this.workspaceListView1.Workspaces = null;
            // 
            // freezeStatusContainer
            // 
            this.freezeStatusContainer.Controls.Add(this.freezeStatusView1);
            this.freezeStatusContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.freezeStatusContainer.Location = new System.Drawing.Point(0, 40);
            this.freezeStatusContainer.Name = "freezeStatusContainer";
            this.freezeStatusContainer.Size = new System.Drawing.Size(892, 34);
            this.freezeStatusContainer.TabIndex = 2;
            this.freezeStatusContainer.Visible = false;
            // 
            // freezeStatusView1
            // 
            this.freezeStatusView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.freezeStatusView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freezeStatusView1.Location = new System.Drawing.Point(2, 2);
            this.freezeStatusView1.Name = "freezeStatusView1";
            this.freezeStatusView1.Size = new System.Drawing.Size(888, 30);
            this.freezeStatusView1.TabIndex = 0;
            // 
            // offlineModePanel
            // 
            this.offlineModePanel.Controls.Add(this.offlineModeView1);
            this.offlineModePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.offlineModePanel.Location = new System.Drawing.Point(0, 0);
            this.offlineModePanel.Name = "offlineModePanel";
            this.offlineModePanel.Size = new System.Drawing.Size(892, 40);
            this.offlineModePanel.TabIndex = 3;
            this.offlineModePanel.Visible = false;
            // 
            // offlineModeView1
            // 
            this.offlineModeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.offlineModeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offlineModeView1.Location = new System.Drawing.Point(2, 2);
            this.offlineModeView1.Name = "offlineModeView1";
            this.offlineModeView1.Size = new System.Drawing.Size(888, 36);
            this.offlineModeView1.TabIndex = 0;
            // 
            // toolBarContainer
            // 
            this.toolBarContainer.Controls.Add(this.workspaceToolbarView1);
            this.toolBarContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarContainer.Location = new System.Drawing.Point(0, 58);
            this.toolBarContainer.Name = "toolBarContainer";
            this.toolBarContainer.Size = new System.Drawing.Size(892, 50);
            this.toolBarContainer.TabIndex = 0;
            // 
            // workspaceToolbarView1
            // 
            this.workspaceToolbarView1.AutoSize = true;
            this.workspaceToolbarView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceToolbarView1.Location = new System.Drawing.Point(2, 2);
            this.workspaceToolbarView1.Name = "workspaceToolbarView1";
            this.workspaceToolbarView1.PreviousIndex = -1;
            this.workspaceToolbarView1.Size = new System.Drawing.Size(888, 46);
            this.workspaceToolbarView1.TabIndex = 0;
            // 
            // statusContainer
            // 
            this.statusContainer.Controls.Add(this.applicationStatusView1);
            this.statusContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusContainer.Location = new System.Drawing.Point(0, 687);
            this.statusContainer.Name = "statusContainer";
            this.statusContainer.Size = new System.Drawing.Size(892, 29);
            this.statusContainer.TabIndex = 4;
            // 
            // applicationStatusView1
            // 
            this.applicationStatusView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applicationStatusView1.Location = new System.Drawing.Point(2, 2);
            this.applicationStatusView1.Name = "applicationStatusView1";
            this.applicationStatusView1.Size = new System.Drawing.Size(888, 25);
            this.applicationStatusView1.TabIndex = 0;
            // 
            // dockMgrPreview
            // 
            this.dockMgrPreview.Form = this;
            this.dockMgrPreview.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelPreview});
            this.dockMgrPreview.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanelPreview
            // 
            this.dockPanelPreview.Controls.Add(this.dockPanelPreviewContainer);
            this.dockPanelPreview.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanelPreview.FloatLocation = new System.Drawing.Point(76, 212);
            this.dockPanelPreview.FloatSize = new System.Drawing.Size(691, 467);
            this.dockPanelPreview.ID = new System.Guid("3b049d64-8c9b-4251-aa31-a6a3290c6bc9");
            this.dockPanelPreview.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanelPreview.Name = "dockPanelPreview";
            this.dockPanelPreview.SavedIndex = 0;
            this.dockPanelPreview.Size = new System.Drawing.Size(691, 467);
            this.dockPanelPreview.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanelPreview.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockPanel1_ClosingPanel);
            // 
            // dockPanelPreviewContainer
            // 
            this.dockPanelPreviewContainer.Location = new System.Drawing.Point(2, 24);
            this.dockPanelPreviewContainer.Name = "dockPanelPreviewContainer";
            this.dockPanelPreviewContainer.Size = new System.Drawing.Size(687, 441);
            this.dockPanelPreviewContainer.TabIndex = 0;
            // 
            // MainForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 716);
            this.Controls.Add(this.wSBUIContainer);
            this.Controls.Add(this.toolBarContainer);
            this.Controls.Add(this.menuContainer);
            this.Controls.Add(this.statusContainer);
            this.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IconOptions.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.menuContainer)).EndInit();
            this.menuContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer.Panel1)).EndInit();
            this.wSBUIContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer.Panel2)).EndInit();
            this.wSBUIContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer)).EndInit();
            this.wSBUIContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LocalViewsTabControl)).EndInit();
            this.LocalViewsTabControl.ResumeLayout(false);
            this.MyComputerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspacePanel)).EndInit();
            this.workspacePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer.Panel1)).EndInit();
            this.workspaceViewContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer.Panel2)).EndInit();
            this.workspaceViewContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer)).EndInit();
            this.workspaceViewContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeViewTabControl)).EndInit();
            this.ExchangeViewTabControl.ResumeLayout(false);
            this.DocumentsTabPage.ResumeLayout(false);
            this.UsersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsTabControl)).EndInit();
            this.DetailsTabControl.ResumeLayout(false);
            this.DocumentDetailsTabPage.ResumeLayout(false);
            this.DocumentDetailsTabPage.PerformLayout();
            this.UserDetailsTabPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baredit_Filter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freezeStatusContainer)).EndInit();
            this.freezeStatusContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.offlineModePanel)).EndInit();
            this.offlineModePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolBarContainer)).EndInit();
            this.toolBarContainer.ResumeLayout(false);
            this.toolBarContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusContainer)).EndInit();
            this.statusContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrPreview)).EndInit();
            this.dockPanelPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container for non-visual components, such as dockMgrPreview and wsbSkinManager, that are
        /// released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl menuContainer;
        private DevExpress.XtraEditors.SplitContainerControl wSBUIContainer;
        private DevExpress.XtraEditors.PanelControl workspacePanel;
        private DevExpress.XtraEditors.PanelControl statusContainer;
        private DevExpress.XtraEditors.SplitContainerControl workspaceViewContainer;
        private DevExpress.XtraBars.Docking.DockManager dockMgrPreview;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelPreview;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanelPreviewContainer;
        private DevExpress.XtraEditors.PanelControl freezeStatusContainer;
        private DevExpress.LookAndFeel.DefaultLookAndFeel wsbSkinManager;
        private DevExpress.XtraEditors.PanelControl offlineModePanel;
        private DevExpress.XtraEditors.PanelControl toolBarContainer;
        private Lanvivio.Client.WSBClientV2.Menu.MenuView menuView1;
        private Lanvivio.Client.WSBClientV2.LocalFileSystem.LocalFileSystemView localFileSystemView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceTree.WorkspaceTreeView workspaceTreeView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceDetailsView workspaceDetailsView1;
        private Lanvivio.Client.WSBClientV2.OfflineMode.OfflineModeView offlineModeView1;
        private Lanvivio.Client.WSBClientV2.FreezeStatus.FreezeStatusView freezeStatusView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceToolbar.WorkspaceToolbarView workspaceToolbarView1;
        private Lanvivio.Client.WSBClientV2.ApplicationStatus.ApplicationStatusView applicationStatusView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceList.WorkspaceListView workspaceListView1;
        /// <summary>
        /// Holds My Computer and My SharePoint. Load removes or re-adds the SharePoint page
        /// depending on the ShowSharePointView setting.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl LocalViewsTabControl;
        private DevExpress.XtraTab.XtraTabPage MyComputerTabPage;
        private DevExpress.XtraTab.XtraTabPage MySharepointTabPage;
        private ParticipantManager.Views.UserGroupsTree userGroupsTree;
        private ParticipantManager.Views.ParticipantListView2 participantListView;
        /// <summary>
        /// Left-hand tab control (Documents, Users and Groups). Its selected index drives
        /// DetailsTabControl and SwitchViewMode.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl ExchangeViewTabControl;
        private DevExpress.XtraTab.XtraTabPage DocumentsTabPage;
        private DevExpress.XtraTab.XtraTabPage UsersTabPage;
        /// <summary>
        /// The right-hand details pages have no visible header and are switched only by
        /// ExchangeViewTabControl_SelectedPageChanged.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl DetailsTabControl;
        private DevExpress.XtraTab.XtraTabPage DocumentDetailsTabPage;
        private DevExpress.XtraTab.XtraTabPage UserDetailsTabPage;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The participant filter box. Its value is read through UserFilter, and its four handlers
        /// raise FilterUserList.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit baredit_Filter;
    }
}
