/*
 * A hidden DevExpress user control that owns the tray icon and its context menu. It builds its own
 * presenter and turns menu clicks into events that presenter-side handlers subscribe to. Connected
 * chooses the icon image and, each time the menu opens, which items are usable. EnableMenu
 * switches the whole menu on or off. The menu is attached to the icon only the first time
 * Connected is set, so an EnableMenu value stored earlier is applied at that point. The
 * authentication and login dialogs are modal, and the login popup is moved onto the UI thread when
 * called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Protocol.Remoting;
using DevExpress.XtraEditors;
using Lanvivio.Client.SystemTray.Properties;
using Lanvivio.Client.ClientCommon.Authentication;
using Lanvivio.Common.Utilities;
using System.Globalization;


namespace Lanvivio.Client.SystemTray
{
    public partial class WSBSystemTrayView : XtraUserControl, IWSBSystemTrayView
    {
        /// <summary>
        /// Created once in the constructor and handed this view.
        /// </summary>
        private readonly WSBSystemTrayPresenter m_presenter;
        /// <summary>
        /// Last value given to Connected; read by the Opening handler to decide which items are
        /// usable.
        /// </summary>
        private bool m_online;
        /// <summary>
        /// Stored so that an EnableMenu call made before the menu is attached still takes effect
        /// when Connected attaches it.
        /// </summary>
        private bool m_enabled;

        public event EventHandler<FormClosingEventArgs> ExitApplication;
        public event EventHandler<EventArgs> ShowWSBClient;
        public event EventHandler<EventArgs> ShowWSBQueue;
        public event EventHandler<EventArgs> ShowPreferences;
        public event EventHandler<EventArgs> LogIn;
        public event EventHandler<EventArgs> LogOut;
        public event EventHandler<EventArgs> OpenReports;
        public event EventHandler<EventArgs> OpenDW;
        public event EventHandler<EventArgs> OpenPrintWizard;
        public event EventHandler<EventArgs> SendErrorLog;

        public WSBSystemTrayView()
        {
            // The culture is set before the strings are read, so the menu text comes out in the
            // current UI culture.
            Resources.Culture = CultureInfo.CurrentCulture;
            InitDisplayStrings();

            // Built last, so the view handed to the presenter already has its controls and text.
            m_presenter = new WSBSystemTrayPresenter(this);
        }

        private void InitDisplayStrings()
        {
            // Must run first, because the menu item fields are null until the designer code
            // creates them.
            InitializeComponent();

            // The control itself stays hidden; only the tray icon is visible.
            Visible = false;

            // Replaces the designer's fixed menu text with localized resource strings.
            menuItemOpenWSB.Text = Resources.MenuOpenWSB;
            menuItemWSBQueue.Text = Resources.MenuOpenWSBUpdater;          
            menuItemOpenReports.Text = Resources.MenuOpenReports;
            menuItemOptions.Text = Resources.MenuOptions;
            menuItemLogOff.Text = Resources.MenuLogout;
            menuItemLogOn.Text = Resources.MenuLogin;
            menuItemExitWSB.Text = Resources.MenuExitWSB;
            menuItemSendErrorLog.Text = Resources.SendErrorLog;
            menuItemShowDW.Text = Resources.MenuOpenDW;
            menuItemShowPrintWizard.Text = Resources.MenuOpenPrintWizard;
        }

        public WSBSystemTrayPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        public bool Connected
        {
            get { return m_online; }
            set
            {
                m_online = value;

                // The first assignment attaches the menu; until then a right-click on the icon
                // shows no menu.
                if (notifyIcon1.ContextMenuStrip == null)
                {
                    notifyIcon1.ContextMenuStrip = contextConnected;
                    notifyIcon1.ContextMenuStrip.Enabled = m_enabled;                    
                }

                // The icon image is updated on every assignment, e.g. true shows taskbar_on and
                // false shows taskbar_off.
                notifyIcon1.Icon = m_online ? Resources.taskbar_on : Resources.taskbar_off;
            }
        }

        public bool EnableMenu
        {
            set
            {                
                m_enabled = value;

                // if menu has been initialized, immediately enable/disable
                if (notifyIcon1.ContextMenuStrip != null)
                {
                    // Once the menu is attached, the change takes effect at once.
                    notifyIcon1.ContextMenuStrip.Enabled = m_enabled;
                }
            }
        }

        public void ShowBalloonMsg(string title, string msg)
        {
            // A null or empty message shows no balloon at all.
            if (!string.IsNullOrEmpty(msg))
            {
                notifyIcon1.ShowBalloonTip(10, title, msg, ToolTipIcon.None);
            }
        }

        public bool ShowSystemTrayIcon
        {
            get { return notifyIcon1.Visible; }
            set { notifyIcon1.Visible = value; }
        }

        public void SetToolTip(string text)
        {
            // NotifyIcon rejects tooltip text of 64 characters or more, so a 70-character text is
            // cut to its first 63. A null text throws here.
            notifyIcon1.Text = (text.Length >= 64) ? text.Substring(0, 63) : text;
        }

        #region Tray Menu Events

        private void menuItemOpenWSB_Click(object sender, EventArgs e)
        {
            if (ShowWSBClient != null)
            {
                // Forwards the menu item as the sender.
                ShowWSBClient(sender, e);
            }
        }

        private void menuItemWSBQueue_Click(object sender, EventArgs e)
        {
            if (ShowWSBQueue != null)
            {
                ShowWSBQueue(sender, e);
            }
        }

        private void menuItemOptions_Click(object sender, EventArgs e)
        {
            if (ShowPreferences != null)
            {
                ShowPreferences(sender, e);
            }
        }

        private void menuItemLogOff_Click(object sender, EventArgs e)
        {
            if (LogOut != null)
            {
                // Unlike the other menu events, this one sends the view itself as the sender.
                LogOut(this, e);
            }
        }

        private void menuItemExitWSB_Click(object sender, EventArgs e)
        {
            if (ExitApplication != null)
            {
                // Handlers receive ApplicationExitCall with Cancel false and may set Cancel to
                // stop the exit.
                FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
                ExitApplication(this, args);
                // The icon is hidden only when no handler cancelled, so it leaves the tray before
                // the exit. With no subscriber, the click does nothing.
                if (!args.Cancel)
                {
                    notifyIcon1.Visible = false;
                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Recomputed each time the menu opens. When offline, only Login, Send Error Log and
            // Exit stay usable, and Log Out is replaced by Login.
            menuItemOpenWSB.Enabled = m_online;
            menuItemWSBQueue.Enabled = m_online;            
            menuItemOpenReports.Enabled = m_online;            
            menuItemOptions.Enabled = m_online;
            menuItemLogOff.Visible = m_online;
            menuItemLogOn.Visible = !m_online;
            menuItemShowDW.Enabled = m_online;
            menuItemShowPrintWizard.Enabled = m_online;                                    
        }

        private void menuItemLogOn_Click(object sender, EventArgs e)
        {
            if (LogIn != null)
            {
                // Stays disabled while the synchronous LogIn handlers run, so it cannot be clicked
                // again until they return.
                menuItemLogOn.Enabled = false;
                LogIn(sender, e);
                menuItemLogOn.Enabled = true;
            }
        }

        private void menuItemOpenReports_Click(object sender, EventArgs e)
        {
            if (OpenReports != null)
            {
                OpenReports(sender, e);
            }
        }

        private void notifyIcon1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void menuItemShowDW_Click(object sender, EventArgs e)
        {
            if (OpenDW != null)
                OpenDW(sender, e);
        }

        private void MenuItemShowPrintWizard_Click(object sender, EventArgs e)
        {
            if (OpenPrintWizard != null)
                OpenPrintWizard(sender, e);
        }

        private void menuItemSendErrorLog_Click(object sender, EventArgs e)
        {
            if (SendErrorLog != null)
            {
                // Analytics are recorded before the event is raised, and only when a handler is
                // subscribed.
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Feature, new Dictionary<string, object>() { { "Action", "System Tray" }, { "Feature", "Send Error Log" } });
                SendErrorLog(sender, e);
            }
        }
        #endregion //Tray Menu Events

        public bool ShowMultiFactorAuthenticationView()
        {
            // A new modal dialog is shown on each call; Cancel yields false and any other result
            // yields true.
            AuthenticationView view = new AuthenticationView();
            if (view.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }
        
        public bool ShowChooseDeliveryMethodView()
        {
            // Same pattern as above: a Cancel result gives false, any other result gives true.
            AdditionalInformationRequiredView view = new AdditionalInformationRequiredView();
            if (view.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            return true;
        }

        public bool ShowOTPAuthenticationView(string deliveryMethodValue)
        {
            // The delivery method value goes to the OTP dialog's constructor.
            OTPAuthenticationView view = new OTPAuthenticationView(deliveryMethodValue);
            if (view.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            return true;
        }

        private delegate bool LoginPopupDelegate(bool isUserNull, string username);
        [STAThread]
        public bool ShowLoginPopupWindow(bool isUserNull, string username)
        {
            // Off the UI thread, the dialog is shown on the UI thread through Invoke, and this
            // call returns the result of that call.
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this method, then unboxes its bool
                // result.
                return (bool)Invoke(new LoginPopupDelegate(ShowLoginPopupWindow), new object[] { isUserNull, username });
            }

            LoginPopUp view = null;
            string partnerIdp = string.Empty;
            // Legacy path. The redirect URL takes priority over the SSO partner id. If either is
            // set, an SSO popup is built; otherwise isUserNull picks the constructor. Whichever
            // popup is built is registered with the ClientManager as its authenticator before it
            // is shown.
            if (CommonUtilities.IsNewIAMAuthServiceAvailable == false)
            {
                if (!string.IsNullOrEmpty(CommonUtilities.IAMSSORedirectUrl))
                {
                    partnerIdp = CommonUtilities.IAMSSORedirectUrl;
                }
                else if (!string.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId))
                {
                    partnerIdp = CommonUtilities.SsoPartnerIdpId;
                }
                if (!string.IsNullOrEmpty(partnerIdp))
                {
                    view = new LoginPopUp(partnerIdp);
                    if (!string.IsNullOrEmpty(username))
                        (view as LoginPopUp).UserID = username;
                }
                else if (isUserNull)
                {
                    // No user is known, so the popup is built without a username.
                    view = new LoginPopUp(true, true);
                }
                else
                {
                    // The known username is passed into the popup.
                    view = new LoginPopUp(true, username, true, true);
                }
                (AbstractController.getInstance() as ClientManager).SetAuthenticator(view);
            }
            else
            {

                // New IAM path. The SSO partner id is used if set; otherwise the username itself
                // is passed as partnerIdp, and the popup is registered as the authenticator.
                if (!string.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId))
                {
                    partnerIdp = CommonUtilities.SsoPartnerIdpId;
                }
                else
                {
                    partnerIdp = username;
                }
                view = new LoginPopUp(partnerIdp);
                if (!string.IsNullOrEmpty(username))
                    (view as LoginPopUp).UserID = username;
                (AbstractController.getInstance() as ClientManager).SetAuthenticator(view);
            }
            // Shown modally, owned by this control. Only DialogResult.OK counts as a successful
            // login.
            return (view != null && DialogResult.OK == view.ShowDialog(this));
        }
    }
}
