/*
 * Drives a login form through the ILoginView interface. The constructor subscribes to the view's
 * events, and DoLogin hands the collected credentials to a BackgroundWorker. On the worker thread,
 * DoWork calls the controller's session login. The completion handler turns the response or
 * exception into the view's LoginResult, and on OK it sends analytics and pushes session tokens to
 * a running session-manager process. A second group of methods loads proxy settings into the view
 * on load, then validates and saves them back under the same keys that LoadProxySettings reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common;
using Lanvivio.Common.Proxy;
using Lanvivio.Common.Interfaces;

namespace Lanvivio.Client.ClientCommon
{
	public class LoginViewPresenter
	{
        public const string PRIVONO = "PrivoNo";
        public static bool IsPlatformRunning;
        public enum eLoginResult
        {
            OK,
            CANCEL,
            NONE
        }

        private ILoginView m_view;
        
        /// <summary>
        /// One worker reused for every attempt; when started from the UI thread it raises
        /// RunWorkerCompleted back on that thread's synchronization context, which is what lets the
        /// completion handler touch the view.
        /// </summary>
        private BackgroundWorker m_loginThread;
        /// <summary>
        /// Static, so it is created on the first login and then shared by all presenter instances,
        /// staying bound to the ClientManager that was the controller instance at that moment.
        /// </summary>
        private static LoginWithSSOSessionHandler m_loginWithSSOSessionHandler;
        
        /// <summary>
        /// Whether the proxy requires credentials; refreshed from the ClientManager in both
        /// LoginLoad and DoLogin.
        /// </summary>
        private Boolean m_proxyAuth;

        /// <summary>
        /// Wires the worker and the view's five events to this presenter; proxy settings are not
        /// read until the view raises LoginLoad.
        /// </summary>
        public LoginViewPresenter ( ILoginView view )
        {
            m_view = view;

            m_loginThread = new BackgroundWorker();
            m_loginThread.WorkerSupportsCancellation = true;
            m_loginThread.DoWork += new DoWorkEventHandler(m_loginThread_DoWork);
            m_loginThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_loginThread_RunWorkerCompleted);

            m_view.InitLogin += new EventHandler<LoginCredEventArgs>(InitLogin);
            m_view.LoginLoad += new EventHandler<EventArgs>(LoginLoad);
            m_view.ValidateSaveProxySettings += new EventHandler<StatusEventArgs>(ValidateSaveProxySettings);
            m_view.DoLogin += new EventHandler<EventArgs>(DoLogin);
            m_view.Cancel += new EventHandler<EventArgs>(Cancel);
            
        }

        /// <summary>
        /// Runs on the worker thread with the args object built by DoLogin. That object is filled
        /// with either the server response or a failure response plus the exception, and returned
        /// through e.Result, so the completion handler reads one object in both cases.
        /// </summary>
        private void m_loginThread_DoWork(object sender, DoWorkEventArgs e)
        {
            LoginCredEventArgs args = e.Argument as LoginCredEventArgs;

            // Without args nothing is stored in e.Result, so the completion handler sees null and
            // returns right after re-enabling the controls.
            if ( null == args )
            {
                ILCLogging.HandleLogging ( "Null credentials",
                    LogMessageType.TRIVIAL,
                    LogMessagePriority.LOW );
                return;
            }

            try
            {
              
			  // Built lazily on the first call; the cast expects the controller instance to be a
			  // ClientManager.
			  if ( null == m_loginWithSSOSessionHandler )
                {
                    m_loginWithSSOSessionHandler = new LoginWithSSOSessionHandler ( ( AbstractController.m_instance as ClientManager ).LoginWithSession );
                }
		         
                // The view's SSO sessions are read here on the worker thread and passed with the
                // credentials to the login call.
                args.Response = m_loginWithSSOSessionHandler.Invoke ( args.LoginCredential, m_view.GetSSOSessions ( ) );

                
                
               
            }
            catch ( Exception ex )
            {
                ILCException.HandleException ( ex, LogMessageType.TRIVIAL );

                // Any exception becomes a LOGIN_FAIL response with the exception kept alongside,
                // so the completion handler takes the exception path instead of checking the
                // status.
                args.Response = new LoginResponse ( );
                args.Response.Status = LoginStatus.LOGIN_FAIL;
                args.Exception = ex;
            }
            finally
            {
                e.Result = args;
            }
        }

        /// <summary>
        /// Controls are re-enabled first so every exit path below, including the early return,
        /// leaves the form usable again.
        /// </summary>
        private void m_loginThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_view.EnableLoginControls(true);
            LoginCredEventArgs args = e.Result as LoginCredEventArgs;

            if (null == args || e.Cancelled)
            {
                return;
            }

            // An exception takes precedence over the response status. A response that is neither
            // an exception nor LOGIN_SUCCESS sets nothing, so LoginResult keeps its earlier value.
            if (args.Exception != null)
            {
                handleLoginException(args.Exception);
            }
            else
                if (args.Response.Status == LoginStatus.LOGIN_SUCCESS)
                {
                    if (UserAuthenticationFlag.NO_ERROR != args.Response.UserAuthenticationFlag)
                    {
                        // handleUserAuthenticationErrors returns true for every flag, so this
                        // branch also yields OK.
                        bool success = handleUserAuthenticationErrors(args.Response.UserAuthenticationFlag);
                        if (success)
                        {
                            m_view.LoginResult = eLoginResult.OK;
                        }
                        else
                        {
                            m_view.LoginResult = eLoginResult.CANCEL;
                        }
                    }
                    else
                    {
                        m_view.LoginResult = eLoginResult.OK;
                    }
                }

            // This reads the view's LoginResult as it stands, so an OK value already present
            // before this call also reaches the steps below.
            if (eLoginResult.OK == m_view.LoginResult)
            {
                try
                {
                    // Analytics are sent only when the configured ClientName equals one of two
                    // values, compared case-insensitively; each match sends the same Login Submit
                    // action under its own event type.
                    if (0 == string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "ILC-WSB", true))
                    {
                        AbstractController.m_instance.User.TrackAnalytics
                        (AnalyticsEventType_DALVIRIA.Login_Page_View, new Dictionary<string, object> { { "Action", "Login Submit" } });
                    }
                    if (0 == string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "MELTEVEL", true))
                    {
                        AbstractController.m_instance.User.TrackAnalytics
                        (AnalyticsEventType_MELTEVEL.Login_Page_View, new Dictionary<string, object> { { "Action", "Login Submit" } });
                    }

                    if (CommonUtilities.IsProcessAlreadyRunning("ILC-SessionManager"))
                    {
                      
                        int sessionMgrportNo = CommonUtilities.RetrieveILCSessionMgrPortNumber();
                        ILCSessionManager sm = (ILCSessionManager)
                        Activator.GetObject(typeof(ILCSessionManager), "tcp://localhost:" + Convert.ToString(sessionMgrportNo) + "/ILCSessionManager");

                        WProxy proxy = (AbstractController.m_instance as ClientManager).GetWebProxy();

                       

                        sm.SetILCSessionManager((AbstractController.m_instance as ClientManager).GetSessionId(),
                                                       (AbstractController.m_instance as ClientManager).GetGlobalSessionId(),
                                                       (AbstractController.m_instance as ClientManager).GetIAMToken(),
                                                       (AbstractController.m_instance as ClientManager).GetConnectSid(),
                                                       (AbstractController.m_instance as ClientManager).GetIAMAccessToken(),
                                                       (AbstractController.m_instance as ClientManager).GetIAMRefreshToken(),
                                                       proxy.Credentials);

                       
                    }
                }
                catch ( Exception ex )
                {
                    // Failures in analytics or the session handoff are only logged and leave
                    // LoginResult as OK.
                    ILCException.HandleException ( ex );
                }
            }
        }

        /// <summary>
        /// Subscribed to the view's InitLogin event but does nothing with it.
        /// </summary>
        private void InitLogin(object sender, LoginCredEventArgs e)
        {
        }

        /// <summary>
        /// Reads whether the proxy needs credentials and fills the proxy controls from saved
        /// configuration before the view builds the form with that flag, so the form starts from
        /// the saved values.
        /// </summary>
        private void LoginLoad(object sender, EventArgs e)
        {
            ClientManager client = AbstractController.getInstance() as ClientManager;

            m_proxyAuth = client.IsProxyAuthRequired();

            LoadProxySettings();
            
            m_view.InitLoginForm(m_proxyAuth);
        }

        private void DoLogin(object sender, EventArgs e)
        {
            LoginCredEventArgs args = new LoginCredEventArgs();
            // Controls stay disabled until RunWorkerCompleted re-enables them.
            m_view.EnableLoginControls(false);
            Credential credentials = new Credential();
         
           
            ClientManager client = AbstractController.getInstance() as ClientManager;

            m_proxyAuth = client.IsProxyAuthRequired();

            // Proxy ID and password are trimmed and sent only when the proxy needs credentials;
            // otherwise both keep the Credential defaults.
            if (m_proxyAuth)
            {
                credentials.ProxyId = m_view.ProxyID.Trim();
                credentials.ProxyPassword = m_view.ProxyPassword.Trim();
            }

            args.LoginCredential = credentials;

            // RunWorkerAsync throws InvalidOperationException if the worker is still busy with an
            // earlier attempt.
            m_loginThread.RunWorkerAsync(args);
        }

        private void Cancel(object sender, EventArgs e)
        {
            if (m_loginThread.IsBusy)
            {
                // CancelAsync only sets the worker's cancellation flag; it does not interrupt a
                // login call already in progress.
                m_loginThread.CancelAsync();
            }

        }


        #region Setting


        /// <summary>
        /// Handles the view's save request and reports the outcome in e.Status. PAC mode with an
        /// empty URL, or manual mode with an empty host or port, shows the matching error and
        /// returns before anything is saved. Settings are written before the proxy ID and password
        /// checks, so a missing ID or password sets Status to false after the new settings are
        /// already stored.
        /// </summary>
        private void ValidateSaveProxySettings(object sender, StatusEventArgs e)
        {
            e.Status = true;
            if (m_view.UseProxyURL)
            {
                if (string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    m_view.ShowAutoProxyError(Resource.LPV_InvalidPacFileUrl);
                    e.Status = false;
                    return;
                }
            }
            else if (m_view.ManualProxy)
            {
                if (string.IsNullOrEmpty(m_view.ProxyText))
                {
                    m_view.ShowManualProxyError(Resource.LPV_InvalidProxy);
                    e.Status = false;
                    return;
                }
                if (string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    m_view.ShowManualPortError(Resource.LPV_InvalidPort);
                    e.Status = false;
                    return;
                }
            }
            // Still true here, because every failing check above returned.
            if (e.Status)
            {
                saveProxySettings();
            }

            if (m_view.ProxyAuthenticated)
            {
                if (string.IsNullOrEmpty(m_view.ProxyID))
                {
                    m_view.ShowProxyIDError(Resource.InvalidProxyID);
                    e.Status = false;
                    return;
                }
                if (string.IsNullOrEmpty(m_view.ProxyPassword))
                {
                    m_view.ShowProxyPasswordError(Resource.TITLE_LPV_NoPassword);
                    e.Status = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the view's proxy choices into the proxy configuration file opened by
        /// setAppConfigFile. Each mode clears the keys of the other modes so LoadProxySettings
        /// later recognises the saved mode. If both Basic and NTLM are selected, NTLM is kept
        /// because it is written last.
        /// </summary>
        private void saveProxySettings()
        {
            AppConfigUpdate.setAppConfigFile(BusinessConfiguration.GetProxySettingConfigPath());
            if (m_view.UseIESettings)
            {
                AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
                AppConfigUpdate.SetValue("PACFileURL", String.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", String.Empty);
                AppConfigUpdate.SetValue("ProxyIp", String.Empty);
            }
            else if (m_view.UseProxyURL)
            {
                // ValidateSaveProxySettings rejects an empty URL before calling here; an empty
                // value here would leave the previous PACFileURL in place.
                if (!string.IsNullOrEmpty(m_view.ProxyURL))
                {
                    AppConfigUpdate.SetValue("PACFileURL", m_view.ProxyURL);
                }
                AppConfigUpdate.SetValue("AuthenticationType", String.Empty);
                AppConfigUpdate.SetValue("ProxyAuthenticationTypes", String.Empty);
                AppConfigUpdate.SetValue("ProxyIp", String.Empty);
            }
            else if (m_view.ManualProxy)
            {
                if (!string.IsNullOrEmpty(m_view.ProxyText) && !string.IsNullOrEmpty(m_view.ProxyPort))
                {
                    // For example host proxyhost and port 8080 are stored as proxyhost:8080.
                    string proxyIp = string.Format("{0}:{1}", m_view.ProxyText, m_view.ProxyPort);
                    AppConfigUpdate.SetValue("ProxyIp", proxyIp);
                }
                if (m_view.BasicProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "BASIC");
                }
                if (m_view.NTLMProxy)
                {
                    AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "NTLM");
                }
                AppConfigUpdate.SetValue("PACFileURL", String.Empty);
            }
            // These run after the mode branches, so they decide the final AuthenticationType for
            // every mode, overriding the NETWORKCREDS set in the IE branch; PROXYCREDS wins when
            // both flags are set.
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
        /// Picks the view's proxy mode from the saved keys: a non-empty PACFileURL means PAC mode;
        /// otherwise NETWORKCREDS with no ProxyAuthenticationTypes means IE settings, NETWORKCREDS
        /// with a type means manual without credentials, and PROXYCREDS means manual with
        /// credentials. Any other or empty AuthenticationType selects no mode.
        /// </summary>
        private void LoadProxySettings()
        {

            string proxyURL = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
            if (!string.IsNullOrEmpty(proxyURL))
            {
                m_view.ProxyURL = proxyURL;
                m_view.UseProxyURL = true;
            }
            else
            {
                string authType = BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType");
                string proxyAuthType = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
                if (!string.IsNullOrEmpty(authType))
                {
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
                    else
                    {
                        if (authType == "PROXYCREDS")
                        {
                            LoadManualProxyIpSettings();
                            m_view.ProxyAuthenticated = true;
                        }
                    }
                }
            }
            // Runs on every path, so the view's visible options match whichever mode was set, or
            // none.
            m_view.UpdateProxyOptionsVisibility();
        }

        /// <summary>
        /// Splits ProxyIp at its last colon, so proxyhost:8080 gives host proxyhost and port 8080;
        /// a value without a colon leaves both fields unchanged.
        /// </summary>
        private void LoadManualProxyIpSettings()
        {
            string proxyIp = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
            if (!string.IsNullOrEmpty(proxyIp))
            {
                if (proxyIp.Contains(":"))
                {
                    m_view.ProxyText = proxyIp.Substring(0, proxyIp.LastIndexOf(":"));
                    m_view.ProxyPort = proxyIp.Substring(proxyIp.LastIndexOf(":") + 1);
                }
            }
            string proxyAuthType = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
            if (!string.IsNullOrEmpty(proxyAuthType))
            {
                // Compared case-insensitively; any other non-empty type is shown as Basic.
                if (proxyAuthType.ToLower() == "ntlm")
                {
                    m_view.NTLMProxy = true;
                }
                else
                {
                    m_view.BasicProxy = true;
                }
            }
            // Manual mode is selected even when ProxyIp is missing.
            m_view.ManualProxy = true;
        }

        #endregion
        

        /// <summary>
        /// Turns a login exception into text for the view. Messages are looked up in the resources
        /// by error code; a null code makes GetString throw ArgumentNullException, which is ignored
        /// so the fallback applies. The fallback joins code and message, so code E1 with message
        /// Denied gives E1: Denied. Exception types not matched here show an empty string.
        /// </summary>
        private void handleLoginException ( Exception e )
        {
            ILCException.HandleException ( e, LogMessageType.TRIVIAL );
            string strResource = "";
            if ( e is LoginException )
            {
                LoginException le = e as LoginException;

                try
                {
                    strResource = Resource.ResourceManager.GetString(le.ErrorCode, Resource.Culture);
                }
                catch (ArgumentNullException)
                {
                }
                finally
                {
                    // Give a generic message if we don't have a message in the resource table.
                    if (String.IsNullOrEmpty(strResource))
                    {
                        strResource = le.ErrorCode + ": " + le.Message;
                    }
                }
                // One code returns without showing any message, one deletes the stored current
                // ticket number before showing its message, and one inserts a line break into the
                // resource text through its {0} placeholder.
                if (le.ErrorCode == "IL_3_001_005")
                {
                    return;
                }
                else
                    if (le.ErrorCode == "IL_3_001_006")
                    {
                        TicketStorage.DeleteCurrentTicketNumber();
                    }
                    else
                        if (le.ErrorCode == "IL_3_001_002")
                        {
                            strResource = string.Format(strResource, Environment.NewLine);
                        }
            }
            else
                if ( e is WebServiceCommunicationException )
                {										
                    // Communication failures always show one fixed message, whatever the exception
                    // text.
                    strResource = Resource.ServerCommError;
                }
                else
                    if ( e is WSBProxyException )
                    {
                        WSBProxyException proxyEx = e as WSBProxyException;

                        try
                        {
                            strResource = Resource.ResourceManager.GetString(proxyEx.ErrorCode, Resource.Culture);
                        }
                        catch ( ArgumentNullException )
                        {
                        }
                        finally
                        {
                            // Give a generic message if we don't have a message in the resource table.
                            if ( string.IsNullOrEmpty ( strResource ) )
                            {
                                strResource = proxyEx.ErrorCode + ": " + proxyEx.Message;
                            }
                        }
                    }
            m_view.ShowLoginEexception(strResource);
        }

        private bool handleUserAuthenticationErrors(UserAuthenticationFlag authFlag)
        {
            return true;
        }
    }
}
