/*
 * Drives a login dialog through its view interface. The constructor subscribes to the view's
 * events, and each handler either validates input, reads or writes configuration, or starts one of
 * two background workers. The initial-login worker looks up single sign-on settings for the
 * entered email, and its completion handler picks the login mode the view shows. The main login
 * worker sends the credentials to the client manager; its completion handler records the result,
 * reports analytics and hands session data to a local session manager process. Several things are
 * shared across calls: the stored ticket number, the end-session flag, and two static cached login
 * delegates used by every instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using System.Windows.Forms;

namespace Lanvivio.Client.ClientCommon
{
    /// Summary : Login presenter performs the initial application launch functionality
    /// 		  for a given DALVIRIA product. It is independent of any products, helps in
    /// 		  achieving the required functionality and able to perform the Login
    /// 		  functionality for all DALVIRIA products, by being configurable.
    public class LoginPopUpPresenter
    {
        /// <summary>
        /// Outcome the view exposes as LoginResult. The main worker's completion handler sets OK
        /// only for a successful response, and it shows the dialog again when the result is still
        /// NONE.
        /// </summary>
        public enum eLoginResult
        {
            OK,
            CANCEL,
            NONE //Closed using Alt+F4
        }

        public const string PRIVONO = "PrivoNo";

        public static bool IsPlatformRunning;

        /// <summary>
        /// All UI reads and writes go through this view. It is set once in the constructor and
        /// never replaced.
        /// </summary>
        private ILoginPopUp m_view = null;
        /// <summary>
        /// Runs the credential check off the UI thread; DoLogin starts it and Cancel can stop it.
        /// BackgroundWorker.RunWorkerAsync throws while the worker is busy, so each worker allows
        /// only one run at a time.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_loginThread = null;
        /// <summary>
        /// Runs the email-based single sign-on lookup and is started by DoInitialLogin. Its
        /// completion handler reads view state and cached settings, not the worker result.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_iamInitialLoginThread = null;
        /// <summary>
        /// Loaded by LoginLoad when remember-me applies to password login, and copied into every
        /// credential. It stays empty otherwise.
        /// </summary>
        private string m_ticketNumber = String.Empty;
        /// <summary>
        /// Set by InitLogin, and forced to true by handleLoginException only for the one retry the
        /// user confirms. Each request copies its current value.
        /// </summary>
        private bool m_endSession = false;
        /// <summary>
        /// Re-read from the client manager on load and before each login. When true, the proxy ID
        /// and password are added to the credential, and LoginLoad skips its automatic login.
        /// </summary>
        private bool m_proxyAuth = false;
        /// <summary>
        /// True when remember-me is allowed and either web view login is active or a stored ticket
        /// was found. It relaxes the password check in ValidateLoginFields and enables the
        /// automatic login in LoginLoad.
        /// </summary>
        private bool m_isRememberMeOn = false;
        /// <summary>
        /// Static, so one delegate is shared by every presenter. InitLogin can replace it; while it
        /// is still null, the worker binds it to the client manager's LoginHandler on first use.
        /// </summary>
        private static LoginHandler m_loginHandler = null;
        /// <summary>
        /// Created on the first single sign-on login and reused afterwards. It stays bound to the
        /// client manager instance that was current at that moment.
        /// </summary>
        private static LoginWithSSOSessionHandler m_loginWithSSOSessionHandler = null;

        public LoginPopUpPresenter(ILoginPopUp view)
        {
            m_view = view;

            // The workers and their handlers are set up before the view events are wired, so any
            // view event that starts a worker finds it ready.
            m_loginThread = new System.ComponentModel.BackgroundWorker();
            m_loginThread.WorkerSupportsCancellation = true;
            m_loginThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_loginThread_DoWork);
            m_loginThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_loginThread_RunWorkerCompleted);

            m_iamInitialLoginThread = new System.ComponentModel.BackgroundWorker();
            m_iamInitialLoginThread.WorkerSupportsCancellation = true;
            m_iamInitialLoginThread.DoWork += new System.ComponentModel.DoWorkEventHandler(m_iamInitialLoginThread_DoWork);
            m_iamInitialLoginThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_iamInitialLoginThread_RunWorkerCompleted);

            // User actions reach the presenter only through these events. DoLogin is the
            // exception: LoginLoad and handleLoginException also call it directly with null
            // arguments.
            m_view.InitLogin += new EventHandler<LoginCredEventArgs>(InitLogin);
            m_view.LoginLoad += new EventHandler<EventArgs>(LoginLoad);
            m_view.ValidateSaveProxySettings += new EventHandler<StatusEventArgs>(ValidateSaveProxySettings);
            m_view.DoLogin += new EventHandler<EventArgs>(DoLogin);
            m_view.DoInitialLogin += new EventHandler<EventArgs>(DoInitialLogin);
            m_view.Cancel += new EventHandler<EventArgs>(Cancel);
            m_view.LanguageSelected += new EventHandler<EventArgs>(LanguageSelected);
            m_view.ValidateLoginFields += new EventHandler<StatusEventArgs>(ValidateLoginFields);
            m_view.ValidateInitialEmail += new EventHandler<StatusEventArgs>(ValidateInitialEmail);

            // The language that matches the thread's current culture is passed as the preselected
            // entry of the list.
            string languageName = LanguagePreferences.GetLanguageNameFromCulture(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            m_view.SetLanguages(LanguagePreferences.GetAvailableLanguages().ToArray(), languageName);


        }
        /// <summary>
        /// Sets the new iam auth service availibility. If Unavailable fallback to use prev apis.
        /// </summary>
        public void SetNewIAMAuthServiceAvailibility()
        {
            try
            {
                // The initial-login worker, its completion handler and LoginLoad all branch on
                // this flag. Any exception here, including a failed cast that leaves a null
                // instance, is swallowed and the flag keeps its previous value.
                CommonUtilities.IsNewIAMAuthServiceAvailable = (AbstractController.getInstance() as ClientManager).IsNewIAMAuthServiceAvailable();

            }
            catch { }
        }
        /// Summary : Background thread which connects to the web server to
        /// 		  determine the single sign on settings for the entered email.
        private void m_iamInitialLoginThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // When the argument is missing, the worker logs it and ends without setting e.Result.
            LoginCredEventArgs lca = e.Argument as LoginCredEventArgs;
            if (lca == null)
            {
                ILCLogging.HandleLogging("Null credentials", LogMessageType.IL_ERROR);
                return;
            }
            try
            {

                // With the new auth service, only the partner identity provider ID is resolved. A
                // value already cached in CommonUtilities skips the server call.
                if (CommonUtilities.IsNewIAMAuthServiceAvailable == true)
                {

                    string ssoIdpId = string.Empty;
                    ssoIdpId = CommonUtilities.SsoPartnerIdpId;

                    if (string.IsNullOrEmpty(ssoIdpId))
                    {
                        try
                        {
                            // Lookup errors are swallowed at this point. A server failure
                            // therefore lands in the empty-ID branch below rather than in the
                            // outer catch.
                            ssoIdpId = (AbstractController.getInstance() as ClientManager).RetrieveSSOPartnerIdpId(lca.LoginCredential.Email);
                        }
                        catch { }
                    }

                    if(!string.IsNullOrEmpty(ssoIdpId))
                    {
                        // The ID is trimmed before it is persisted, so " abc " is saved as "abc".
                        ssoIdpId = ssoIdpId.Trim();
                        ConfigurationUpdateHelper.UpdateSSOPartnerIdpId(ssoIdpId);
                    }
                    else
                    {
                        // Without a partner ID, the entered email is saved as the current
                        // username, with an empty second argument.
                        UsernameStorage.SaveNewUsername(lca.LoginCredential.Email, "");
                    }
                }
                else
                {
                    // On the legacy path a redirect URL is tried first, and the partner ID only
                    // when no redirect URL is found. Either value switches the view to web view
                    // login.
                    string ssoIdpId = string.Empty;
                    string ssoRedirectUrl = string.Empty;
                    ssoRedirectUrl = CommonUtilities.IAMSSORedirectUrl;
                    ssoIdpId = CommonUtilities.SsoPartnerIdpId;

                    if (string.IsNullOrEmpty(ssoRedirectUrl))
                    {
                        // Unlike the new-service path, errors from these lookups go to the outer
                        // catch.
                        ssoRedirectUrl = (AbstractController.getInstance() as ClientManager).DoInitialIAMAuthentication(lca.LoginCredential.Email);
                    }

                    if (!string.IsNullOrEmpty(ssoRedirectUrl))
                    {
                        Lanvivio.Common.Utilities.ConfigurationUpdate.ConfigurationUpdateHelper.UpdateIAMSSORedirectUrl(ssoRedirectUrl);
                        m_view.IsWebViewLogin = true;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ssoIdpId))
                        {
                            ssoIdpId = (AbstractController.getInstance() as ClientManager).RetrieveSSOPartnerIdpId(lca.LoginCredential.Email);
                        }
                        if (!string.IsNullOrEmpty(ssoIdpId))
                        {
                            ssoIdpId = ssoIdpId.Trim();
                            Lanvivio.Common.Utilities.ConfigurationUpdate.ConfigurationUpdateHelper.UpdateSSOPartnerIdpId(ssoIdpId);
                            m_view.IsWebViewLogin = true;
                        }
                        else
                        {
                            // Neither a redirect URL nor a partner ID was found. Because the flag
                            // is false, the completion handler falls back to password login.
                            m_view.IsWebViewLogin = false;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // The failure is recorded on the argument, but this worker's completion handler
                // never reads e.Result. It acts only on the view flag and the cached values set
                // above.
                ILCException.HandleException(ex, LogMessageType.IL_ERROR);
                lca.Response = new LoginResponse();
                lca.Response.Status = LoginStatus.Failure;
                lca.Exception = ex;
            }
            finally
            {
        e.Result = lca;
            }

        }
        /// Summary : Background thread which really connects to DALVIRIA Web server to
        /// 		  validate the entered credentials.
        private void m_loginThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LoginCredEventArgs lca = e.Argument as LoginCredEventArgs;
            if (lca == null)
            {
                ILCLogging.HandleLogging("Null credentials", LogMessageType.IL_ERROR);
                return;
            }
            try
            {
                // IsSSOEnable holds the view's web view flag as it was when DoLogin built the
                // request.
                if (lca.IsSSOEnable)
                {
                    // replace the call to single sign on login
                    if (m_loginWithSSOSessionHandler == null)
                    {
                        m_loginWithSSOSessionHandler = new LoginWithSSOSessionHandler((AbstractController.m_instance as ClientManager).LoginWithSession);
                    }

                    // Session login sends the credential together with the sessions the view
                    // holds. The end-session flag is not passed on this path.
                    lca.Response = m_loginWithSSOSessionHandler(lca.LoginCredential, m_view.GetSSOSessions());
                }
                else
                {
                    
                
                // A handler supplied earlier through InitLogin is used as it is. The client
                // manager's handler is bound only when none was supplied.
                if (m_loginHandler == null)
                {
                    m_loginHandler = 
                        new LoginHandler((AbstractController.m_instance as ClientManager).LoginHandler);
                }

                lca.Response = m_loginHandler(lca.LoginCredential, lca.EndSession, null);
            }
            }
            catch (Exception ex)
            {
                // Any exception, including a LoginException that carries a server error code, is
                // kept on the argument. The completion handler then chooses the message through
                // handleLoginException.
                ILCException.HandleException(ex, LogMessageType.IL_ERROR);
                lca.Response = new LoginResponse();
                lca.Response.Status = LoginStatus.Failure;
                lca.Exception = ex;
            }
            finally
            {
                // Result is always assigned here, so unless the run was cancelled the completion
                // handler sees either the server response or the captured exception.
                e.Result = lca;
                // When cancellation was requested, BackgroundWorker marks the run as cancelled and
                // the completion handler discards the result.
                e.Cancel = m_loginThread.CancellationPending;
            }
        }
        /// <summary>
        /// Controls are re-enabled first because DoInitialLogin disabled them before starting the
        /// worker.
        /// </summary>
        private void m_iamInitialLoginThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Enabling user controls and displaying login screen
            m_view.EnableLoginControls(true);

            //To hide the embedded browser and show the password control
            if (!m_view.IsWebViewLogin && CommonUtilities.IsNewIAMAuthServiceAvailable == false)
            {
                // Password mode is chosen only when the legacy service is in use and no web view
                // login was resolved. The return skips the mode selection below.
                m_view.HideShowPassword(true);
                m_view.LoginMode = LoginMode.LoginWithPassword;
                return;
            }
            else
            {
                m_view.HideShowPassword(false);
            }

            if (CommonUtilities.IsNewIAMAuthServiceAvailable == true)
            {
                // With the new service, web view login is forced on even when the worker found no
                // partner ID.
                m_view.IsWebViewLogin = true;
                bool allowRememberMe = false;
                // A missing or unparsable value leaves allowRememberMe false.
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowRememberMe"), out allowRememberMe);

                if (allowRememberMe)
                {
                    m_view.RememberMe = true;
                }

                // A cached partner ID selects single sign-on; otherwise the central login page is
                // opened.
                if (!String.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId))
                {
                    m_view.LoginMode = LoginMode.LoginWithSSO;
                    m_view.ConnectWithSSO();
                }
                else
                {
                    m_view.LoginMode = LoginMode.LoginWithOkta;
                    m_view.AuthViaCentralLoginPage();
                }
            }
            else
            {
                // On the legacy service, reaching this point means the worker found either a
                // redirect URL or a partner ID, and both lead to a single sign-on connect.
                m_view.LoginMode = LoginMode.LoginWithSSO;
                m_view.ConnectWithSSO();
            }
        }
        /// Summary : Background thread completion event handler. Displays the login 
        /// 		  result after the login processing is done. UI updations like main 
        /// 		  form display, login timer start is done by the event handler in 
        /// 		  the login dialog.
        private void m_loginThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Enabling user controls and displaying login screen
            m_view.EnableLoginControls(true);

            // Reading e.Result after a cancelled run throws, so Cancelled is checked before Result
            // is touched.
            LoginCredEventArgs lca = e.Cancelled ? null : e.Result as LoginCredEventArgs;
            if (lca == null || e.Cancelled)
            {
                return;
            }

            // Processing the response
            if (lca.Exception != null)
            {
                // An exception takes priority. A response that is neither an exception nor a
                // success leaves LoginResult unchanged, so no message is shown for it here.
                handleLoginException(lca.Exception);
            }
            else if (lca.Response.Status == LoginStatus.Success)
            {
                m_view.LoginResult = eLoginResult.OK;
            }
            if (m_view.LoginResult == eLoginResult.OK)
            {

        #region Updated code for Analytics
                try
                {
                    // The event type and its properties depend on an exact match of the ClientName
                    // setting. The other branch records only whether a client ID was supplied, not
                    // its value.
                    if (BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB")
                    {
                        AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Login, new Dictionary<string, object> {
                            { "Action", "Login Submit" }, { "Web View Login", m_view.IsWebViewLogin }, { "Remember Me" , m_view.RememberMe }, { "Language Used" , m_view.SelectedLanguage.ToString() } }
                           );

                    }
                    else
                    {                   
                        AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.Sign_In_Process, new Dictionary<string, object> {
                            { "Action", "Login Submit" }, { "Client Id / Secret", (!String.IsNullOrEmpty(lca?.LoginCredential?.ClientId)) }, { "Remember Me", m_view.RememberMe }, { "Language Used", m_view.SelectedLanguage.ToString() } }
                           );
                    }
                    //Pass the session details to the session manager, if it is running
                    if (CommonUtilities.IsProcessAlreadyRunning("ILC-SessionManager"))
                    {
                        int iLCSessionMgrPort = CommonUtilities.RetrieveILCSessionMgrPortNumber();
                        ILCSessionManager iLCSessionMgr = (ILCSessionManager)Activator.GetObject(typeof(ILCSessionManager), "tcp://localhost:" + Convert.ToString(iLCSessionMgrPort) + "/ILCSessionManager");
                        WProxy proxyObj = (AbstractController.m_instance as ClientManager).GetWebProxy();
                        iLCSessionMgr.SetILCSessionManager((AbstractController.m_instance as ClientManager).GetSessionId(), (AbstractController.m_instance as ClientManager).GetGlobalSessionId(), (AbstractController.m_instance as ClientManager).GetIAMToken(), (AbstractController.m_instance as ClientManager).GetConnectSid(), (AbstractController.m_instance as ClientManager).GetIAMAccessToken(), (AbstractController.m_instance as ClientManager).GetIAMRefreshToken(), proxyObj.Credentials);
                    }
                }
                catch (Exception ex)
                {
                    // Failures in analytics or in the session handoff are only logged, and
                    // LoginResult stays OK.
                    ILCException.HandleException(ex);
                }
            #endregion
            }

            // NONE means neither success nor cancel was recorded, for example when the dialog was
            // closed with Alt+F4, so the dialog is shown again.
            if (m_view.LoginResult == eLoginResult.NONE)
            {
                m_view.ShowLogin();
            }
        }

        /// Summary : User data entry event needs to be store to be used to launch
        /// 		  the user session on establishing connection to the web server.
        private void InitLogin(object sender, LoginCredEventArgs e)
        {
            // Overwrites the static delegate, so the handler chosen here applies to later password
            // logins from every presenter.
            m_loginHandler = e.Handler;
            m_endSession = e.EndSession;
        }

        /// Summary : Read the configuration and reset the display controls on the
        /// 		  its load.
        private void LoginLoad(object sender, EventArgs e)
        {
            //Load the configuration for this login popup
            bool allowRememberMe = false;
            // A missing or unparsable setting leaves remember-me disallowed, and both branches
            // below are skipped.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowRememberMe"), out allowRememberMe);

            string lastUserName = String.Empty;
            if (allowRememberMe)
            {
                //update the value for the TicketNUmber provided the file exists on the system.
                //Dont try to write a new file with ticket on success of login, else we run into an issue
                //where a filesystem watcher on ticket file triggers and will run into exceptions
                //which we cant catch.

                if (m_view.IsWebViewLogin == true)
                {
                    // In web view mode no ticket is stored. Remember-me is treated as on, and only
                    // the last username is prefilled.
                    m_isRememberMeOn = true;
                    // Now for new API, No stored ticket number. This binding is
                    // to only capture autocomplete email.
                    UsernameStorage.RetrieveCurrentUsername(out lastUserName);
                    if (!String.IsNullOrEmpty(lastUserName))
                    {
                        m_view.UserID = lastUserName;
                    }
                }
                else
                {
                    // In password mode, remember-me is on only if a ticket was retrieved. The
                    // username is filled in only when the ticket is non-empty.
                    m_isRememberMeOn = TicketStorage.RetrieveCurrentTicketNumber(out m_ticketNumber, out lastUserName);
                    if (!String.IsNullOrEmpty(m_ticketNumber))
                    {
                        m_view.UserID = lastUserName;
                    }
                }
            }
            //Get the proxy authentication mode
            ClientManager cm = AbstractController.getInstance() as ClientManager;
            // The proxy requirement is read before InitLoginForm so the form receives it together
            // with the remember-me flags.
            m_proxyAuth = cm.IsProxyAuthRequired();
            
            //Load the proxy settings from proxy config file - proxyconfig.config
            LoadProxySettings();
            
            //Call the view to initialize itself. Use predefined values for this instance
            //of login and the current configuration
            m_view.InitLoginForm(allowRememberMe, m_isRememberMeOn, m_proxyAuth);

            bool result;

            //Override the configuration.
            if (allowRememberMe)
            {
                // ForceRememberMe defaults to false when the setting is absent or unparsable. It
                // is applied only when remember-me is allowed.
                result = false;
                string value = BusinessConfiguration.GetConfigurationValue("ForceRememberMe");
                if (!string.IsNullOrEmpty(value))
                    bool.TryParse(value, out result);
                m_view.ForceRememberMe = result;
            }
            if (m_view.IsWebViewLogin)
            {
                Sessions sessionId = m_view.GetSSOSessions();
                // Single sign-on is started automatically only when the view holds neither a
                // connect sid nor a global session ID.
                if (String.IsNullOrEmpty(sessionId.connectsid) && String.IsNullOrEmpty(sessionId.globalSessionID))
                {
                    // The cached partner ID is preferred, with the configuration value as
                    // fallback.
                    string ssoIdpId = CommonUtilities.SsoPartnerIdpId;
                    if (string.IsNullOrEmpty(ssoIdpId))
                    {
                        ssoIdpId = BusinessConfiguration.GetConfigurationValue("SSOPartnerIdpId");
                    }

                    string ssoRedirectUrl = CommonUtilities.IAMSSORedirectUrl;

                    if (string.IsNullOrEmpty(ssoRedirectUrl))
                    {
                        ssoRedirectUrl = BusinessConfiguration.GetConfigurationValue("IAMSSORedirectUrl");
                        if (!string.IsNullOrEmpty(ssoRedirectUrl))
                        {
                            // A redirect URL read from configuration is cached in CommonUtilities
                            // for later lookups.
                            CommonUtilities.IAMSSORedirectUrl = ssoRedirectUrl;
                        }
                    }

                    // Either value starts single sign-on. Otherwise the central login page is
                    // used, but only with the new service; if neither applies, nothing starts and
                    // the user continues by hand.
                    if (!String.IsNullOrEmpty(ssoIdpId) || !String.IsNullOrEmpty(ssoRedirectUrl))
                    {
                        m_view.ConnectWithSSO();
                    }
                    //Centralized login for okta
                    else if (CommonUtilities.IsNewIAMAuthServiceAvailable == true)
                    {
                        m_view.AuthViaCentralLoginPage();
                    }
                }

            }
            else if (m_isRememberMeOn)
            {
                // The stored ticket is used for an automatic login only on the legacy service and
                // only when no proxy authentication is required.
                if (CommonUtilities.IsNewIAMAuthServiceAvailable == false && m_proxyAuth == false)
                {
                    DoLogin(null, null);
                }
            }
        }

        private void ValidateInitialEmail(object sender, StatusEventArgs e)
        {
            // Checks run in order and stop at the first failure. That failure shows its error and
            // leaves Status false.
            e.Status = true;

            // The empty check comes before the format check, so an empty ID gets the missing-ID
            // message rather than the invalid-format one.
            if (string.IsNullOrEmpty(m_view.UserID))
            {
                m_view.ShowUserIDError(Resource.TITLE_InvalidIntralinkID, Resource.LPV_NoID);
                e.Status = false;
                return;
            }

            if (!CommonUtilities.IsValidUserName(m_view.UserID))
            {
                m_view.ShowUserIDError(Resource.TITLE_InvalidEID, Resource.LPV_InvalidEID);
                e.Status = false;
                return;
            }
        }

        /// Summary : validate the inputs from the login control, this validation will not have any retun
        ///           it will just show the error messages.
        private void ValidateLoginFields(object sender, StatusEventArgs e)
        {
            e.Status = true;

            //Validate User ID
            if (string.IsNullOrEmpty(m_view.UserID))
            {
                m_view.ShowUserIDError(Resource.TITLE_InvalidIntralinkID, Resource.LPV_NoID);
                e.Status = false;
                return;
            }

            if (!CommonUtilities.IsValidUserName(m_view.UserID))
            {
                m_view.ShowUserIDError(Resource.TITLE_InvalidEID, Resource.LPV_InvalidEID);
                e.Status = false;
                return;
            }
            
            // A password is required only in password mode; web view login checks the user ID
            // alone.
            if (!m_view.IsWebViewLogin)
            {
                //Validate Password
                if (string.IsNullOrEmpty(m_view.UserPassword))
                {
                    // An empty password is accepted only when remember-me is on and proxy
                    // authentication is required. With remember-me on but no proxy authentication,
                    // for example, the error is shown.
                    if (!m_isRememberMeOn || !m_proxyAuth)
                    {
                        m_view.ShowUserIDError(Resource.TITLE_LPV_NoPassword, Resource.LPV_NoPassword);
                        e.Status = false;
                        return;
                    }
                }
            }
        }

        /// Summary : User data entry event needs to be store to be used to launch
        /// 		  the user session on establishing connection to the web server.
        private void DoInitialLogin(object sender, EventArgs e)
        {
            // Builds the same credential as DoLogin but starts the single sign-on lookup worker
            // instead. The password may still be empty at this step.
            LoginCredEventArgs lca = new LoginCredEventArgs();
            // Controls stay disabled until the worker's completion handler enables them again.
            m_view.EnableLoginControls(false);

            Credential cred = new Credential();
            cred.Email = m_view.UserID.Trim();
            cred.Password = m_view.UserPassword.Trim();
            cred.RememberMe = m_view.RememberMe;
            cred.Ticket = m_ticketNumber;
            cred.DigitalFingerPrint = m_view.DeviceFingerPrint;

            ClientManager cm = AbstractController.getInstance() as ClientManager;
            // The proxy requirement is re-read so that a change since load is respected.
            m_proxyAuth = cm.IsProxyAuthRequired();

            if (m_proxyAuth)
            {
                cred.ProxyId = m_view.ProxyID.Trim();
                cred.ProxyPassword = m_view.ProxyPassword.Trim();
            }

            lca.LoginCredential = cred;
            lca.EndSession = m_endSession;
            lca.IsSSOEnable = m_view.IsWebViewLogin;
            // Throws if the lookup worker is still running from an earlier request.
            m_iamInitialLoginThread.RunWorkerAsync(lca);
        }
        private void DoLogin(object sender, EventArgs e)
        {
            LoginCredEventArgs lca = new LoginCredEventArgs();
            m_view.EnableLoginControls(false);

            Credential cred = new Credential();
            cred.Email = m_view.UserID.Trim();
            cred.Password = m_view.UserPassword.Trim();
            cred.RememberMe = m_view.RememberMe;
            // The stored ticket goes with every request, which lets a remembered login proceed
            // without a password.
            cred.Ticket = m_ticketNumber;
            cred.DigitalFingerPrint = m_view.DeviceFingerPrint;

            ClientManager cm = AbstractController.getInstance() as ClientManager;
            m_proxyAuth = cm.IsProxyAuthRequired();

            if (m_proxyAuth)
            {
                cred.ProxyId = m_view.ProxyID.Trim();
                cred.ProxyPassword = m_view.ProxyPassword.Trim();
            }

            lca.LoginCredential = cred;
            lca.EndSession = m_endSession;
            lca.IsSSOEnable = m_view.IsWebViewLogin;

            if (m_view.IsWebViewLogin)
            {
                lca.IsSSOEnable = true;
            }

            // The flags are copied into the argument before the worker starts. Callers may
            // therefore change m_endSession right after this returns, and the request still uses
            // the earlier value.
            m_loginThread.RunWorkerAsync(lca);
        }

        private void Cancel(object sender, EventArgs e)
        {
            if (m_loginThread.IsBusy)
            {
                // CancelAsync only sets a flag that DoWork reads after the request, so the request
                // still runs, but its result is discarded in the completion handler through e.Cancelled.
                m_loginThread.CancelAsync();
            }
        }

        private void LanguageSelected(object sender, EventArgs e)
        {
            // The chosen language is mapped to a culture name, which the view then applies.
            string cultureName = LanguagePreferences.GetCultureNameFromLanguage(m_view.SelectedLanguage);
            m_view.SetCulture(cultureName);
        }

        /// <summary>
        ///     <para>On "Save" button in proxy settings window, saves proxy related settings into the config file (proxyconfig.config), using below steps:</para>
        ///     <para>1. Opens the proxy configuration file (proxyconfig.config) -What if the configuration file is open from past execution?</para>
        ///     <para>2. Determines whether the proxy setting is for Use Browser Settings, Pac File or Manual.</para>
        ///     <para>3. Sets the configuration value accordingly.</para>
        /// </summary>
        /// <param name="sender">Default</param>
        /// <param name="e">Default</param>
        private void ValidateSaveProxySettings(object sender, StatusEventArgs e)
        {
            // Which fields are required depends on the selected mode; browser settings need none.
            e.Status = true;

            if (m_view.UseProxyURL)
            {
                if (string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    m_view.ShowAutoProxyError(Resource.LPV_InvalidPacFileUrl, Resource.LPV_InvalidPacFileUrl);
                    e.Status = false;
                    return;
                }
            }
            else if (m_view.ManualProxy)
            {
                if (string.IsNullOrEmpty(m_view.ProxyText))
                {
                    m_view.ShowManualProxyError(Resource.LPV_InvalidProxy, Resource.LPV_InvalidProxy);
                    e.Status = false;
                    return;
                }
                if (string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    m_view.ShowManualPortError(Resource.LPV_InvalidPort, Resource.LPV_InvalidPort);
                    e.Status = false;
                    return;
                }
            }

            if (e.Status)
            {
                // Settings are written as soon as the mode fields pass, before the proxy
                // credential checks. A missing proxy ID therefore still leaves the new settings
                // saved, while Status ends false.
                saveProxySettings();
            }

            if (m_view.ProxyAuthenticated)
            {
                if (string.IsNullOrEmpty(m_view.ProxyID))
                {
                    m_view.ShowProxyIDError(Resource.TITLE_InvalidProxyID, Resource.InvalidProxyID);
                    e.Status = false;
                    return;
                }

                if (string.IsNullOrEmpty(m_view.ProxyPassword))
                {
                    m_view.ShowProxyPasswordError(Resource.TITLE_LPV_NoPassword, Resource.TITLE_LPV_NoPassword);
                    e.Status = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Performs the save operation.
        /// Opens the proxy configuration file (proxyconfig.config) -What if the configuration file is open from past execution
        /// Determines whether the proxy setting is for IE, Pac File or Manual.
        /// Sets the configuration value accordingly
        /// </summary>
        private void saveProxySettings()
        {
            // Every write below goes to the proxy settings file whose path BusinessConfiguration
            // supplies.
            AppConfigUpdate.setAppConfigFile(BusinessConfiguration.GetProxySettingConfigPath());
            
            if (m_view.UseIESettings)
            {
                // Browser settings clear the PAC URL, the auth types and the IP. LoadProxySettings
                // recognises this combination as NETWORKCREDS with empty auth types.
                AppConfigUpdate.SetValue("AuthenticationType","NETWORKCREDS");
                AppConfigUpdate.SetValue("PACFileURL", string.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
                AppConfigUpdate.SetValue("ProxyIp", string.Empty);
            }
            else if (m_view.UseProxyURL)
            {
                if (!string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    // An empty URL would leave the previous value in place; the validation above
                    // already rejects that case.
                    AppConfigUpdate.SetValue("PACFileURL",m_view.ProxyURL);
                }
                AppConfigUpdate.SetValue("AuthenticationType",string.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
                AppConfigUpdate.SetValue("ProxyIp", string.Empty);
            }
            else if (m_view.ManualProxy)
            {
                if (!string.IsNullOrEmpty(m_view.ProxyText) && !string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    // Host and port are stored as one value, for example "proxyhost" and "8080"
                    // become "proxyhost:8080". LoadManualProxyIpSettings splits it again.
                    AppConfigUpdate.SetValue("ProxyIp", m_view.ProxyText + ":" + m_view.ProxyPort);
                }
                if (m_view.BasicProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "BASIC");
                }
                // If both flags are set, NTLM wins because it is written last. With neither set,
                // the previous value stays.
                if (m_view.NTLMProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "NTLM");
                }
                AppConfigUpdate.SetValue("PACFileURL", string.Empty);
            }
            
            // The authentication type is written after the mode branches and overrides them. If
            // both flags were true, PROXYCREDS would win as the last write.
            if (m_view.ProxyUnAuthenticated)
            {
                AppConfigUpdate.SetValue("AuthenticationType","NETWORKCREDS");
            }
            
            if (m_view.ProxyAuthenticated)
            {
                AppConfigUpdate.SetValue("AuthenticationType","PROXYCREDS");
            }
        }

        /// <summary>
        /// To populate the Proxy pop-up window with proxy settings (from the proxy configuration file) every time the pop-up has opened.
        /// </summary>
        private void LoadProxySettings()
        {
            // A PAC URL takes precedence over every other saved setting.
            string pacFileValue = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
            if (!string.IsNullOrEmpty(pacFileValue))
            {
              m_view.ProxyURL = pacFileValue;
              m_view.UseProxyURL = true;
            }
            else
            {
                string authType = BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType");
                string proxyAuthType = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
                if (!string.IsNullOrEmpty(authType))
                {
                    // NETWORKCREDS with no auth types means browser settings, and with auth types
                    // it means manual without credentials. PROXYCREDS means manual with
                    // credentials; any other value selects no mode.
                    if (authType == "NETWORKCREDS")
                    {
                        if (string.IsNullOrEmpty(proxyAuthType))
                        {
                            m_view.UseIESettings = true;
                        }
                        else
                        {
                            LoadManualProxyIpSettings();
                            m_view.ProxyUnAuthenticated = true;
                        }
                    }
                    else if (authType == "PROXYCREDS")
                    {
                        LoadManualProxyIpSettings();
                        m_view.ProxyAuthenticated = true;
                    }
                }
            }
            // Visibility is refreshed whichever mode, if any, was loaded.
            m_view.UpdateProxyOptionsVisibility();
        }

        /// <summary>
        /// To populate the Proxy pop-up window with configuration value <code>ProxyIp</code> and <code>ProxyAuthenticationTypes</code>  
        /// </summary>
        private void LoadManualProxyIpSettings()
        {
            string manualSetting = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
            if (!string.IsNullOrEmpty(manualSetting))
            {
                if (manualSetting.Contains(":"))
                {
                    // The value is split at its last colon, so "a:b:8080" gives "a:b" and "8080".
                    // A value with no colon sets neither field.
                    m_view.ProxyText = manualSetting.Substring(0, manualSetting.LastIndexOf(":"));
                    m_view.ProxyPort = manualSetting.Substring(manualSetting.LastIndexOf(":") + 1);
                }
            }
            string authType = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
            if (!string.IsNullOrEmpty(authType))
            {
                // "ntlm" is matched without regard to case, and any other non-empty value selects
                // basic.
                if (authType.ToLower() == "ntlm")
                {
                    m_view.NTLMProxy = true;
                }
                else
                {
                    m_view.BasicProxy = true;
                }
            }
            // Manual mode is selected even when no saved IP was found.
            m_view.ManualProxy = true;
        }

        /// <summary>
        /// Determine the best suitable resource to display for a given exception
        /// </summary>
        /// <param name="e">Exception which happened while authenticating.</param>
        private void handleLoginException(Exception e)
        {
            // Passed to the view with the message. Only the branch that deletes the stored ticket
            // clears it.
            bool forceRetry = true;

            ILCException.HandleException(e, LogMessageType.IL_ERROR);

            System.Resources.ResourceManager m = Resource.ResourceManager;
            string errorMessage = "";
            if (e is LoginException)
            {
                LoginException le = e as LoginException;

                try
                {
                    // GetString throws ArgumentNullException for a null name, and that is caught.
                    // An empty or null result falls back to the message "code: message".
                    errorMessage = m.GetString(le.ErrorCode, Resource.Culture);
                }
                catch (ArgumentNullException)
                {

                }
                finally
                {
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = le.ErrorCode + ": " + le.Message;
                    }
                }

                if (le.ErrorCode == "IL_3_001_005")
                {
                    // The view asks the user first. If confirmed, DoLogin runs again with the
                    // end-session flag set, and the flag is reset right after because DoLogin has
                    // already copied it. The return skips the generic error message.
                    if(m_view.ShowOverrideLogin(errorMessage))
                    {
                        m_endSession = true;
                        DoLogin(null, null);
                        m_endSession = false;
                    }
                    return;
                }
                else if (le.ErrorCode == "IL_3_001_006")
                {
                    // The stored ticket is deleted so it is not sent again, and the retry is not
                    // forced.
                    TicketStorage.DeleteCurrentTicketNumber();
                    forceRetry = false;
                }
                else if (le.ErrorCode == "IL_3_001_002")
                {
                    // The resource text is used as a format string, with a line break substituted
                    // for {0}.
                    errorMessage = string.Format(errorMessage, Environment.NewLine);
                }
            }
            else if (e is WebServiceCommunicationException)
            {
                // Communication failures always show the fixed server error text.
                errorMessage = Resource.ServerCommError;
            }
            else if (e is WSBProxyException)
            {
                WSBProxyException ue = e as WSBProxyException;

                try
                {
                    errorMessage = m.GetString(ue.ErrorCode, Resource.Culture);
                }
                catch (ArgumentNullException)
                {

                }
                finally
                {
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = ue.ErrorCode + ": " + ue.Message;
                    }
                }
            }

            // For exception types not handled above, errorMessage stays empty when it reaches the
            // view.
            m_view.ShowLoginEexception(forceRetry, errorMessage);
        }
    }
}
