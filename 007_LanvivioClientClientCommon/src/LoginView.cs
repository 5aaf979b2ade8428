/*
 * Lets the user sign in through a browser dialog pointed at a login page under the configured IAM
 * host. It collects the session values that dialog leaves behind and raises DoLogin so the
 * listener can finish the login. All work beyond the UI is handed out through the events; the
 * presenter gets this form in the constructor and calls back into the public methods to show
 * errors, lock the controls or set LoginResult. The proxy panel can be expanded or collapsed. Its
 * inputs are enabled to match the chosen proxy mode, and Save collapses it only when no listener
 * rejects the settings.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Login through the central login page. The page leaves the session cookies behind, and
    /// LoginViewPresenter logs in with them.
    /// </summary>
    public partial class LoginView : Form, ILoginView
    {
        #region Private Fields

        private LoginViewPresenter presenter;
        /// <summary>
        /// Default mode; this class only reads and writes it through the LoginMode property.
        /// </summary>
        private LoginMode loginMode = LoginMode.LoginWithOkta;
        /// <summary>
        /// Stays NONE until something sets LoginResult; only OK and CANCEL have an effect on the
        /// dialog.
        /// </summary>
        private LoginViewPresenter.eLoginResult loginResult = LoginViewPresenter.eLoginResult.NONE;
        /// <summary>
        /// Filled by AuthViaCentralLoginPage from the browser dialog and handed out by
        /// GetSSOSessions.
        /// </summary>
        private Sessions ssoSessions;

        #endregion

        #region Constructor

        public LoginView()
        {
            InitializeComponent();
            InitResources();
            // Created last, after InitializeComponent and InitResources, so the controls exist and
            // already carry their localized text when the presenter first sees the view.
            presenter = new LoginViewPresenter(this);
        }

        #endregion

        #region Events

        public event EventHandler<LoginCredEventArgs> InitLogin;
        public event EventHandler<EventArgs> LoginLoad;
        public event EventHandler<StatusEventArgs> ValidateSaveProxySettings;
        public event EventHandler<EventArgs> DoLogin;
        public event EventHandler<EventArgs> Cancel;

        #endregion

        #region Methods

        /// <summary>
        /// Locks the proxy group and the login button while work is running and shows the wait
        /// cursor; passing true restores both and the default cursor.
        /// </summary>
        public void EnableLoginControls(bool enable)
        {
            grpProxy.Enabled = enable;
            btnLogin.Enabled = enable;
            Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
        }

        /// <summary>
        /// When proxy authentication is required, the proxy group is forced open. Passing false
        /// never collapses it.
        /// </summary>
        public void InitLoginForm(bool proxyAuthRequired)
        {
            if (proxyAuthRequired)
            {
                ShowProxyOptions(true);
            }
            // The proxy ID and password fields and their labels all follow lblProxyId, so the four
            // are always shown or hidden together: shown when authentication is required or the
            // authenticated-proxy option is checked.
            lblProxyId.Visible = proxyAuthRequired || rbAuthenticatedProxy.Checked;
            txtProxyId.Visible = lblProxyId.Visible;
            lblProxyPassword.Visible = lblProxyId.Visible;
            txtProxyPassword.Visible = lblProxyId.Visible;
        }

        /// <summary>
        /// Each input is enabled only while its option is chosen: the PAC URL with the PAC-file
        /// option; host, port, Basic and NTLM with the manual option; the credentials with the
        /// authenticated option. Both authentication choices are disabled while the IE proxy
        /// settings are used.
        /// </summary>
        public void UpdateProxyOptionsVisibility()
        {
            txtPacFileUrl.Enabled = rbUsePacFile.Checked;
            txtProxy.Enabled = rbManualProxy.Checked;
            txtPort.Enabled = rbManualProxy.Checked;
            chkBasicProxy.Enabled = rbManualProxy.Checked;
            chkNTLMProxy.Enabled = rbManualProxy.Checked;
            rbUnauthenticatedProxy.Enabled = !rbUseIEProxy.Checked;
            rbAuthenticatedProxy.Enabled = !rbUseIEProxy.Checked;
            txtProxyId.Enabled = rbAuthenticatedProxy.Checked;
            txtProxyPassword.Enabled = rbAuthenticatedProxy.Checked;
        }

        /// <summary>
        /// Puts the message in the error label and also shows it in a modal error box captioned
        /// with the form's title.
        /// </summary>
        public void ShowLoginEexception(string msg)
        {
            lblError.Text = msg;
            ILWinMessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowAutoProxyError(string error)
        {
            ShowFieldError(txtPacFileUrl, error);
        }

        public void ShowManualProxyError(string error)
        {
            ShowFieldError(txtProxy, error);
        }

        public void ShowManualPortError(string error)
        {
            ShowFieldError(txtPort, error);
        }

        public void ShowProxyIDError(string error)
        {
            ShowFieldError(txtProxyId, error);
        }

        public void ShowProxyPasswordError(string error)
        {
            ShowFieldError(txtProxyPassword, error);
        }

        /// <summary>
        /// Returns the values copied by the most recent AuthViaCentralLoginPage call.
        /// </summary>
        public Sessions GetSSOSessions()
        {
            return ssoSessions;
        }

        /// <summary>
        /// Signs in through the central login page of the IAM host and logs in with the sessions
        /// the page leaves behind.
        /// </summary>
        public void AuthViaCentralLoginPage()
        {
            // The login path is appended to the IAM_HOST configuration value with a single slash,
            // so the host value is expected without a trailing slash.
            string loginUrl = string.Format("{0}/v3/apis/il-iam/auth/login", BusinessConfiguration.GetConfigurationValue("IAM_HOST"));
            try
            {
                // The using block disposes the browser dialog, so its token and session values are
                // read inside the block, before disposal.
                using (LoginBrowserView browserView = new LoginBrowserView(loginUrl))
                {
                    // ShowDialog blocks until the browser dialog closes; the three values are then
                    // copied however the dialog was closed.
                    browserView.ShowDialog(this);
                    ssoSessions.iamToken = browserView.IAM_Token;
                    ssoSessions.connectsid = browserView.Connect_Sid;
                    ssoSessions.globalSessionID = browserView.SSOGlobalSessionId;
                }
            }
            catch (Exception ex)
            {
                // After the error is handled and shown, the early return keeps DoLogin from being
                // raised.
                ILCException.HandleException(ex);
                ShowLoginEexception(ex.Message);
                return;
            }
            // DoLogin is raised only when the connect sid or the global session id is non-empty; a
            // token alone is not enough. When both are empty the form stays open with no message.
            if ((!string.IsNullOrEmpty(ssoSessions.connectsid) || !string.IsNullOrEmpty(ssoSessions.globalSessionID)) && DoLogin != null)
            {
                DoLogin(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Properties

        public LoginMode LoginMode
        {
            get { return loginMode; }
            set { loginMode = value; }
        }

        /// <summary>
        /// OK closes the dialog with DialogResult.OK, CANCEL with DialogResult.Cancel.
        /// </summary>
        public LoginViewPresenter.eLoginResult LoginResult
        {
            get { return loginResult; }
            // Assigning DialogResult closes the modal form. Any value other than OK or CANCEL is
            // stored but leaves the form open.
            set
            {
                loginResult = value;
                if (loginResult == LoginViewPresenter.eLoginResult.OK)
                {
                    DialogResult = DialogResult.OK;
                }
                else if (loginResult == LoginViewPresenter.eLoginResult.CANCEL)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// This and the proxy properties below read and write the controls directly; the form keeps
        /// no copy of the values.
        /// </summary>
        public string ProxyURL
        {
            get { return txtPacFileUrl.Text; }
            set { txtPacFileUrl.Text = value; }
        }

        public bool UseProxyURL
        {
            get { return rbUsePacFile.Checked; }
            set { rbUsePacFile.Checked = value; }
        }

        public bool UseIESettings
        {
            get { return rbUseIEProxy.Checked; }
            set { rbUseIEProxy.Checked = value; }
        }

        public bool ProxyAuthenticated
        {
            get { return rbAuthenticatedProxy.Checked; }
            set { rbAuthenticatedProxy.Checked = value; }
        }

        public bool ProxyUnAuthenticated
        {
            get { return rbUnauthenticatedProxy.Checked; }
            set { rbUnauthenticatedProxy.Checked = value; }
        }

        public string ProxyText
        {
            get { return txtProxy.Text; }
            set { txtProxy.Text = value; }
        }

        public string ProxyPort
        {
            get { return txtPort.Text; }
            set { txtPort.Text = value; }
        }

        public bool ManualProxy
        {
            get { return rbManualProxy.Checked; }
            set { rbManualProxy.Checked = value; }
        }

        public bool BasicProxy
        {
            get { return chkBasicProxy.Checked; }
            set { chkBasicProxy.Checked = value; }
        }

        public bool NTLMProxy
        {
            get { return chkNTLMProxy.Checked; }
            set { chkNTLMProxy.Checked = value; }
        }

        public string ProxyID
        {
            get { return txtProxyId.Text; }
            set { txtProxyId.Text = value; }
        }

        /// <summary>
        /// There is only a getter, so the password can be read from the view but never written to
        /// it.
        /// </summary>
        public string ProxyPassword
        {
            get { return txtProxyPassword.Text; }
        }

        #endregion

        #region Private Methods

        private void InitResources()
        {
            // Sets the resource culture before any string is read, so every caption below comes
            // from the current thread's culture.
            Resource.Culture = Thread.CurrentThread.CurrentCulture;
            // The title and the login label are format strings that receive the product-name
            // resource.
            Text = string.Format(Resource.LP_LoginTitle, Resource.ILWorkspaceBuilder);
            lblLoginText.Text = string.Format(Resource.LV_SSOUserLabel, Resource.ILWorkspaceBuilder);
            btnLogin.Text = Resource.LP_btnLogin;
            btnCancel.Text = Resource.LP_btnCancel;
            btnProxyOptions.Text = Resource.LPV_ExpandOptions;
            rbUseIEProxy.Text = Resource.LPV_UseIEProxy;
            rbUsePacFile.Text = Resource.LPV_UsePacFile;
            rbManualProxy.Text = Resource.LPV_UseManualProxySetting;
            lblProxy.Text = Resource.LPV_ProxyLabel;
            lblPort.Text = Resource.LPV_PortLabel;
            chkBasicProxy.Text = Resource.LPV_BasicProxy;
            chkNTLMProxy.Text = Resource.LPV_NTLM;
            rbUnauthenticatedProxy.Text = Resource.LPV_UnauthenticatedProxy;
            rbAuthenticatedProxy.Text = Resource.LPV_AuthenticatedProxy;
            lblProxyId.Text = Resource.LP_ProxyIDLbl;
            lblProxyPassword.Text = Resource.LP_ProxyPassLbl;
            btnSaveProxy.Text = Resource.NUV_Save;
        }

        /// <summary>
        /// Replaces whatever text the shared error label held and moves focus to the field at
        /// fault. The Show…Error methods differ only in which field they focus.
        /// </summary>
        private void ShowFieldError(Control control, string error)
        {
            lblError.Text = error;
            control.Focus();
        }

        private void ShowProxyOptions(bool show)
        {
            grpProxy.Visible = show;
            btnProxyOptions.Text = show ? Resource.LPV_CollapseOptions : Resource.LPV_ExpandOptions;
            // Height becomes 12 pixels below the proxy group when shown, or below the login button
            // when hidden; width is kept. For example, a group bottom of 300 gives a client height
            // of 312.
            ClientSize = new System.Drawing.Size(ClientSize.Width, show ? grpProxy.Bottom + 12 : btnLogin.Bottom + 12);
        }

        #endregion

        #region Event Handlers

        private void LoginView_Load(object sender, EventArgs e)
        {
            if (LoginLoad != null)
            {
                LoginLoad(this, EventArgs.Empty);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Clears the error from an earlier attempt before the browser dialog opens.
            lblError.Text = string.Empty;
            AuthViaCentralLoginPage();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
            // Listeners of Cancel run while the form is still open; setting LoginResult to CANCEL
            // is what closes it.
            LoginResult = LoginViewPresenter.eLoginResult.CANCEL;
        }

        private void btnProxyOptions_Click(object sender, EventArgs e)
        {
            ShowProxyOptions(!grpProxy.Visible);
        }

        private void btnSaveProxy_Click(object sender, EventArgs e)
        {
            // Status starts as true, so with no listener the settings count as accepted and the
            // panel collapses; a listener sets Status to false to keep it open.
            StatusEventArgs status = new StatusEventArgs(true);
            if (ValidateSaveProxySettings != null)
            {
                ValidateSaveProxySettings(this, status);
            }
            if (status.Status)
            {
                ShowProxyOptions(false);
            }
        }

        /// <summary>
        /// Shared handler for the proxy options; it re-applies the enabled states after any option
        /// changes.
        /// </summary>
        private void ProxyOption_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProxyOptionsVisibility();
        }

        #endregion
    }
}
