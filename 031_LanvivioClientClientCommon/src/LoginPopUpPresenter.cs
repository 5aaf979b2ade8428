/*
 * Runs a login dialog through an ILoginPopUp view, keeping network work off the UI thread. The
 * constructor subscribes to the view's events and sets up two BackgroundWorkers: one for the
 * initial email step, which looks up an SSO partner IdP id, and one for the real login call. The
 * email-step and login handlers copy view fields into LoginCredEventArgs and start a worker. The
 * worker's completion handler runs back on the UI thread, re-enables the controls and either picks
 * an SSO or central-page flow, or records analytics, hands session data to a running session
 * manager process and starts session timers. Proxy choices are loaded from and saved to a separate
 * proxy config file. Login exceptions become resource messages, and one error code triggers a
 * second login with the end-session flag set. The two login delegates and IsPlatformRunning are
 * static, so every instance of the presenter shares them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.DataObject;
using System.Diagnostics;
using Lanvivio.Common.BusinessObject.DataObject.UserData;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using Lanvivio.Common.Interface;
using System.Threading;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Presenter for the login pop-up; it holds no UI itself and talks to the form only through the
    /// ILoginPopUp members and events.
    /// </summary>
    public class LoginPopUpPresenter
    {
        public const string PRIVONO = "PrivoNo";
        ILoginPopUp m_view;
        /// <summary>
        /// LoginLoad fills this from TicketStorage when remember-me is allowed and the login is not
        /// a web-view login; otherwise it stays empty. It is copied into every Credential that is
        /// built.
        /// </summary>
        private string m_ticketNumber = string.Empty;
        /// <summary>
        /// m_loginThread performs the actual login and is the only worker Cancel touches;
        /// m_iamInitialLoginThread only resolves the partner IdP id before the web-view flow
        /// starts.
        /// </summary>
        BackgroundWorker m_loginThread, m_iamInitialLoginThread;
        /// <summary>
        /// Created lazily from ClientManager.LoginHandler on first use, unless InitLogin has
        /// already stored a handler here. Being static, a value set by one presenter is used by all
        /// of them.
        /// </summary>
        private static LoginHandler m_loginHandler;
        /// <summary>
        /// Created once from ClientManager.LoginWithSession and reused by every later SSO login in
        /// the process.
        /// </summary>
        private static LoginWithSSOSessionHandler m_loginWithSSOSessionHandler;
        /// <summary>
        /// Copied into args.EndSession on each login. handleLoginException sets it to true only
        /// while it issues a repeat login.
        /// </summary>
        bool m_endSession;
        /// <summary>
        /// Refreshed from ClientManager.IsProxyAuthRequired in LoginLoad and before every login. It
        /// decides whether proxy credentials are sent and whether an empty password can pass
        /// validation.
        /// </summary>
        bool m_proxyAuth = false;
        /// <summary>
        /// Set in LoginLoad. Together with m_proxyAuth, it lets ValidateLoginFields accept an empty
        /// password.
        /// </summary>
        private bool m_isRememberMeOn;
        /// <summary>
        /// Written by the login worker just before the login delegate runs, from
        /// ClientManager.GetIsPlatformRunning.
        /// </summary>
        public static bool IsPlatformRunning;
        /// <summary>
        /// Both workers allow cancellation, and their DoWork handlers run on pool threads. The
        /// RunWorkerCompleted handlers return to the thread that started the worker, normally the
        /// UI thread.
        /// </summary>
        public LoginPopUpPresenter(ILoginPopUp view)
        {
            m_view = view;
            m_loginThread = new BackgroundWorker();
            m_loginThread.WorkerSupportsCancellation = true;
            m_loginThread.DoWork += new DoWorkEventHandler(m_loginThread_DoWork);
            m_loginThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_loginThread_RunWorkerCompleted);
            m_iamInitialLoginThread = new BackgroundWorker();
            m_iamInitialLoginThread.WorkerSupportsCancellation = true;
            m_iamInitialLoginThread.DoWork += new DoWorkEventHandler(m_iamInitialLoginThread_DoWork);
            m_iamInitialLoginThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_iamInitialLoginThread_RunWorkerCompleted);

            // bind view events with handlers define here
            m_view.InitLogin += new EventHandler<LoginCredEventArgs>(InitLogin);
            m_view.LoginLoad += new EventHandler<EventArgs>(LoginLoad);
            m_view.ValidateSaveProxySettings += new System.EventHandler<StatusEventArgs>(ValidateSaveProxySettings);
            m_view.DoLogin += new EventHandler<EventArgs>(DoLogin);
            m_view.DoInitialLogin += new EventHandler<EventArgs>(DoInitialLogin);
            m_view.Cancel += new EventHandler<EventArgs>(Cancel);
            m_view.LanguageSelected += new EventHandler<EventArgs>(LanguageSelected);
            m_view.ValidateLoginFields += new System.EventHandler<StatusEventArgs>(ValidateLoginFields);
            m_view.ValidateInitialEmail += new System.EventHandler<StatusEventArgs>(ValidateInitialEmail);

            // Fills the language list and preselects the language that matches the current thread
            // culture name.
            m_view.SetLanguages(LanguagePreferences.GetAvailableLanguages().ToArray(),
                                LanguagePreferences.GetLanguageNameFromCulture(Thread.CurrentThread.CurrentCulture.Name));
        }

        /// <summary>
        /// The result is either the stored partner IdP id or, when no id is found, the email saved
        /// through UsernameStorage. If args is missing, the method logs and returns with e.Result
        /// left null.
        /// </summary>
        private void m_iamInitialLoginThread_DoWork(object sender, DoWorkEventArgs e)
        {
            LoginCredEventArgs args = e.Argument as LoginCredEventArgs;
            if (args == null)
            {
                ILCLogging.HandleLogging("Null credentials", LogMessageType.ErrorLog);
                return;
            }
            try
            {
                String pidpId = String.Empty;
                // The cached id is tried first. Only when it is empty is the server asked by
                // email, and any failure of that call is swallowed, so an error simply leads to
                // the no-id branch below.
                pidpId = CommonUtilities.SsoPartnerIdpId;
                if (string.IsNullOrEmpty(pidpId))
                {
                    try
                    {
                        pidpId = ((ClientManager)AbstractController.getInstance()).RetrieveSSOPartnerIdpId(args.LoginCredential.Email);
                    }
                    catch { }
                }
                if (!string.IsNullOrEmpty(pidpId))
                {
                    pidpId = pidpId.Trim();
                    // The trimmed id is persisted through ConfigurationUpdateHelper. The
                    // completion handler then picks the login mode from
                    // CommonUtilities.SsoPartnerIdpId.
                    ConfigurationUpdateHelper.UpdateSSOPartnerIdpId(pidpId);
                }
                else
                {
                    // With no partner id, the typed email is stored as the current username, with
                    // an empty second argument.
                    UsernameStorage.SaveNewUsername(args.LoginCredential.Email, "");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and recorded on args as an ERROR response with the exception
                // attached, the same shape the login worker uses.
                ILCException.HandleException(ex, LogMessageType.ErrorLog);
                args.Response = new LoginResponse();
                args.Response.Status = LoginStatus.ERROR;
                args.Exception = ex;
            }
            finally
            {
                // Set in finally so the completion handler receives args even after an exception.
                e.Result = args;
            }
        }

        #region Login Thread
        /// <summary>
        /// Chooses the delegate by args.IsSSOEnable: the session-based SSO login with the view's
        /// SSO sessions, or the credential login with the end-session flag. The LoginResponse is
        /// stored on args for the UI-thread completion handler.
        /// </summary>
        void m_loginThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // passed through from Login Form
            LoginCredEventArgs args = e.Argument as LoginCredEventArgs;
            if (args == null)
            {
                ILCLogging.HandleLogging("Null credentials", LogMessageType.ErrorLog);
                return;
            }

            try
            {
                if (args.IsSSOEnable)
                {
                    if (m_loginWithSSOSessionHandler == null)
                    {
                        m_loginWithSSOSessionHandler = new LoginWithSSOSessionHandler
                            (((ClientManager)AbstractController.m_instance).LoginWithSession);
                    }
                    IsPlatformRunning = ((ClientManager)AbstractController.m_instance).GetIsPlatformRunning();
                    args.Response = m_loginWithSSOSessionHandler(args.LoginCredential, m_view.GetSSOSessions());
                }
                else
                {
                    // When InitLogin has supplied a handler, this check is skipped and that
                    // handler is called instead of ClientManager.LoginHandler.
                    if (m_loginHandler == null)
                    {
                        m_loginHandler = new LoginHandler
                            (((ClientManager)AbstractController.m_instance).LoginHandler);
                    }
                    IsPlatformRunning = ((ClientManager)AbstractController.m_instance).GetIsPlatformRunning();
                    // EndSession is true only for the repeat login started from
                    // handleLoginException after the user agrees to override.
                    args.Response = m_loginHandler(args.LoginCredential, args.EndSession);
                }
            }
            catch (Exception exp)
            {
                ILCException.HandleException(exp, LogMessageType.ErrorLog);
                args.Response = new LoginResponse();
                args.Response.Status = LoginStatus.ERROR;
                args.Exception = exp;
            }
            finally
            {
                e.Result = args;
            }
        }

        /// <summary>
        /// After the email step, the form is switched to web-view login with the password hidden
        /// and the controls re-enabled. Remember-me is ticked only when the AllowRememberMe setting
        /// parses as true.
        /// </summary>
        void m_iamInitialLoginThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_view.EnableLoginControls(true);
            m_view.HideShowPassword(false);
            m_view.IsWebViewLogin = true;
            bool AllowRememberMe = false;
            // TryParse leaves false for a missing or unparsable value, so remember-me stays unset
            // by default.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowRememberMe"), out AllowRememberMe);
            if (AllowRememberMe)
            { m_view.RememberMe = true; }
            // A known partner IdP id selects the SSO connection; without one, the view
            // authenticates through the central login page.
            if (!string.IsNullOrEmpty(CommonUtilities.SsoPartnerIdpId))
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

        /// <summary>
        /// Re-enables the controls first, so the form is usable on every path, including the early
        /// return.
        /// </summary>
        void m_loginThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_view.EnableLoginControls(true);
            LoginCredEventArgs args = e.Result as LoginCredEventArgs;
            // args is null when the worker returned early because its input was missing.
            if (args == null || e.Cancelled)
            {
                return;
            }

            // Only an OK status writes LoginResult. An exception or another status leaves whatever
            // value the view already holds, which decides below whether the form is shown again.
            if (args.Exception != null)
            {
                handleLoginException(args.Exception);
            }
            else if (args.Response.Status == LoginStatus.OK)
            {
                m_view.LoginResult = eLoginResult.OK;
            }

            // The result is read back from the view, so a value the view set by itself also counts
            // as success.
            LoginPopUpPresenter.eLoginResult result = m_view.LoginResult;
            if (result == LoginPopUpPresenter.eLoginResult.OK)
            {
                try
                {
                    // The analytics event type and its properties depend on the ClientName
                    // setting. The second event records only whether a ClientId was present, never
                    // the value.
                    if (BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB")
                    {
                        AbstractController.m_instance.User.TrackAnalytics(Common.Utilities.AnalyticsEventType_DALVIRIA.LogIn,
                        new Dictionary<string, object>()
                        {
                            {"Action","Login Submit"},
                            {"Web View Login",m_view.IsWebViewLogin},
                            {"Remember Me",m_view.RememberMe},
                            {"Language Used",m_view.SelectedLanguage.ToString()}
                        });
                    }
                    else
                    {
                        AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.LogIn,
                       new Dictionary<string, object>()
                        {
                            {"Action","Login Submit"},
                            {"Client Id / Secret",!string.IsNullOrEmpty(args?.LoginCredential?.ClientId)},
                            {"Remember Me",m_view.RememberMe},
                            {"Language Used",m_view.SelectedLanguage.ToString()}
                        });

                    }


                    if (CommonUtilities.IsProcessAlreadyRunning("ILC-SessionManager"))
                    {
                        int port = CommonUtilities.RetrieveILCSessionMgrPortNumber();
                        ILCSessionManager ILCSessionManager = (ILCSessionManager)Activator.GetObject(
                              typeof(ILCSessionManager), "tcp://localhost:" + Convert.ToString(port) + "/" + "ILCSessionManager");

                        // The session manager receives the session id, global session id, IAM and
                        // access/refresh tokens, connect sid and the proxy credentials, all taken
                        // from the ClientManager.
                        WProxy proxyObj = ((AbstractController)AbstractController.m_instance as ClientManager).GetWebProxy();
                        ILCSessionManager.SetILCSessionManager(((AbstractController)AbstractController.m_instance as ClientManager).GetSessionId(),
                                                               ((AbstractController)AbstractController.m_instance as ClientManager).GetGlobalSessionId(),
                                                               ((AbstractController)AbstractController.m_instance as ClientManager).GetIAMToken(),
                                                               ((AbstractController)AbstractController.m_instance as ClientManager).GetConnectSid(),
                                                               ((AbstractController)AbstractController.m_instance as ClientManager).GetIAMAccessToken(),
                                                               ((AbstractController)AbstractController.m_instance as ClientManager).GetIAMRefreshToken(),
                                                               proxyObj.Credentials);
                    }
                    // The inactivity and polling timers start after every successful login,
                    // whether or not the session manager was updated. Any exception in this block
                    // is only logged and does not undo the OK result.
                    SessionInactivityHelper.StartSessionInactivityTimer();
                    SessionInactivityHelper.StartSessionPollingTimer();

                }
                catch (Exception exp)
                {
                    ILCException.HandleException(exp);
                }

            }

            // NONE after a failed or non-OK attempt puts the login form back on screen.
            if (m_view.LoginResult == eLoginResult.NONE)
            {
                m_view.ShowLogin();
            }
        }
        #endregion
        #region EventHandler
        /// <summary>
        /// Replaces the static login delegate, so the next non-SSO login in any presenter uses
        /// e.Handler. It also stores the end-session flag used for later logins.
        /// </summary>
        private void InitLogin(object sender, LoginCredEventArgs e)
        {
            m_loginHandler = e.Handler;
            m_endSession = e.EndSession;
        }


        /// <summary>
        /// Order matters here. Saved credentials and the proxy settings are loaded before
        /// InitLoginForm so the form starts with them, and the SSO redirect check runs last.
        /// </summary>
        private void LoginLoad(object sender, EventArgs e)
        {
            bool AllowRememberMe = false;
            // Load any saved credentials
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowRememberMe"), out AllowRememberMe);
            string savedUsername = string.Empty;
            if (AllowRememberMe)
            {
                // For web-view login, only the username is restored. The remember-me flag is set
                // even when no username was saved.
                if (m_view.IsWebViewLogin)
                {
                    m_isRememberMeOn = true;
                    UsernameStorage.RetrieveCurrentUsername(ref savedUsername);
                    if (!string.IsNullOrEmpty(savedUsername))
                    { m_view.UserID = savedUsername; }
                }
                else
                {
                    // For classic login, the flag is whatever TicketStorage returns. The username
                    // is shown only when a ticket number was found.
                    m_isRememberMeOn = TicketStorage.RetrieveCurrentTicketNumber(ref m_ticketNumber, ref savedUsername);
                    if (!string.IsNullOrEmpty(m_ticketNumber))
                    {
                        m_view.UserID = savedUsername;
                    }

                }
            }
            // The cast assumes the controller is a ClientManager.
            ClientManager ClientMgrObj = AbstractController.getInstance() as ClientManager;
            m_proxyAuth = ClientMgrObj.IsProxyAuthRequired();

            // Load proxy settings
            LoadProxySettings();

            m_view.InitLoginForm(AllowRememberMe, m_isRememberMeOn, m_proxyAuth);
            if (AllowRememberMe)
            {
                // ForceRememberMe is read only when remember-me is allowed. It defaults to false
                // when the setting is missing or unparsable.
                bool ForceRememberMe = false;
                string ForceRememberMeConfigStr = BusinessConfiguration.GetConfigurationValue("ForceRememberMe");
                if (!string.IsNullOrEmpty(ForceRememberMeConfigStr))
                {
                    bool.TryParse(ForceRememberMeConfigStr, out ForceRememberMe);
                }
                m_view.ForceRememberMe = ForceRememberMe;
            }

            // A web-view login that lacks either connectsid or globalSessionID needs a fresh
            // sign-in. Either a partner id (cached, else from config) or an IAM SSO redirect URL
            // (cached, else from config and then cached) selects ConnectWithSSO; with neither, the
            // central login page is used.
            if (m_view.IsWebViewLogin)
            {
                Sessions sessions = m_view.GetSSOSessions();
                if (string.IsNullOrEmpty(sessions.connectsid) ||
                    string.IsNullOrEmpty(sessions.globalSessionID))
                {
                    string pid = CommonUtilities.SsoPartnerIdpId;
                    if (string.IsNullOrEmpty(pid))
                    {
                        pid = BusinessConfiguration.GetConfigurationValue("SSOPartnerIdpId");
                    }
                    string iamsso = CommonUtilities.IAMSSORedirectUrl;
                    if (string.IsNullOrEmpty(iamsso))
                    {
                        iamsso = BusinessConfiguration.GetConfigurationValue("IAMSSORedirectUrl");
                        if (!string.IsNullOrEmpty(iamsso))
                        {
                            CommonUtilities.IAMSSORedirectUrl = iamsso;
                        }
                    }
                    if (!string.IsNullOrEmpty(pid) || !string.IsNullOrEmpty(iamsso))
                    {
                        m_view.ConnectWithSSO();
                    }
                    else
                    {
                        m_view.AuthViaCentralLoginPage();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same two user-ID checks as ValidateLoginFields but never checks a password,
        /// because the email step sends none.
        /// </summary>
        private void ValidateInitialEmail(object sender, StatusEventArgs e)
        {
            e.Status = true;
            if (string.IsNullOrEmpty(m_view.UserID))
            {
                m_view.ShowUserIDError(Properties.Resource.TITLE_InvalidIntralinkID, Properties.Resource.LPV_NoID);
                e.Status = false;
            }
            else if (!CommonUtilities.IsValidUserName(m_view.UserID)) // validating User ID
            {
                m_view.ShowUserIDError(Properties.Resource.TITLE_InvalidEID, Properties.Resource.LPV_InvalidEID);
                e.Status = false;
            }
        }

        /// <summary>
        /// Stops at the first failing check and shows one error. The password check applies only to
        /// non-web-view logins. An empty password passes only when both m_isRememberMeOn and
        /// m_proxyAuth are true; for example, remember-me on with no proxy auth still shows the
        /// no-password error.
        /// </summary>
        private void ValidateLoginFields(object sender, StatusEventArgs e)
        {
            e.Status = true;

            if (string.IsNullOrEmpty(m_view.UserID))
            {
                m_view.ShowUserIDError(Properties.Resource.TITLE_InvalidIntralinkID, Properties.Resource.LPV_NoID);
                e.Status = false;
            }
            else if (!CommonUtilities.IsValidUserName(m_view.UserID)) // validating User ID
            {
                m_view.ShowUserIDError(Properties.Resource.TITLE_InvalidEID, Properties.Resource.LPV_InvalidEID);
                e.Status = false;
            }

            else if (!m_view.IsWebViewLogin && string.IsNullOrEmpty(m_view.UserPassword))
            {
                //Ignore Password only if Remember me is checked and proxy is authneticated
                if (!m_isRememberMeOn || !m_proxyAuth)
                {
                    m_view.ShowUserIDError(Properties.Resource.TITLE_LPV_NoPassword, Properties.Resource.LPV_NoPassword);
                    e.Status = false;

                }
            }
        }

        // Interact with the user, attempt to log in to the server
        private void DoInitialLogin(object sender, EventArgs e)
        {
            // The credential is built the same way as in DoLogin, but it is handed to the
            // email-step worker.
            LoginCredEventArgs args = new LoginCredEventArgs();
            m_view.EnableLoginControls(false);
            Credential credentials = new Credential();
            // Trim requires UserID and UserPassword to be non-null.
            credentials.Email = m_view.UserID.Trim();
            credentials.Password = m_view.UserPassword.Trim();
            credentials.RememberMe = m_view.RememberMe;
            credentials.Ticket = m_ticketNumber;

            credentials.DigitalFingerPrint = m_view.DeviceFingerPrint;

            ClientManager ClientMgrObj = AbstractController.getInstance() as ClientManager;
            m_proxyAuth = ClientMgrObj.IsProxyAuthRequired();
            // Proxy ID and password are sent only when the ClientManager reports that proxy
            // authentication is required.
            if (m_proxyAuth)
            {
                credentials.ProxyId = m_view.ProxyID.Trim();
                credentials.ProxyPassword = m_view.ProxyPassword.Trim();
            }

            args.LoginCredential = credentials;
            args.EndSession = m_endSession;
            args.IsSSOEnable = m_view.IsWebViewLogin;
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if this worker is
            // still busy, which is why the controls are disabled above.
            m_iamInitialLoginThread.RunWorkerAsync(args);
        }
        /// <summary>
        /// Also called from handleLoginException with null arguments to repeat a login with
        /// m_endSession set to true.
        /// </summary>
        private void DoLogin(object sender, EventArgs e)
        {
            LoginCredEventArgs args = new LoginCredEventArgs();
            m_view.EnableLoginControls(false);
            Credential credentials = new Credential();
            credentials.Email = m_view.UserID.Trim();
            credentials.Password = m_view.UserPassword.Trim();
            credentials.RememberMe = m_view.RememberMe;
            credentials.Ticket = m_ticketNumber;

            credentials.DigitalFingerPrint = m_view.DeviceFingerPrint;

            ClientManager ClientMgrObj = AbstractController.getInstance() as ClientManager;
            m_proxyAuth = ClientMgrObj.IsProxyAuthRequired();
            if (m_proxyAuth)
            {
                credentials.ProxyId = m_view.ProxyID.Trim();
                credentials.ProxyPassword = m_view.ProxyPassword.Trim();
            }

            args.LoginCredential = credentials;
            args.EndSession = m_endSession;
            // IsSSOEnable ends up equal to IsWebViewLogin, which routes the worker to the
            // session-based login.
            args.IsSSOEnable = m_view.IsWebViewLogin;
            if (m_view.IsWebViewLogin)
            {
                args.IsSSOEnable = true;
            }
            m_loginThread.RunWorkerAsync(args);
        }
        /// <summary>
        /// Only the main login worker is cancelled. BackgroundWorker.CancelAsync only requests
        /// cancellation by setting CancellationPending.
        /// </summary>
        private void Cancel(object sender, EventArgs e)
        {
            if (m_loginThread.IsBusy)
            {
                m_loginThread.CancelAsync();
            }
        }

        private void LanguageSelected(object sender, EventArgs e)
        {
            // Maps the chosen language name to a culture name, and the view applies it.
            string culture = LanguagePreferences.GetCultureNameFromLanguage(m_view.SelectedLanguage);
            m_view.SetCulture(culture);
        }

        /// <summary>
        /// A PAC URL, or a manual host and port, must be filled in before anything is saved. The
        /// settings are saved before the proxy credential checks, so a missing proxy ID or password
        /// sets Status to false after the file has already been written.
        /// </summary>
        private void ValidateSaveProxySettings(object sender, StatusEventArgs e)
        {
            e.Status = true;
            if (m_view.UseProxyURL)
            {
                if (string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    m_view.ShowAutoProxyError(Properties.Resource.LPV_InvalidPacFileUrl, Properties.Resource.LPV_InvalidPacFileUrl);
                    e.Status = false;
                    return;
                }
            }
            else if (m_view.ManualProxy)
            {
                if (string.IsNullOrEmpty(m_view.ProxyText))
                {
                    m_view.ShowManualProxyError(Properties.Resource.LPV_InvalidProxy, Properties.Resource.LPV_InvalidProxy);
                    e.Status = false;
                    return;
                }
                else if (string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    m_view.ShowManualPortError(Properties.Resource.LPV_InvalidPort, Properties.Resource.LPV_InvalidPort);
                    e.Status = false;
                    return;
                }
            }

            if (e.Status == true)
            {
                saveProxySettings();
            }

            if (m_view.ProxyAuthenticated)
            {
                if (string.IsNullOrEmpty(m_view.ProxyID))
                {
                    m_view.ShowProxyIDError(Properties.Resource.TITLE_InvalidProxyID, Properties.Resource.InvalidProxyID);
                    e.Status = false;
                }
                else if (string.IsNullOrEmpty(m_view.ProxyPassword))
                {
                    m_view.ShowProxyPasswordError(Properties.Resource.TITLE_LPV_NoPassword, Properties.Resource.TITLE_LPV_NoPassword);
                    e.Status = false;
                }
            }
        }
        #endregion
        #region Private Interface

        /// <summary>
        /// Saves proxy settings to the .Config file for future reloads
        /// </summary>
        private void saveProxySettings()
        {
            //saving proxy sections into dynamic config file path
            AppConfigUpdate.setAppConfigFile(BusinessConfiguration.GetProxySettingConfigPath());

            // The four modes are checked in this priority order, and only the first one that is on
            // writes its keys. In system-settings or no-proxy mode, the PAC URL, proxy types and
            // proxy IP are cleared, and NoProxy tells those two modes apart.
            if (m_view.UseIESettings)
            {
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
                AppConfigUpdate.SetValue("PACFileURL", String.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", String.Empty);
                AppConfigUpdate.SetValue("ProxyIp", String.Empty);
                AppConfigUpdate.SetValue("NoProxy", "false");
            }
            else if (m_view.UseNoProxy)
            {
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
                AppConfigUpdate.SetValue("PACFileURL", String.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", String.Empty);
                AppConfigUpdate.SetValue("ProxyIp", String.Empty);
                AppConfigUpdate.SetValue("NoProxy", "true");
            }
            else if (m_view.UseProxyURL)
            {
                // An empty PAC URL is not written, so the previous PACFileURL value stays in the
                // file.
                if (!string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    AppConfigUpdate.SetValue("PACFileURL", m_view.ProxyURL);
                }
                AppConfigUpdate.SetValue("AuthenticationType", String.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", String.Empty);
                AppConfigUpdate.SetValue("ProxyIp", String.Empty);
                AppConfigUpdate.SetValue("NoProxy", "false");
            }
            else if (m_view.ManualProxy)
            {
                if (!string.IsNullOrEmpty(m_view.ProxyText) && !string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    // Host and port are stored as one value; for example, host "myproxy" and port
                    // "3128" give ProxyIp "myproxy:3128".
                    AppConfigUpdate.SetValue("ProxyIp", String.Format("{0}:{1}", m_view.ProxyText, m_view.ProxyPort));
                }
                if (m_view.BasicProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "BASIC");
                }
                // NTLM is written after BASIC, so NTLM wins if the view reports both.
                if (m_view.NTLMProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "NTLM");
                }
                AppConfigUpdate.SetValue("PACFileURL", String.Empty);
                AppConfigUpdate.SetValue("NoProxy", "false");
            }

            // The authentication radio choice overrides the AuthenticationType written by the mode
            // branch above. If both flags were true, PROXYCREDS would be the final value.
            if (m_view.ProxyUnAuthenticated)
            {
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
            }
            if (m_view.ProxyAuthenticated)
            {
                AppConfigUpdate.SetValue("AuthenticationType", "PROXYCREDS");
            }
        }

        /// <summary>
        /// Load proxy settings from the .Config file for future reloads
        /// </summary>
        private void LoadProxySettings()
        {
            // Reverses saveProxySettings. A non-empty PAC URL wins. Otherwise NETWORKCREDS with no
            // proxy types means no-proxy or system settings, chosen by the NoProxy flag;
            // NETWORKCREDS with types means a manual unauthenticated proxy; PROXYCREDS means a
            // manual authenticated proxy. Any other or empty value leaves the proxy options
            // untouched.
            string pacFileURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");

            if (!string.IsNullOrEmpty(pacFileURL))
            {
                m_view.ProxyURL = pacFileURL;
                m_view.UseProxyURL = true;
            }
            else
            {
                string proxyAuthType = BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType");
                string proxyAuthenticationTypes = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
                if (!string.IsNullOrEmpty(proxyAuthType))
                {
                    if (proxyAuthType == "NETWORKCREDS")
                    {
                        if (string.IsNullOrEmpty(proxyAuthenticationTypes))
                        {
                            bool isLinuxNoProxy = false;
                            string noProxyStr = BusinessConfiguration.GetProxySettingConfigValue("NoProxy");
                            if (!string.IsNullOrEmpty(noProxyStr))
                            {
                                // A missing or unparsable NoProxy value counts as false, which
                                // selects system proxy settings.
                                bool.TryParse(noProxyStr, out isLinuxNoProxy);
                            }
                            if (isLinuxNoProxy)
                            {
                                m_view.UseNoProxy = true;
                            }
                            else
                            {
                                m_view.UseIESettings = true;
                            }
                        }
                        else
                        {
                            LoadManualProxyIpSettings();
                            m_view.ProxyUnAuthenticated = true;
                        }
                    }
                    else if (proxyAuthType == "PROXYCREDS")
                    {
                        LoadManualProxyIpSettings();
                        m_view.ProxyAuthenticated = true;
                    }
                }
            }
            // Runs on every path so the visible options match whatever was loaded.
            m_view.UpdateProxyOptionsVisibility();
        }

        /// <summary>
        /// Always switches the view to manual proxy mode, even when no ProxyIp was saved.
        /// </summary>
        private void LoadManualProxyIpSettings()
        {
            string proxyAuthTypes = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
            string proxyIp = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
            // The split is at the last colon, so "myproxy:3128" gives host "myproxy" and port
            // "3128", and a host that contains colons keeps them. Without a colon, host and port
            // stay as they were.
            if (!string.IsNullOrEmpty(proxyIp) && proxyIp.Contains(":"))
            {
                m_view.ProxyText = proxyIp.Substring(0, proxyIp.LastIndexOf(":"));
                m_view.ProxyPort = proxyIp.Substring(proxyIp.LastIndexOf(":") + 1);
            }
            if (!string.IsNullOrEmpty(proxyAuthTypes))
            {
                // The comparison ignores case; any non-empty value other than ntlm selects basic.
                if (proxyAuthTypes.ToLower() == "ntlm")
                {
                    m_view.NTLMProxy = true;
                }
                else // by default, basic will be set as the protocol
                {
                    m_view.BasicProxy = true;
                }
            }
            m_view.ManualProxy = true;
        }

        /// <summary>
        /// Process Login Exception and send to UI
        /// </summary>
        /// <param name="e"></param>
        private void handleLoginException(Exception e)
        {
            // The error pop-up is suppressed only in the ticket-deletion branch; every other path
            // shows it.
            bool showPopUp = true;

            ILCException.HandleException(e, LogMessageType.ErrorLog);

            string errorMsg = "";
            if (e is LoginException)
            {
                LoginException lex = e as LoginException;
                try
                {
                    // The message is looked up by ErrorCode in the current resource culture. When
                    // no text is found, the fallback is "ErrorCode: Message", for example "E1: bad
                    // login".
                    errorMsg = Properties.Resource.ResourceManager.GetString(lex.ErrorCode, Properties.Resource.Culture);
                }
                catch (ArgumentNullException)
                {
                    // leave error msg blank if not found in Non locale Resource File.
                }
                finally
                {
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = lex.ErrorCode + ": " + lex.Message;
                    }
                }

                //If user has an existing session then we need to ask whether they can override an existing session
                if (lex.ErrorCode == "IL_3_001_005")
                {
                    //will only override if UI returns true, this is not referring to toggles "Override"
                    if (m_view.ShowOverrideLogin(errorMsg))
                    {
                        // The flag is true only while DoLogin copies it into the new args, and
                        // DoLogin just queues the worker, so resetting it right away does not
                        // affect the repeat login. The return below skips the error pop-up whether
                        // or not the user agreed.
                        m_endSession = true;
                        DoLogin(null, null);
                        m_endSession = false;
                    }
                    return;
                }
                else if (lex.ErrorCode == "IL_3_001_006")
                {
                    // Delete ticket from ticket manager if ticket expired
                    TicketStorage.DeleteCurrentTicketNumber();
                    showPopUp = false;
                }
                else if (lex.ErrorCode == "IL_3_001_002")
                {
                    // For this code the resource text is used as a format string, with {0}
                    // replaced by a line break.
                    errorMsg = string.Format(errorMsg, Environment.NewLine);
                }
            }
            else if (e is WebServiceCommunicationException)
            {
                // Communication failures show a fixed server-error text instead of the exception
                // message.
                errorMsg = Properties.Resource.ServerCommError;
            }
            else if (e is WSBProxyException)
            {
                // Uses the same lookup and fallback as LoginException, without any code-specific
                // handling.
                WSBProxyException lex = e as WSBProxyException;
                try
                {
                    errorMsg = Properties.Resource.ResourceManager.GetString(lex.ErrorCode, Properties.Resource.Culture);
                }
                catch (ArgumentNullException)
                {
                    // leave error msg blank if not found in Non locale Resource File.
                }
                finally
                {
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = lex.ErrorCode + ": " + lex.Message;
                    }
                }
            }

            //Used function overload to support removal of the duplicate calls.
            m_view.ShowLoginEexception(showPopUp, errorMsg);
        }
        #endregion

        /// <summary>
        /// The login completion handler sets OK on success, and NONE causes the form to be shown
        /// again. CANCEL is not assigned anywhere in this class.
        /// </summary>
        public enum eLoginResult
        {
            OK,
            CANCEL,
            NONE
        }
    }
}
