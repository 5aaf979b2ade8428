/*
 * A login dialog that collects an ID, a password, a remember-me choice, a language and proxy
 * settings, and leaves the checks and the real login to whoever handles its events. The default
 * constructor builds a LoginPopUpPresenter over it. The login button works in steps chosen by
 * LoginMode. First the ID is checked and DoInitialLogin is raised. Then either the password is
 * asked for and DoLogin is raised after ValidateLoginFields, or a modal browser page signs in and
 * DoLogin is raised once it leaves a session behind. Handlers answer through the view: the
 * Show…Error methods set the red label, a tooltip and the focus, and setting LoginResult to OK or
 * CANCEL closes the dialog.
 */
using System;
using System.Globalization;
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
    /// Login dialog. It raises the events of ILoginPopUp and LoginPopUpPresenter does the work;
    /// it also hands the login handler of the ClientManager on to the presenter as IAuthenticator.
    /// </summary>
    public partial class LoginPopUp : Form, ILoginPopUp, IAuthenticator
    {
        #region Private Fields

        /// <summary>
        /// The form passes itself to the presenter's constructor; the only call the form makes on
        /// it is SetNewIAMAuthServiceAvailibility on load.
        /// </summary>
        private LoginPopUpPresenter presenter;
        /// <summary>
        /// Change the mode through the LoginMode property rather than this field, so the password
        /// fields and the button text follow it; InitResources reads this field for the button
        /// text.
        /// </summary>
        private LoginMode loginMode = LoginMode.ValidateEmail;
        /// <summary>
        /// Stays NONE until the presenter or the Cancel button sets LoginResult; NONE never changes
        /// DialogResult.
        /// </summary>
        private LoginPopUpPresenter.eLoginResult loginResult = LoginPopUpPresenter.eLoginResult.NONE;
        private bool isWebViewLogin;
        private bool reLogin;
        /// <summary>
        /// Filled from the browser page by ConnectWithSSO and AuthViaCentralLoginPage, checked by
        /// LoginWithSSOSessions and returned by GetSSOSessions.
        /// </summary>
        private Sessions ssoSessions;

        #endregion

        #region Constructors

        /// <summary>
        /// The user enters an ID first; the presenter then decides between password and web login.
        /// </summary>
        public LoginPopUp()
        {
            // Must run first: InitResources and the LoginMode setter below write to the controls
            // it creates.
            InitializeComponent();
            presenter = new LoginPopUpPresenter(this);
            InitResources();
            // Setting the property, not the field, hides the password row and shows the Next text
            // on the button.
            LoginMode = LoginMode.ValidateEmail;
        }

        /// <summary>
        /// Web login. The value is the ID to fill in, or the configured single sign-on target,
        /// which is not shown as an ID.
        /// </summary>
        public LoginPopUp(string userIdOrSSOTarget)
            : this()
        {
            // An empty value, or one equal to SsoPartnerIdpId or IAMSSORedirectUrl, leaves the ID
            // box as it is; any other value is taken as the user's ID.
            if (!string.IsNullOrEmpty(userIdOrSSOTarget) && userIdOrSSOTarget != CommonUtilities.SsoPartnerIdpId
                && userIdOrSSOTarget != CommonUtilities.IAMSSORedirectUrl)
            {
                UserID = userIdOrSSOTarget;
            }
            IsWebViewLogin = true;
            // Replaces the ValidateEmail mode set by this() with LoginWithSSO or LoginWithOkta, so
            // the first click on the button opens a browser page.
            UpdateViewForWebLogin();
        }

        /// <summary>
        /// Login with ID and password; reLogin shows the re-login text.
        /// </summary>
        public LoginPopUp(bool reLogin, bool passwordLogin)
            : this()
        {
            this.reLogin = reLogin;
            // this() already ran InitResources before reLogin was set, so it runs again to switch
            // lblLoginText to the re-login text.
            InitResources();
            // Without passwordLogin the mode stays ValidateEmail from this().
            if (passwordLogin)
            {
                LoginMode = LoginMode.LoginWithPassword;
            }
        }

        /// <summary>
        /// Login of the given user; reLogin shows the re-login text.
        /// </summary>
        public LoginPopUp(bool reLogin, string userName)
            : this(reLogin, false)
        {
            // Chains to (reLogin, false), so the dialog starts in ValidateEmail with the ID
            // already filled in.
            UserID = userName;
        }

        /// <summary>
        /// Login of the given user with ID and password; lockUserId keeps the ID from being changed.
        /// </summary>
        public LoginPopUp(bool reLogin, string userName, bool passwordLogin, bool lockUserId)
            : this(reLogin, passwordLogin)
        {
            UserID = userName;
            // Read-only only when locking was asked for and there is an ID to lock; an empty name
            // leaves the box editable.
            txtUserId.ReadOnly = lockUserId && !string.IsNullOrEmpty(userName);
        }

        #endregion

        #region Events

        public event EventHandler<LoginCredEventArgs> InitLogin;
        public event EventHandler<EventArgs> LoginLoad;
        /// <summary>
        /// The Validate… events get a StatusEventArgs created as true; a handler clears Status to
        /// stop the step that follows.
        /// </summary>
        public event EventHandler<StatusEventArgs> ValidateSaveProxySettings;
        public event EventHandler<EventArgs> DoLogin;
        public event EventHandler<EventArgs> DoInitialLogin;
        public event EventHandler<EventArgs> Cancel;
        public event EventHandler<EventArgs> LanguageSelected;
        public event EventHandler<StatusEventArgs> ValidateLoginFields;
        public event EventHandler<StatusEventArgs> ValidateInitialEmail;

        #endregion

        #region IAuthenticator

        /// <summary>
        /// Passes the login handler and the end-session flag on to the presenter, which uses them
        /// for the next login.
        /// </summary>
        public void Login(LoginHandler handler, bool endSession, string fingerPrint)
        {
            // With no InitLogin handler the call does nothing.
            if (InitLogin != null)
            {
                LoginCredEventArgs args = new LoginCredEventArgs();
                args.Handler = handler;
                args.EndSession = endSession;
                InitLogin(this, args);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Switches input off while a login runs and shows a wait cursor meanwhile; remember-me
        /// stays disabled when forced, so turning the controls back on can't unlock it.
        /// </summary>
        public void EnableLoginControls(bool enable)
        {
            txtUserId.Enabled = enable;
            txtPassword.Enabled = enable;
            chkRememberMe.Enabled = enable && !forceRememberMe;
            cmbLanguage.Enabled = enable;
            grpProxy.Enabled = enable;
            btnLogin.Enabled = enable;
            Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
        }

        public void ShowLogin()
        {
            // Focus goes to the password only when the password row is shown and an ID is already
            // filled in, as when a known user logs in again.
            Activate();
            if (txtPassword.Visible && !string.IsNullOrEmpty(txtUserId.Text))
            {
                txtPassword.Focus();
            }
            else
            {
                txtUserId.Focus();
            }
        }

        /// <summary>
        /// When remember-me isn't allowed it is hidden and unchecked, e.g. allowRememberMe false
        /// with isRememberMe true gives an unchecked box.
        /// </summary>
        public void InitLoginForm(bool allowRememberMe, bool isRememberMe, bool proxyAuthRequired)
        {
            chkRememberMe.Visible = allowRememberMe;
            chkRememberMe.Checked = allowRememberMe && isRememberMe;
            if (proxyAuthRequired)
            {
                ShowProxyOptions(true);
            }
            // A required proxy login expands the proxy group and shows the proxy ID and password
            // rows even while Unauthenticated is checked.
            lblProxyId.Visible = proxyAuthRequired || rbAuthenticatedProxy.Checked;
            txtProxyId.Visible = lblProxyId.Visible;
            lblProxyPassword.Visible = lblProxyId.Visible;
            txtProxyPassword.Visible = lblProxyId.Visible;
        }

        /// <summary>
        /// Sets Enabled, not Visible: the PAC URL needs PAC file, address, port, Basic and NTLM
        /// need manual, the auth choice is off with IE proxy, and the credentials need
        /// Authenticated. The three mode buttons sit in grpProxy and the two auth buttons in
        /// pnlProxyAuth, so WinForms makes each set exclusive on its own.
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

        public void ShowLoginEexception(bool showMessagebox, string msg)
        {
            // The message always goes to the red label; the modal box is shown in addition only
            // when asked.
            lblError.Text = msg;
            if (showMessagebox)
            {
                ILWinMessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool ShowOverrideLogin(string msg)
        {
            // True only for Yes; No or closing the box gives false.
            return ILWinMessageBox.Show(this, msg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public bool ShowEULAForm()
        {
            // True only when the EULA box returns Yes.
            return ILWinMessageBox.Show(this, Resource.EULA, Resource.EUL_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                new string[] { Resource.EUL_Accept, Resource.EUL_Decline }) == DialogResult.Yes;
        }

        public void ShowLoginError(string errorCode)
        {
            // The error code is used as a resource key in the current resource culture; GetString
            // gives null for an unknown key, so the raw code is shown instead, e.g. "E123" with no
            // entry shows "E123".
            string message = Resource.ResourceManager.GetString(errorCode, Resource.Culture);
            if (string.IsNullOrEmpty(message))
            {
                message = errorCode;
            }
            ShowLoginEexception(true, message);
        }

        public bool ShowMultiLoginError()
        {
            return ShowOverrideLogin(Resource.OverrideLogin);
        }

        /// <summary>
        /// Shown modally; the form is returned after it closes so the caller can read what was
        /// entered. The question and country are preselected only when a profile is given.
        /// </summary>
        public NewUserForm ShowNewUserForm(UserProfileData userProf, Country[] countries, ChallengeQuestion[] questions)
        {
            NewUserForm newUserForm = new NewUserForm();
            newUserForm.UserID = UserID;
            newUserForm.SetQuestions(questions);
            newUserForm.SetCountries(countries);
            if (userProf != null)
            {
                newUserForm.QuestionID = userProf.ChallengeQuestionId;
                newUserForm.CountryID = userProf.CountryId;
            }
            newUserForm.ShowDialog(this);
            return newUserForm;
        }

        public void SetLanguages(string[] languages, string defLanguage)
        {
            // The handler is detached while the list is rebuilt and the default selected, so
            // filling it raises no LanguageSelected; it is attached again afterwards. Null
            // languages leave the list empty.
            cmbLanguage.SelectedIndexChanged -= cmbLanguage_SelectedIndexChanged;
            cmbLanguage.Items.Clear();
            if (languages != null)
            {
                cmbLanguage.Items.AddRange(languages);
            }
            cmbLanguage.SelectedItem = defLanguage;
            cmbLanguage.SelectedIndexChanged += cmbLanguage_SelectedIndexChanged;
        }

        public void SetCulture(string culture)
        {
            // Null or empty leaves the culture and texts unchanged.
            if (string.IsNullOrEmpty(culture))
            {
                return;
            }
            // An unknown culture name throws here, before the thread culture is touched.
            CultureInfo cultureInfo = new CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Re-reads every text in the new culture.
            InitResources();
        }

        /// <summary>
        /// All the field error methods go through ShowFieldError and differ only in the control
        /// that gets the tooltip and focus.
        /// </summary>
        public void ShowUserIDError(string toolTip, string error)
        {
            ShowFieldError(txtUserId, toolTip, error);
        }

        public void ShowPasswordError(string toolTip, string error)
        {
            ShowFieldError(txtPassword, toolTip, error);
        }

        public void ShowAutoProxyError(string toolTip, string error)
        {
            ShowFieldError(txtPacFileUrl, toolTip, error);
        }

        public void ShowManualProxyError(string toolTip, string error)
        {
            ShowFieldError(txtProxy, toolTip, error);
        }

        public void ShowManualPortError(string toolTip, string error)
        {
            ShowFieldError(txtPort, toolTip, error);
        }

        public void ShowProxyIDError(string toolTip, string error)
        {
            ShowFieldError(txtProxyId, toolTip, error);
        }

        public void ShowProxyPasswordError(string toolTip, string error)
        {
            ShowFieldError(txtProxyPassword, toolTip, error);
        }

        public Sessions GetSSOSessions()
        {
            return ssoSessions;
        }

        /// <summary>
        /// Signs in through the single sign-on page of the configured partner and logs in with the
        /// sessions the page leaves behind.
        /// </summary>
        public void ConnectWithSSO()
        {
            // The IAM redirect URL wins over the configured SSO URL; when both are empty an error
            // is shown and no browser opens.
            string ssoUrl = CommonUtilities.IAMSSORedirectUrl;
            if (string.IsNullOrEmpty(ssoUrl))
            {
                ssoUrl = BusinessConfiguration.GetSSOURL;
            }
            if (string.IsNullOrEmpty(ssoUrl))
            {
                ShowLoginEexception(true, Resource.SSO_Get_PartnerIdpId_Error);
                return;
            }
            try
            {
                using (SSOBrowserView browserView = new SSOBrowserView(ssoUrl, UserID))
                {
                    // The page is modal, so the sessions are read after the user closes it and
                    // before the using block disposes it.
                    browserView.ShowDialog(this);
                    ssoSessions.iamToken = browserView.IAM_Token;
                    ssoSessions.connectsid = browserView.Connect_Sid;
                    ssoSessions.globalSessionID = browserView.SSOGlobalSessionId;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the page is passed to ILCException, shown to the user, and no
                // login is tried.
                ILCException.HandleException(ex);
                ShowLoginEexception(true, ex.Message);
                return;
            }
            // Goes on to DoLogin only if the page left a session.
            LoginWithSSOSessions();
        }

        /// <summary>
        /// Signs in through the central login page of the IAM host and logs in with the sessions
        /// the page leaves behind.
        /// </summary>
        public void AuthViaCentralLoginPage()
        {
            // E.g. IAM_HOST "H" and ID "a b" give "H/v3/apis/il-iam/auth/login?username=a%20b";
            // UserID is never null, so the escaping has a string to work on.
            string loginUrl = string.Format("{0}/v3/apis/il-iam/auth/login?username={1}",
                BusinessConfiguration.GetConfigurationValue("IAM_HOST"), Uri.EscapeDataString(UserID));
            try
            {
                using (LoginBrowserView browserView = new LoginBrowserView(loginUrl, UserID))
                {
                    browserView.ShowDialog(this);
                    // An address reported by the page replaces the typed ID; an empty one keeps
                    // it.
                    if (!string.IsNullOrEmpty(browserView.emailAddress))
                    {
                        UserID = browserView.emailAddress;
                    }
                    ssoSessions.iamToken = browserView.IAM_Token;
                    ssoSessions.connectsid = browserView.Connect_Sid;
                    ssoSessions.globalSessionID = browserView.SSOGlobalSessionId;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ShowLoginEexception(true, ex.Message);
                return;
            }
            LoginWithSSOSessions();
        }

        public void HideShowPassword(bool enable)
        {
            lblPassword.Visible = enable;
            txtPassword.Visible = enable;
            if (enable)
            {
                // Focus moves only when the row is shown.
                txtPassword.Focus();
            }
        }

        public void UpdateViewForWebLogin()
        {
            HideShowPassword(false);
            // SSO when either the partner IdP ID or the redirect URL is configured, else the
            // central login page; the setter then also sets the Login button text.
            LoginMode = (!string.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId) || !string.IsNullOrEmpty(CommonUtilities.IAMSSORedirectUrl))
                ? LoginMode.LoginWithSSO : LoginMode.LoginWithOkta;
        }

        #endregion

        #region Properties

        public bool IsWebViewLogin
        {
            get { return isWebViewLogin; }
            set { isWebViewLogin = value; }
        }

        /// <summary>
        /// The mode decides what the login button does and whether the password is asked for.
        /// </summary>
        public LoginMode LoginMode
        {
            get { return loginMode; }
            set
            {
                loginMode = value;
                // Only LoginWithPassword shows the password; ValidateEmail shows Next on the
                // button, every other mode shows Login.
                HideShowPassword(loginMode == LoginMode.LoginWithPassword);
                btnLogin.Text = (loginMode == LoginMode.ValidateEmail) ? Resource.LP_btnNext : Resource.LP_btnLogin;
            }
        }

        /// <summary>
        /// OK closes the dialog with DialogResult.OK, CANCEL with DialogResult.Cancel.
        /// </summary>
        public LoginPopUpPresenter.eLoginResult LoginResult
        {
            get { return loginResult; }
            set
            {
                loginResult = value;
                // Setting DialogResult on a form shown with ShowDialog closes it; NONE leaves it
                // open.
                if (loginResult == LoginPopUpPresenter.eLoginResult.OK)
                {
                    DialogResult = DialogResult.OK;
                }
                else if (loginResult == LoginPopUpPresenter.eLoginResult.CANCEL)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        public string UserID
        {
            get { return txtUserId.Text; }
            // Null is stored as empty, so the getter never returns null.
            set { txtUserId.Text = value ?? string.Empty; }
        }

        public string UserPassword
        {
            get { return txtPassword.Text; }
        }

        public bool RememberMe
        {
            get { return chkRememberMe.Checked; }
            set { chkRememberMe.Checked = value; }
        }

        /// <summary>
        /// The PAC file URL box; the manual proxy address is ProxyText.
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

        public string ProxyPassword
        {
            get { return txtProxyPassword.Text; }
        }

        public UserLanguage SelectedLanguage
        {
            // Taken from the text shown in the combo box, so nothing selected gives an empty
            // string to the lookup.
            get { return LanguagePreferences.GetLanguageFromString(cmbLanguage.Text); }
        }

        public string DeviceFingerPrint
        {
            get { return CommonData.Instance().DeviceFingerPrint; }
        }

        /// <summary>
        /// Also read by EnableLoginControls, which otherwise would enable the box again.
        /// </summary>
        private bool forceRememberMe;

        /// <summary>
        /// A forced remember-me is checked and cannot be cleared.
        /// </summary>
        public bool ForceRememberMe
        {
            // Write-only; setting false enables the box again but leaves its check as it was.
            set
            {
                forceRememberMe = value;
                if (forceRememberMe)
                {
                    chkRememberMe.Checked = true;
                }
                chkRememberMe.Enabled = !forceRememberMe;
            }
        }

        #endregion

        #region Private Methods

        private void InitResources()
        {
            // Every lookup below, and the one in ShowLoginError, uses this culture.
            Resource.Culture = Thread.CurrentThread.CurrentCulture;
            // The title is the LP_LoginTitle pattern filled with the product name resource.
            Text = string.Format(Resource.LP_LoginTitle, Resource.ILWorkspaceBuilder);
            lblLoginText.Text = reLogin ? Resource.LP_ReLoginText : Resource.LP_LoginText;
            lblUserId.Text = Resource.LP_lanvivioIdLbl;
            lblPassword.Text = Resource.LP_PasswordLbl;
            chkRememberMe.Text = Resource.LP_chkRememberMe;
            // The button text and the expand text follow the current mode and group state, so a
            // language change doesn't reset them.
            btnLogin.Text = (loginMode == LoginMode.ValidateEmail) ? Resource.LP_btnNext : Resource.LP_btnLogin;
            btnCancel.Text = Resource.LP_btnCancel;
            btnProxyOptions.Text = grpProxy.Visible ? Resource.LPV_CollapseOptions : Resource.LPV_ExpandOptions;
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
        /// Puts the message in the red label, the hint in a tooltip on the field, and moves the
        /// focus there.
        /// </summary>
        private void ShowFieldError(Control control, string toolTip, string error)
        {
            lblError.Text = error;
            toolTipError.SetToolTip(control, toolTip);
            control.Focus();
        }

        private void ShowProxyOptions(bool show)
        {
            grpProxy.Visible = show;
            btnProxyOptions.Text = show ? Resource.LPV_CollapseOptions : Resource.LPV_ExpandOptions;
            // Expanded: 212 + 292 + 12 = 516; collapsed: 180 + 23 + 12 = 215, the size the dialog
            // starts with.
            ClientSize = new System.Drawing.Size(ClientSize.Width, show ? grpProxy.Bottom + 12 : btnLogin.Bottom + 12);
        }

        /// <summary>
        /// A web login goes on to the platform only when the page left a session behind.
        /// </summary>
        private void LoginWithSSOSessions()
        {
            // Needs a connect SID or a global session ID; an IAM token alone raises nothing, and
            // the dialog stays open.
            if ((!string.IsNullOrEmpty(ssoSessions.connectsid) || !string.IsNullOrEmpty(ssoSessions.globalSessionID)) && DoLogin != null)
            {
                DoLogin(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event Handlers

        private void LoginPopUp_Load(object sender, EventArgs e)
        {
            // The presenter's load and the re-login prompts read whether the new identity service
            // is in use.
            presenter.SetNewIAMAuthServiceAvailibility();
            if (LoginLoad != null)
            {
                LoginLoad(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Also runs on Enter, since this is the AcceptButton.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A previous error is cleared before each try.
            lblError.Text = string.Empty;
            // Starts true, so with no validator subscribed the step goes ahead.
            StatusEventArgs status = new StatusEventArgs(true);
            switch (loginMode)
            {
                case LoginMode.ValidateEmail:
                    if (ValidateInitialEmail != null)
                    {
                        ValidateInitialEmail(this, status);
                    }
                    // DoInitialLogin only when no validator cleared Status.
                    if (status.Status && DoInitialLogin != null)
                    {
                        DoInitialLogin(this, EventArgs.Empty);
                    }
                    break;
                case LoginMode.LoginWithPassword:
                    if (ValidateLoginFields != null)
                    {
                        ValidateLoginFields(this, status);
                    }
                    // DoLogin only when the field check left Status true.
                    if (status.Status && DoLogin != null)
                    {
                        DoLogin(this, EventArgs.Empty);
                    }
                    break;
                case LoginMode.LoginWithSSO:
                    ConnectWithSSO();
                    break;
                case LoginMode.LoginWithOkta:
                    AuthViaCentralLoginPage();
                    break;
            }
        }

        /// <summary>
        /// Also runs on Escape, since this is the CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
            // Sets DialogResult.Cancel, which closes the dialog.
            LoginResult = LoginPopUpPresenter.eLoginResult.CANCEL;
        }

        private void btnProxyOptions_Click(object sender, EventArgs e)
        {
            // Toggles the group and resizes the dialog.
            ShowProxyOptions(!grpProxy.Visible);
        }

        private void btnSaveProxy_Click(object sender, EventArgs e)
        {
            StatusEventArgs status = new StatusEventArgs(true);
            if (ValidateSaveProxySettings != null)
            {
                ValidateSaveProxySettings(this, status);
            }
            // The group stays open with its errors when a validator cleared Status.
            if (status.Status)
            {
                ShowProxyOptions(false);
            }
        }

        private void ProxyOption_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for the button losing the check as well as the one gaining it.
            UpdateProxyOptionsVisibility();
        }

        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user choices get here; SetLanguages detaches this handler while it fills the
            // list.
            if (LanguageSelected != null)
            {
                LanguageSelected(this, EventArgs.Empty);
            }
        }

        private void LoginPopUp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A dialog closed from the title bar drops a login that is still running.
            if (DialogResult != DialogResult.OK && Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
