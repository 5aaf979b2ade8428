/*
 * Hosts the main window of the workspace client. The constructor shows a splash screen, builds the
 * designer layout, creates the system tray view and a MainViewPresenter bound to this form, and
 * the Load handler finishes setup and closes the splash. The form acts as the IMainView and passes
 * user and lifecycle actions on as events (MainLoad, AppClosing, AppClosed, RefreshWorkslist,
 * FilterUserList and others) instead of handling them itself. The workspace area holds either a
 * workspace list or a split view of tree tabs and detail tabs, and the two tab controls are kept
 * on the same index. WndProc handles custom Win32 messages that bring the window forward or open a
 * workspace by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.LinkedFolder;
using Lanvivio.Client.WSBClientV2.Permissions;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.PreviewPane;
using Lanvivio.Client.WSBClientV2.Splash;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Client.SystemTray;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.ConfigManagerUI;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Client.FileSplit.UI;
using System.Net.NetworkInformation;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.WSBClientV2.UnProtectedItems;
using Lanvivio.Client.WSBClientV2.CustomFields;
using Lanvivio.Client.WSBClientV2.WorkspaceManagement;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings;

namespace Lanvivio.Client.WSBClientV2
{
    public partial class MainForm : XtraForm, IMainView
    {
        #region Private Variables
        /// <summary>
        /// Created in the constructor with this form passed in, after the system tray view has been
        /// created.
        /// </summary>
        private MainViewPresenter mainViewPresenter;

        /// <summary>
        /// Set through PreviewDocView and added to the floating preview dock panel during Load.
        /// </summary>
        private IPreviewPaneView previewDocView;
        /// <summary>
        /// Created in the constructor and used by ShowBalloonMsg, OnReLogin, WndProc and the Load
        /// handler.
        /// </summary>
        private IWSBSystemTrayView m_sysTray = null;
        /// <summary>
        /// Shown at the start of the constructor and closed near the end of MainForm_Load by
        /// closeSplashScreen.
        /// </summary>
        private SplashScreenView splashView;
        /// <summary>
        /// Each of these views is built by its matching Create method with this form passed in, and
        /// is kept in its field. The form never shows them itself.
        /// </summary>
        private BrowseWorkspaceView workspaceBrowserView;
        private UploadComparisionView uploadComparisionView;
        private PermissionsOverview permissionsViewer = null;
        private GroupPermissionsView groupPermissionsViewer = null;
        /// <summary>
        /// Created on the first ShowDistributions call and reused by every later call.
        /// </summary>
        private MainScreen mainScreen = null;
        /// <summary>
        /// Static reference to the most recently constructed MainForm. It is assigned at the start
        /// of the constructor and read through WSBMainForm.
        /// </summary>
        private static System.Windows.Forms.Form m_mainForm = null;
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
        private ParticipantManager.Views.EditGroupMemberView editGroupMemberView;
        private ImportCustomFieldsView importCustomFieldsView;

        #endregion

        #region Events

        /// <summary>
        /// Each raise below checks for null first, so none of these events needs a subscriber.
        /// </summary>
        public event EventHandler<EventArgs> MainLoad;
        public event EventHandler<FormClosingEventArgs> AppClosing;
        public event EventHandler<FormClosedEventArgs> AppClosed;
        public event EventHandler<EventArgs> RefreshWorkslist;
        public event EventHandler<EventArgs> MainFormDeactivate;
        public event EventHandler<EventArgs> SwitchViewMode;
        public event EventHandler<EventArgs> FilterUserList;

        #endregion

        #region Properties

        /// <summary>
        ///     WSB main form.
        /// </summary>
        public static System.Windows.Forms.Form WSBMainForm
        {
            // Null until a MainForm has been constructed.
            get { return m_mainForm; }
        }

        /// <summary>
        ///     Workspace List View Presenter
        /// </summary>
        public WorkspaceList.WorkspaceListViewPresenter WorkspaceListViewPresenter
        {
            get
            {
                // Hands out the presenter owned by the embedded workspace list view, so callers
                // reach the list through this form.
                return this.workspaceListView1.workspaceListViewPresenter;
            }
        }

        /// <summary>
        ///     Gets/Sets the VAlue for PreviewPane
        /// </summary>
        public IPreviewPaneView PreviewDocView
        {
            get { return previewDocView; }
            set
            {
                // The value has to derive from Control, because it is cast so it can fill the dock
                // panel container that Load adds it to.
                previewDocView = value;
                (previewDocView as System.Windows.Forms.Control).Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        ///     Gets the SysTray.
        /// </summary>
        public IWSBSystemTrayView SystemTray
        {
            get { return m_sysTray; }
        }

        /// <summary>
        ///     Enable/Disable WSB mainform.
        /// </summary>
        public bool EnableMainForm
        {
            // Write-only. Disabling the form blocks input to every child control it hosts.
            set { this.Enabled = value; }
        }

        public string CurrentSkin
        {
            set
            {
                // Null or empty skin names are ignored, so the current skin stays in place.
                if (!String.IsNullOrEmpty(value))
                {
                    wsbSkinManager.LookAndFeel.SkinName = value;
                }
            }
        }

        /// <summary>
        ///     Initialize WSB mainform.
        /// </summary>
        public MainForm()
        {
            // Resource strings follow the thread's current culture, and this is set before any
            // localized text below is read.
            Resources.Culture = Thread.CurrentThread.CurrentCulture;
            m_mainForm = this;
            // The splash is shown before the layout is built. DoEvents lets it paint before
            // InitializeComponent and the setup below run.
            showSplashScreen();
            System.Windows.Forms.Application.DoEvents();
            InitializeComponent();
            // The designer starts the form minimized. It stays hidden until ShowWSBClient sets
            // Visible to true.
            this.Visible = false;
            DevExpress.Utils.Paint.XPaint.ForceGDIPlusPaint();
            // The tray view is created before the presenter. Its notify thread is started after
            // PDF library setup.
            m_sysTray = new WSBSystemTrayView();
            mainViewPresenter = new MainViewPresenter(this);
            PDFLib.InitPDFLib();
            this.m_sysTray.Presenter.StartStopNotifyThread(true);
            // These lines replace the designer's fixed tab captions with localized resource
            // strings.
            this.MyComputerTabPage.Text = Resources.FST_MyComputer;
            this.MySharepointTabPage.Text = Resources.FST_MySharePoint;
            this.DocumentsTabPage.Text = Resources.WTV_Documents;
            this.UsersTabPage.Text = Resources.WTV_Participants;
        }

        /// <summary>
        ///     Shows or Hides offline mode view
        /// </summary>
        public void ShowOrHideOfflineModeView()
        {
            // The offline banner is shown exactly when the offline view's presenter reports
            // offline mode, and hidden otherwise.
            this.offlineModePanel.Visible = this.offlineModeView1.Presenter.IsOfflineMode();
        }

        public void HideOfflineModeView()
        {
			// The banner stays visible only while that presenter reports reordered contents.
			// Otherwise it is hidden.
			this.offlineModePanel.Visible = this.offlineModeView1.Presenter.IsContentsReordered();
		}

		/// <summary>
		///     Toggles freeze status view
		/// </summary>
		public void ToggleFreezeStatusView(bool show)
        {
            // The freeze banner starts hidden because of the designer setting and only changes
            // through this call.
            freezeStatusContainer.Visible = show;
        }

        /// <summary>
        ///     Show Balloon Message from System Tray
        /// </summary>
        /// <param name="title">Title</param>
        /// <param name="msg">Msg</param>
        public void ShowBalloonMsg(string title, string msg)
        {
            // Does nothing when no tray view exists.
            if (m_sysTray != null)
            {
                m_sysTray.ShowBalloonMsg(title, msg);
            }
        }

        /// <summary>
        ///     Show Workspace Content view.
        /// </summary>
        public void ShowWorkspaceView(bool showParticipants)
        {
            // Index 1 is the users page and 0 the documents page. Changing the page fires
            // ExchangeViewTabControl_SelectedPageChanged, which raises SwitchViewMode and moves
            // the details tabs to the same index.
            workspaceViewContainer.Visible = true;
            this.ExchangeViewTabControl.SelectedTabPageIndex = showParticipants ? 1 : 0;
            workspaceListView1.Visible = false;
        }

        /// <summary>
        ///     Show Workspace List view.
        /// </summary>
        public void ShowWorkspaceListView()
        {
            // The two layouts exclude each other: each Show method makes one of them visible and
            // hides the other.
            workspaceViewContainer.Visible = false;
            workspaceListView1.Visible = true;
        }

        /// <summary>
        ///     Toggle File System View
        /// </summary>
        bool visible = true;
        /// <summary>
        /// The visible field records whether the file system pane was last shown. It starts as
        /// true, so the call at the end of Load flips it to false and, with both panels showing,
        /// collapses the split to its lower panel.
        /// </summary>
        public void ToggleFileSystemView()
        {
            bool ShowSP = false;
            // If ShowSharePointView is missing or not a boolean, TryParse leaves ShowSP false and
            // the collapse path below runs. When it is true, the call only switches between the
            // two local tabs and never hides the pane.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("ShowSharePointView"), out ShowSP);
            if (ShowSP)
            {
                if (this.LocalViewsTabControl.SelectedTabPage == this.MyComputerTabPage)
                {
                    this.LocalViewsTabControl.SelectedTabPage = this.MySharepointTabPage;
                }
                else
                {
                    this.LocalViewsTabControl.SelectedTabPage = this.MyComputerTabPage;
                }
                return;
            }

            // Example: visible is true, the users page is not shown and both panels are visible.
            // visible becomes false and only Panel2 remains, which hides the file system. The next
            // call flips visible back to true and shows both panels.
            visible = !visible;

            // While the users page is showing, the pane is forced hidden. The exception is when
            // the next check finds it already collapsed.
            if (this.UsersTabPage.Visible)
                visible = false;

            // A collapsed pane is always reopened here, whatever visible held, and visible is set
            // to match.
            if (this.wSBUIContainer.PanelVisibility == DevExpress.XtraEditors.SplitPanelVisibility.Panel2)
            {
                this.wSBUIContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                visible = true;
            }
            else
            {
                this.wSBUIContainer.PanelVisibility = visible ? DevExpress.XtraEditors.SplitPanelVisibility.Both :
                                                                DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            }

            // The embedded local file system view follows the final value of visible.
            localFileSystemView1.Visible = visible;
        }

        /// <summary>
        ///     Login through WSB
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">e object</param>
        public void OnReLogin(object sender, EventArgs e)
        {
            // Resetting visible means that, with the SharePoint view off and both panels shown,
            // the next ToggleFileSystemView call hides the file system pane.
            visible = true;
            string partnerIdpId = string.Empty;
            // partnerIdpId is filled only on the older auth path. The IAM redirect URL takes
            // priority over the SSO partner id, and the value stays empty when both are blank.
            if (CommonUtilities.IsNewIAMAuthServiceAvailable == false)
            {
                if (!String.IsNullOrEmpty(CommonUtilities.IAMSSORedirectUrl))
                {
                    partnerIdpId = CommonUtilities.IAMSSORedirectUrl;
                }
                else if (!String.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId))
                {
                    partnerIdpId = CommonUtilities.SsoPartnerIdpId;
                }
            }

            Lanvivio.Client.ClientCommon.LoginPopUp dialog = null;
            // With the new IAM service, a non-empty id is used first. Otherwise the signed-in
            // user's display name is used when known, and failing that a plain popup. The older
            // path uses the id when present, else the two-flag constructor.
            if (CommonUtilities.IsNewIAMAuthServiceAvailable == true)
            {
                if (!String.IsNullOrEmpty(partnerIdpId))
                {
                    dialog = new ClientCommon.LoginPopUp(partnerIdpId);
                }
                else
                {
                    string userDisplayName = String.Empty;
                    if (AbstractController.m_instance != null && AbstractController.m_instance.User != null)
                    {
                        IUser user = AbstractController.m_instance.User;
                        if (user != null && !String.IsNullOrEmpty(user.DisplayName))
                        {
                            userDisplayName = user.DisplayName;
                        }
                    }
                    if (!String.IsNullOrEmpty(userDisplayName)) {
                        dialog = new ClientCommon.LoginPopUp(userDisplayName);
                    }
                    else    
                    {
                        dialog = new ClientCommon.LoginPopUp();
                    }
                }
            }
            else if(!string.IsNullOrEmpty(partnerIdpId))
            {
                dialog = new ClientCommon.LoginPopUp(partnerIdpId);
            }
            else
            {
                dialog = new Lanvivio.Client.ClientCommon.LoginPopUp(true,true);
            }
           
            // Any result other than OK leaves the form and tray state unchanged.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                Program.SetUserLangauge();
				// The controller's User can be null here, so ClientManager.GetUser is tried next.
				// Analytics start only when a user is found.
				IUser user = AbstractController.m_instance.User;
				if(user==null)
					user = ((ClientManager)AbstractController.m_instance).GetUser;
				if (user != null)
				{
					user.StartAnalytics();
				}
				// From this point on, WndProc's WM_SHOWWSB handling shows the window instead of
				// raising a reconnect.
				this.SystemTray.Connected = true;
				if (RefreshWorkslist != null)
                {
                    RefreshWorkslist(sender, e);
                }
                ShowWSBClient();
            }
        }

        /// <summary>
        /// Process Win32 Messages. whenever user double clicks the WSB shortcut when it is already opened
        /// </summary>
        /// <param name="m">Message line</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //Check if WSB takes user is logged in else 
            //show login popup to take user credentials
            if (m.Msg == Win32NativeMethods.WM_SHOWWSB)
            {
                // When the tray is not connected, a reconnect is raised through CommonData instead
                // of showing the window.
                if (!SystemTray.Connected)
                {
                    ClientCommon.CommonData.Instance().RaiseReconnect(this, null);
                }
                else
                {
                    ShowWSBClient();
                }
            }
            else if (m.Msg == Win32NativeMethods.WM_SHOWWSB_OPEN_WS)//check if user nees to open WS else just open WSB
            {
                // WParam carries a workspace id and LParam a view mode flag. Example: with WParam
                // 42 and LParam 2, the window is shown, workspace 42 is opened if the user has it,
                // and view mode is toggled with true. LParam 1 passes false, and 0 leaves the mode
                // alone.
                long longWsId = 0;
                int longPrivate = 0;

                try
                {
                    IntPtr ip = m.WParam;
                    longWsId = m.WParam.ToInt64();

                    IntPtr ipPrivate = m.LParam;
                    longPrivate = m.LParam.ToInt32();

                    // The window is shown before the lookup, so it appears even when the id is 0
                    // or unknown.
                    ShowWSBClient();

                    if (longWsId > 0)
                    {
                        // The id is looked up as a string in the current user's workspaces, and an
                        // unknown id gives null, so nothing is opened. Any exception here, such as
                        // one caused by a missing user, goes to ILCException.HandleException in
                        // the catch below.
                        IWorkspace workspace = (AbstractController.m_instance as ClientManager).User.GetWorkspaceById(longWsId.ToString());
                        if (workspace != null)
                        {
                            ClientCommon.CommonData.Instance().RaiseBeginOpenWorkspace(this, new BaseUI.WorkspaceEventArgs(workspace));
                        }
                    }

                    if (longPrivate > 0)
                    {
                        ClientCommon.CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(longPrivate == 2 ? true : false));
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                }
            }

            // Every message, handled here or not, still reaches the base window procedure.
            base.WndProc(ref m);
        }

        /// <summary>
        ///     Show the WSB Client
        /// </summary>
        public void ShowWSBClient()
        {
            // A minimized window is restored to normal. A normal or maximized window keeps its
            // state.
            this.Visible = true;

            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            // Turning TopMost on and straight off again brings the window to the front without
            // leaving it always on top.
            this.TopMost = true;
            this.TopMost = false;
        }

        /// <summary>
        ///     Show prompt for workspace in queue
        /// </summary>
        /// <param name="workspace">Workspace Object</param>
        public bool PromptInQueue(IWorkspace workspace)
        {
            // The resource format receives the workspace display name and two line breaks that
            // form a blank line. The method returns true only when OK is pressed.
            String msg = String.Format(CultureInfo.CurrentCulture, Resources.MVP_WorkspaceInQueue, workspace.DisplayName,
                                       Environment.NewLine + Environment.NewLine);

            if (DialogResult.OK == ILMessageBox.Show(this, msg, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///     Shows a warning messag having a do not show me option checkbox.
        /// </summary>
        /// <param name="errorMessage">Message displayed in dialog</param>
        /// <param name="donotShowOptionText">Caption for checkbox</param>
        /// <param name="donotShowOptionValue">Return checkbox clicked or not</param>
        /// <param name="buttonOkText">Button OK Text</param>
        /// <returns></returns>
        public bool ShowWarningMessage(String errorMessage, String donotShowOptionText,
                                       out bool donotShowOptionValue, String buttonOkText)
        {
            // Only one button is offered, labelled with buttonOkText. The checkbox state is
            // returned through donotShowOptionValue, whatever the dialog result.
            return (DialogResult.OK == ILMessageBox.Show(this, errorMessage, ILResources.ILWorkspaceBuilder,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, new String[] { buttonOkText },
                                                         donotShowOptionText, out donotShowOptionValue));
        }

        /// <summary>
        /// Shows an Ok/Cancel Message Box
        /// </summary>
        /// <param name="errorMessage">Message displayed in dialog</param>
        /// <param name="donotShowOptionText">Caption for checkbox</param>
        /// <param name="donotShowOptionValue">Return checkbox clicked or not</param>
        /// <param name="buttonsText">Button Text Array</param>
        /// <returns></returns>
        public bool ShowConfirmationMessage(String errorMessage, String donotShowOptionText,
                                       out bool donotShowOptionValue, String[] buttonsText)
        {
            // Works like ShowWarningMessage but offers OK and Cancel, labelled from buttonsText.
            // Returns true only for OK.
            return (DialogResult.OK == ILMessageBox.Show(this, errorMessage, ILResources.ILWorkspaceBuilder,
                                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, buttonsText,
                                                         donotShowOptionText, out donotShowOptionValue));
        }

        public string UserFilter
        {
            // Returns null when the edit value is null or not a string.
            get { return this.baredit_Filter.EditValue as string; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles MainForm Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form loads once; Mono raises Load again for each new window handle.
            this.Load -= new EventHandler(this.MainForm_Load);
            // The tray menu is disabled while MainLoad subscribers run and is enabled again only
            // after the preview control has been docked.
            this.m_sysTray.EnableMenu = false;

            if (CommonUtilities.IsFileSplitEnabled)
            {
                // The window title depends on whether file split is enabled.
                this.Text = ILResources.ILWorkspaceBuilderWithFS;
            }
            else
            {
                this.Text = ILResources.ILWorkspaceBuilder;
            }
            if (this.MainLoad != null)
            {
                // The preview view is docked after MainLoad has run, so previewDocView needs to be
                // set through PreviewDocView by then.
                this.MainLoad(sender, e);
            }

            // Add Preview Control to Dock Panel
            this.dockPanelPreviewContainer.Controls.Add(previewDocView as System.Windows.Forms.Control);

            this.m_sysTray.EnableMenu = true;

            // Localize all grids
            DevExpress.XtraEditors.Controls.Localizer.Active = new MenuLocalizer();

            // Both localizers are static and process-wide, so they apply to every DevExpress
            // editor and grid shown afterwards.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new GridCustomLocalizer();

            bool ShowSP = false;
            // This is the same setting ToggleFileSystemView reads. When it is true, tab headers
            // are shown, the SharePoint page is added if missing and its site view is created
            // once. Otherwise headers are hidden and the page is removed, which leaves only My
            // Computer.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("ShowSharePointView"), out ShowSP);
            if (ShowSP)
            {
                this.LocalViewsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                if (this.LocalViewsTabControl.TabPages != null && !this.LocalViewsTabControl.TabPages.Contains(MySharepointTabPage))
                    this.LocalViewsTabControl.TabPages.Add(this.MySharepointTabPage);
                // The site view of the tab reads the configured site collection when it is made.
                if (this.spSiteView1 == null)
                {
                    // Created only once. Later loads find the field set and reuse the existing
                    // view.
                    this.spSiteView1 = new Lanvivio.Client.WSBClientV2.SharePointSiteView.SPSiteView();
                    this.spSiteView1.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.MySharepointTabPage.Controls.Add(this.spSiteView1);
                }
            }
            else
            {
                this.LocalViewsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                if (this.LocalViewsTabControl.TabPages != null && this.LocalViewsTabControl.TabPages.Contains(MySharepointTabPage))
                    this.LocalViewsTabControl.TabPages.Remove(this.MySharepointTabPage);

            }

            // My Computer is selected first, so with SharePoint on the toggle below switches to
            // the SharePoint tab. With SharePoint off, the toggle collapses the file system pane
            // instead.
            this.LocalViewsTabControl.SelectedTabPage = this.MyComputerTabPage;
            // closeSplashScreen restores the normal window state and the taskbar entry before the
            // pane is toggled.
            closeSplashScreen();
            ToggleFileSystemView();
        }

        /// <summary>
        ///  Handle panel closing event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void dockPanel1_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            // Closing the floating preview only hides it. Cancelling the close keeps the panel and
            // its preview control alive so they can be shown again.
            dockPanelPreview.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            e.Cancel = true;
        }

        /// <summary>
        /// Handles MainForm on closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no AppClosing subscriber, closing goes ahead untouched.
            if (AppClosing != null)
            {
                try {
                    // When the user closes from the tray, every form owned by this one is closed
                    // first, depth first.
                    if (sender is WSBSystemTrayView)
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            CloseAllOpenForms(this);
                        }
                    }
                    if (sender == this)
                    {
                        // For the form's own FormClosing, subscribers get fresh args with
                        // ApplicationExitCall instead of the real reason. Their Cancel value is
                        // then copied back to the real event. Other senders pass e through
                        // unchanged.
                        FormClosingEventArgs OutputEventArgs = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
                        AppClosing(sender, OutputEventArgs);
                        e.Cancel = OutputEventArgs.Cancel;
                    }
                    else
                    {
                        AppClosing(sender, e);
                    }                
                }
                catch (System.Net.Sockets.SocketException sex)
                {
                    // A socket failure while closing is reported, and the close is allowed to
                    // proceed.
                    ILCException.HandleException(sex);
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Shows Splash screen
        /// </summary>
        private void showSplashScreen()
        {
            // The form stays out of the taskbar until closeSplashScreen puts it back.
            this.ShowInTaskbar = false;
            splashView = new SplashScreenView();
            splashView.Show();
        }

        /// <summary>
        /// Closes splash screen
        /// </summary>
        private void closeSplashScreen()
        {
            if (this.splashView != null)
            {
                this.splashView.Close();
            }
            // This undoes the Minimized start state set by the designer.
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }

        /// <summary>
        /// Handles MainForm deactivate event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (MainFormDeactivate != null)
            {
                // Raised with this form as sender, whatever sender the Deactivate event carried.
                MainFormDeactivate(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Shows Distribution View
        /// </summary>
        public void ShowDistributions()
        {

            ClientManager controller = null;
            // The controller must be a ClientManager with a user, because its User is used both
            // before and after the dialog.
            controller = AbstractController.m_instance as ClientManager;
            try
            {
                // File split mode stays on for the whole modal dialog and is switched off in
                // finally, even when the dialog throws.
                controller.User.SetFileSplitMode(true);
                if (mainScreen == null)
                {
                    mainScreen = new MainScreen();
                }
                if (mainScreen != null)
                {
                    // Postings are refreshed before every show, because the screen object is kept
                    // between calls.
                    mainScreen.RefreshPostings();
                    mainScreen.WindowState = FormWindowState.Normal;
                    mainScreen.ShowDialog(this);
                }
            }
            finally
            {
                controller.User.SetFileSplitMode(false);
            }
        }

        /// <summary>
        ///     Shows Personalization Settings
        /// </summary>
        public void ShowPMSettings()
        {
            // Opens the configuration dialog modally with the LDAP adapter and the current user's
            // name, marked as a child launch.
            ConfigManagerUI.MainForm frm = new ConfigManagerUI.MainForm(AdapterType.LDAP, AbstractController.m_instance.User.Name) { IsChildLaunch = true };
            frm.ShowDialog(this);
        }

        /// <summary>
        ///     Adding Container to the Workspace Browser
        /// </summary>
        public void CreateWorkspaceBrowser()
        {
            // Each Create method builds a new view with this form passed in and replaces whatever
            // the field held before.
            workspaceBrowserView = new BrowseWorkspaceView(this);
        }

        /// <summary>
        /// Create Upload View
        /// </summary>
        public void CreateUploadComparisonView()
        {
            uploadComparisionView = new UploadComparisionView(this);
        }

        /// <summary>
        /// Create permission View
        /// </summary>
        public void CreatePermissionsView()
        {
            permissionsViewer = new PermissionsOverview(this);
        }

        /// <summary>
        /// Create Linked Folder view
        /// </summary>
        public void CreateLinkedFolderView()
        {
            linkedFolderView = new LinkedFolderView(this);
        }

        /// <summary>
        /// Create Permission View
        /// </summary>
        public void CreateGroupPermissionsView()
        {
            groupPermissionsViewer = new GroupPermissionsView(this, null);
        }

        /// <summary>
        /// Create custom field view.
        /// </summary>
        public void CreateCustomFieldsView()
        {
            customFieldsView = new CustomFieldsManagementView(this);
        }

        /// <summary>
        /// Create import custom field view.
        /// </summary>
        public void CreateImportCustomFieldsView()
        {
            importCustomFieldsView = new ImportCustomFieldsView(this);
        }

        /// <summary>
        /// Create import my content metadata view.
        /// </summary>
        public void CreateImportContentMetadataView()
        {
            // The view is set up for documents through ImportObjectTypes.Documents.
            importContentMetadataView = new ImportContentMetadataView(this, ImportObjectTypes.Documents);
        }

        /// <summary>
        /// Create UnProtected view
        /// </summary>
        public void CreateUnProtectedItemsView()
        {
            unProtectedItemsView = new UnProtectedItemsView(this);
        }

        /// <summary>
        /// Create List View Options View
        /// </summary>
        public void CreateListViewOptionsView()
        {
            listViewOptionsView = new ListViewOptionsView(this);
        }

        /// <summary>
        /// create workspace view
        /// </summary>
        public void CreateWorkspaceCreationView()
        {
            workspaceCreationView = new CreateWorkspaceView(this);
        }

        /// <summary>
        /// create apply Custom Field view
        /// </summary>
        public void CreateApplyCustomFieldsView()
        {
            applyCustomFieldsView = new ApplyCustomFieldValuesView(this);
        }

        /// <summary>
        /// create UploadDocumentWiz View
        /// </summary>
        public void CopyDocWizard()
        {
          // The wizard runs modally with no owner. A workspace update is raised afterwards only
          // when the wizard sets ShowExchangeUpdater.
          UploadDocumentWizardView copyUploadDocView =new UploadDocumentWizardView();            
          copyUploadDocView.ShowDialog();
          if (copyUploadDocView.ShowExchangeUpdater)
            {
               CommonData.Instance().RaiseWorkspaceUpdated(this, null);
          }
        }

        public void CreateCustomFieldPermissionsView()
        {
            customFieldDefinationView = new CustomFieldDefinationView(this);
        }

        public void CreateEditGroupMemberView()
        {
            editGroupMemberView = new ParticipantManager.Views.EditGroupMemberView(this);
        }

        public void CreateCloneExchangeView()
        {
            cloneExchangeView = new CloneExchangeView(this);
        }

        public void CreateWorkspaceSettingsView()
        {
            workspaceSettingsView = new WorkspaceSettingsView(this);
        }

        public void CreateImportDocMetadataView()
        {
            importContentMetadataView = new ImportContentMetadataView(this, ImportObjectTypes.Documents);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Provides the functionality to close all previously opened parent and child forms then only current is closed.
        /// </summary>
        public void CloseAllOpenForms()
        {
            // An already disposed form is skipped. This overload closes only this form. The
            // owned-form sweep is done by the private overload called from FormClosing.
            if (!this.IsDisposed)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Provides the functionality to close all previously opened parent and child forms then only current is closed.
        /// </summary>
        /// <param name="parentform">Parent form passed for closing all its child forms and forms owned bt child form.</param>
        private void CloseAllOpenForms(System.Windows.Forms.Form parentform)
        {
            // Recursion closes grandchildren before their owner. Example: if A owns B and B owns
            // C, C closes and then B, while A itself is never closed here.
            if (parentform == null || parentform.OwnedForms == null)
            {
                return;
            }
            else
            {
                if (parentform.OwnedForms.Length > 0)
                {
                    foreach (System.Windows.Forms.Form childform in parentform.OwnedForms)
                    {
                        if (childform != null && !childform.IsDisposed)
                        {
                            CloseAllOpenForms(childform);
                            childform.Close();
                        }

                    }
                }
            }

        }
        #endregion

        #region Members New UI

        private void ExchangeViewTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Subscribers are told about every tree tab change before the details tabs follow it.
            if (this.SwitchViewMode != null)
                this.SwitchViewMode(this, EventArgs.Empty);

            // The detail pages are in the same order as the tree pages, documents then users. The
            // details control hides its headers, so this index copy is how its page follows the
            // tree tab.
            this.DetailsTabControl.SelectedTabPageIndex = this.ExchangeViewTabControl.SelectedTabPageIndex;
        }

        /// <summary>
        /// Pressing the search glyph applies the typed text as the filter.
        /// </summary>
        private void UserFilter_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The edit value must be set before the event to be processed is raised
            this.baredit_Filter.EditValue = (sender as DevExpress.XtraEditors.ButtonEdit).Text;

            if (this.FilterUserList != null)
                this.FilterUserList(this, EventArgs.Empty);
        }

        private void UserFilter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Return applies the filter. Other keys just edit the text, and EditValueChanged
            // reacts to that.
            if (e.KeyCode == Keys.Return)
            {
                // The edit value must be set before the event to be processed is raised
                this.baredit_Filter.EditValue = (sender as DevExpress.XtraEditors.ButtonEdit).Text;

                if (this.FilterUserList != null)
                    this.FilterUserList(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This raises FilterUserList without copying Text, so subscribers read whatever EditValue
        /// already holds.
        /// </summary>
        private void UserFilter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ///NOTE: Due to controls hit detection the ButtonPressed event does not always fire
            // Therefore to have the event fire on a single click use the MouseDown

            if (this.FilterUserList != null)
                this.FilterUserList(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the event when filter value changes.
        /// </summary>
        private void UserFilter_EditValueChanged(object sender, System.EventArgs e)
        {
            // Every change copies the text into EditValue and raises FilterUserList, so the list
            // filters as the user types.
            this.baredit_Filter.EditValue = (sender as DevExpress.XtraEditors.ButtonEdit).Text;

            if (this.FilterUserList != null)
                this.FilterUserList(this, EventArgs.Empty);
        }

        #endregion

        #region MainForm_FormClosed
        /// <summary>
        /// Handles MainForm on closed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // As in FormClosing, the form's own event is forwarded with ApplicationExitCall. A
            // socket error is reported and then swallowed.
            if (AppClosed != null)
            {
                try
                {
                    if (sender == this)
                    {
                        FormClosedEventArgs OutputEventArgs = new FormClosedEventArgs(CloseReason.ApplicationExitCall);
                        AppClosed(sender, OutputEventArgs);
                    }
                    else
                    {
                        AppClosed(sender, e);
                    }
                }
                catch (System.Net.Sockets.SocketException sex)
                {
                    ILCException.HandleException(sex);
                }
            }
        }
        #endregion
    }
}
