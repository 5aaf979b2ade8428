/*
 * Runs a login dialog through its ILoginView. The constructor subscribes to the view's events.
 * LoginLoad reads the stored proxy settings into the view, and ValidateSaveProxySettings checks
 * the proxy values and writes them back to the proxy configuration file. DoLogin collects optional
 * proxy credentials and starts a BackgroundWorker; DoWork calls a login handler cached in a static
 * field, and the completion handler re-enables the controls, sets LoginResult and, on OK, sends
 * analytics and pushes session tokens to a local session manager. An exception from the login call
 * rides in the LoginCredEventArgs to handleLoginException, which turns it into a message for the
 * view.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Resources;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.Protocol;

namespace Lanvivio.Client.ClientCommon
{
  public class LoginViewPresenter
  {
    #region Enums

    /// <summary>
    /// Outcome the completion handler writes to the view's LoginResult, which it then reads back to
    /// decide whether to run the post-login steps.
    /// </summary>
    public enum eLoginResult
    {
      OK = 0,
      CANCEL,
      NONE,
    }

    #endregion Enums

    #region Constants

    public const string PRIVONO = "PrivoNo";

    #endregion

    #region Public Datamembers

    /// <summary>
    /// Public static flag, shared by every presenter instance.
    /// </summary>
    public static bool IsPlatformRunning;

    #endregion

    #region Private Datamembers

    private ILoginView m_view;
    private BackgroundWorker m_loginThread;

    /// <summary>
    /// Static, so once one presenter resolves the ClientManager login method, every later presenter
    /// in the process reuses that delegate.
    /// </summary>
    private static LoginWithSSOSessionHandler m_loginWithSSOSessionHandler;


    /// <summary>
    /// Refreshed from ClientManager in both LoginLoad and DoLogin, so each login attempt uses the
    /// current requirement rather than the value seen at load time.
    /// </summary>
    private bool m_proxyAuth;
    #endregion

    #region Constructor

    public LoginViewPresenter(ILoginView view)
    {
      //Store Handles
      m_view = view;

      // Cancellation is enabled so Cancel can call CancelAsync; without it, that call throws
      // InvalidOperationException.
      m_loginThread = new BackgroundWorker();
      m_loginThread.WorkerSupportsCancellation = true;
      m_loginThread.DoWork += new DoWorkEventHandler(m_loginThread_DoWork);
      m_loginThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_loginThread_RunWorkerCompleted);

      // The view raises these events and the presenter reacts; InitLogin's handler has an empty
      // body.
      m_view.InitLogin += new EventHandler<LoginCredEventArgs>(InitLogin);
      m_view.LoginLoad += new EventHandler<EventArgs>(LoginLoad);
      m_view.ValidateSaveProxySettings += new EventHandler<StatusEventArgs>(ValidateSaveProxySettings);
      m_view.DoLogin += new EventHandler<EventArgs>(DoLogin);
      m_view.Cancel += new EventHandler<EventArgs>(Cancel);
    }

    #endregion

    #region Background Worker Functions

    private void m_loginThread_DoWork(object sender, DoWorkEventArgs e)
    {
      LoginCredEventArgs args = e.Argument as LoginCredEventArgs;

      // Returning here leaves e.Result null, and the completion handler then returns after
      // re-enabling the controls.
      if (args == null)
      {
        //Log the error
        ILCLogging.HandleLogging("Null credentials", LogMessageType.Error, LogMessagePriority.HIGH);
        return;
      }

      try
      {
        if(m_loginWithSSOSessionHandler==null)
        {
          m_loginWithSSOSessionHandler = ((ClientManager)ClientManager.getInstance()).LoginWithSession;
        }

        // The SSO sessions are read from the view on the worker thread at the moment of the call,
        // not captured when the login was requested.
        args.Response = m_loginWithSSOSessionHandler(args.LoginCredential, this.m_view.GetSSOSessions());
      }
      catch (Exception ex)
      {
        //Log the error
        ILCException.HandleException(ex, LogMessageType.Error);
        // A fresh response with Failure status is built so the completion handler always finds a
        // non-null Response on this path, with the exception kept alongside it.
        args.Response = new LoginResponse();
        args.Response.Status = LoginStatus.Failure;
        args.Exception = ex;
      }
      finally
      {
        // Set in finally so the completion handler receives the same args object unless the run
        // was cancelled. On failure it carries Response.Status = Error and the caught exception
        // instead of a null result.
        e.Result = args;
        // Setting e.Cancel makes RunWorkerCompletedEventArgs.Cancelled true in the completion
        // handler.
        e.Cancel = m_loginThread.CancellationPending;
      }
    }

    private void m_loginThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      //Controls can now be enabled
      this.m_view.EnableLoginControls(true);

      // When Cancelled is true, reading e.Result throws InvalidOperationException, so the
      // conditional checks Cancelled first and never touches Result in that case.
      LoginCredEventArgs args = e.Cancelled ? null : e.Result as LoginCredEventArgs;

      if (args == null || e.Cancelled)
      {
        return;
      }

      // An exception takes priority over the status. A Failure status without an exception leaves
      // LoginResult as it was, and the OK check below still reads that value.
      if (args.Exception != null)
      {
        handleLoginException(args.Exception);
      }
      else if (args.Response.Status == LoginStatus.Success)
      {
        //Proceed with user authentication errors
        if (args.Response.UserAuthenticationFlag != global::Lanvivio.Common.UserAuthenticationFlag.LastLoginInformation)
        {
          // handleUserAuthenticationErrors returns true for every flag, so this branch currently
          // also yields OK.
          if (handleUserAuthenticationErrors(args.Response.UserAuthenticationFlag))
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

      // Post-login steps run only when LoginResult is OK. Any failure in analytics or the
      // session-manager call is logged and does not change the result.
      if (m_view.LoginResult == eLoginResult.OK)
      {
        try
        {
          if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "ILC-WSB", true) == 0)
          {
            AbstractController.m_instance.User.TrackAnalytics(global::Lanvivio.Common.Utilities.AnalyticsEventType_DALVIRIA.OS_Login_Submit, new Dictionary<string, object>() { { "Action", "Login Submit" } });
          }

          if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "MELTEVEL", true) == 0)
          {
            AbstractController.m_instance.User.TrackAnalytics(global::Lanvivio.Common.Utilities.AnalyticsEventType_MELTEVEL.OS_Login_Submit, new Dictionary<string, object>() { { "Action", "Login Submit" } });
          }
          
          //Send login information to ILCSessionMgr
          if (CommonUtilities.IsProcessAlreadyRunning("ILC-SessionManager"))
          {
            int ilcSessionMgrPort = CommonUtilities.RetrieveILCSessionMgrPortNumber();
            ILCSessionManager sessionMgrRM = (ILCSessionManager)Activator.GetObject(typeof(ILCSessionManager), "tcp://localhost:" + Convert.ToString(ilcSessionMgrPort) + "/ILCSessionManager");

            WProxy webProxy = AbstractController.m_instance.GetWebProxy();
            // Pushes the session id, global session id, IAM tokens, connect sid and the web
            // proxy's credentials to the running session manager process.
            sessionMgrRM.SetILCSessionManager(AbstractController.m_instance.GetSessionId(), AbstractController.m_instance.GetGlobalSessionId(), AbstractController.m_instance.GetIAMToken(), AbstractController.m_instance.GetConnectSid(), AbstractController.m_instance.GetIAMAccessToken(), AbstractController.m_instance.GetIAMRefreshToken(), webProxy.Credentials);
          }
        }
        catch (Exception ex)
        {
          ILCException.HandleException(ex);
        }
      }
    }

    #endregion Background Worker Functions

    #region Event Handlers
    private void InitLogin(object sender, LoginCredEventArgs e)
    {
    }

    private void LoginLoad(object sender, EventArgs e)
    {
      ClientManager m_ClientManager = (ClientManager)ClientManager.getInstance();
      m_proxyAuth = m_ClientManager.IsProxyAuthRequired();

      LoadProxySettings();

      //Setup the form based on the configuration
      m_view.InitLoginForm(m_proxyAuth);
    }

    private void DoLogin(object sender, EventArgs e)
    {
      // Each attempt gets a new args object, which travels through DoWork into the completion
      // handler as e.Result.
      LoginCredEventArgs args = new LoginCredEventArgs();

      //Disable the controls till we get a response. Response handled in the worker completion callback
      m_view.EnableLoginControls(false);

      Credential cred = new Credential();

      ClientManager m_ClientManager = (ClientManager)ClientManager.getInstance();
      // Proxy ID and password are trimmed and added only when ClientManager reports that proxy
      // authentication is required. Otherwise the Credential keeps its default values.
      m_proxyAuth = m_ClientManager.IsProxyAuthRequired();
      //Get Proxy ID and Password only if required
      if (m_proxyAuth)
      {
        cred.ProxyId = m_view.ProxyID.Trim();
        cred.ProxyPassword = m_view.ProxyPassword.Trim();
      }

      args.LoginCredential = cred;

      // RunWorkerAsync throws InvalidOperationException if the worker is still busy; the controls
      // disabled above keep a second click from reaching here mid-login.
      m_loginThread.RunWorkerAsync(args);

    }
    private void Cancel(object sender, EventArgs e)
    {
      if (m_loginThread.IsBusy)
      {
        // This only requests cancellation. DoWork checks CancellationPending only after the login
        // call returns, so the call runs to the end and the completion handler decides what to do with e.Cancelled.
        m_loginThread.CancelAsync();
      }
    }
    
    private void ValidateSaveProxySettings(object sender, StatusEventArgs e)
    {
      // Starts as valid. Each failed check shows an error on the matching view field, sets false
      // and returns at once, so only the first problem is reported.
      e.Status = true;
      //Validate manual proxy values if set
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

      // Reaching this line means no proxy check failed, so the settings are saved before the proxy
      // ID and password are validated. A missing ID still leaves the saved proxy settings in
      // place.
      if (e.Status)
      {
        saveProxySettings();
      }

      //Validate Proxy ID and Password if set
      if (m_view.ProxyAuthenticated)
      {
        if (string.IsNullOrEmpty(m_view.ProxyID))
        {
          m_view.ShowProxyIDError(Resource.InvalidProxyID);
          e.Status = false;
          return;
        }
        else if (string.IsNullOrEmpty(m_view.ProxyPassword))
        {
          m_view.ShowProxyPasswordError(Resource.TITLE_LPV_NoPassword);
          e.Status = false;
          return;
        }
      }
    }
    
    #endregion Event Handlers

    /// <summary>
    /// Selects the configuration file first; every SetValue call below writes into that file.
    /// </summary>
    private void saveProxySettings()
    {
      AppConfigUpdate.setAppConfigFile(BusinessConfiguration.GetProxySettingConfigPath());

      // The modes are checked in order: IE settings, then PAC URL, then manual proxy. Each mode
      // clears the keys of the other modes so a later load sees only one of them.
      if (m_view.UseIESettings)
      {     
        AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
        AppConfigUpdate.SetValue("PACFileURL", string.Empty);
        AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
        AppConfigUpdate.SetValue("ProxyIp", string.Empty);
      }
      else if (m_view.UseProxyURL)
      {
        if (!string.IsNullOrEmpty(m_view.ProxyURL))
        {
          AppConfigUpdate.SetValue("PACFileURL", m_view.ProxyURL);
        }
        AppConfigUpdate.SetValue("AuthenticationType", string.Empty);
        AppConfigUpdate.SetValue("ProxyAuthenticationTypes", string.Empty);
        AppConfigUpdate.SetValue("ProxyIp", string.Empty);
      }
      else if (m_view.ManualProxy)
      {
        if (!string.IsNullOrEmpty(m_view.ProxyText) && !string.IsNullOrEmpty(m_view.ProxyPort))
        {
          AppConfigUpdate.SetValue("ProxyIp", m_view.ProxyText + ":" + m_view.ProxyPort);
        }

        if (m_view.BasicProxy)
        {    
          AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "BASIC");
        }

        // Checked after Basic, so if both are set, NTLM is the value that ends up stored.
        if (m_view.NTLMProxy)
        {
          AppConfigUpdate.SetValue("ProxyAuthenticationTypes", "NTLM");
        }

        AppConfigUpdate.SetValue("PACFileURL", string.Empty);
      }

      // Applied after the mode branch, overwriting any AuthenticationType it wrote. If both flags
      // are set, PROXYCREDS wins because it is written last.
      if (m_view.ProxyUnAuthenticated)
      {
        AppConfigUpdate.SetValue("AuthenticationType", "NETWORKCREDS");
      }

      if (m_view.ProxyAuthenticated)
      {
        AppConfigUpdate.SetValue("AuthenticationType", "PROXYCREDS");
      }
    }

    //Configuration handling
    private void LoadProxySettings()
    {
      //first check for pac file url
      string proxy = BusinessConfiguration.GetProxySettingConfigValue("PACFileURL");
      // A PAC URL takes precedence. When it is set, AuthenticationType and the manual proxy values
      // are not loaded.
      if (!string.IsNullOrEmpty(proxy))
      {
        this.m_view.ProxyURL = proxy;
        this.m_view.UseProxyURL = true;
      }
      else
      {
        //check for Auth flag
        string auth = BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType");

        string proxyAuthTypes = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
        if (!string.IsNullOrEmpty(auth))
        {
          // NETWORKCREDS with no authentication types maps to the IE settings option; with types
          // present it maps to a manual proxy without credentials. An empty or unrecognised
          // AuthenticationType selects no option.
          if (auth == "NETWORKCREDS")
          {
            if (string.IsNullOrEmpty(proxyAuthTypes))
            {
              m_view.UseIESettings = true;
            }
            else
            {
              //load info from IP
              LoadManualProxyIpSettings();
              m_view.ProxyUnAuthenticated = true;
            }
          }
          else if (auth == "PROXYCREDS")
          {
            //load info from IP
            LoadManualProxyIpSettings();
            m_view.ProxyAuthenticated = true;
          }
        }
      }

      // Runs on every path, including when no proxy option was selected.
      m_view.UpdateProxyOptionsVisibility();
    }

    private void LoadManualProxyIpSettings()
    {
      //load IP
      string ip = BusinessConfiguration.GetProxySettingConfigValue("ProxyIp");
      if (!string.IsNullOrEmpty(ip) && ip.Contains(":"))
      {
        // Splits at the last colon, so "proxy.local:3128" gives host "proxy.local" and port
        // "3128". A value without a colon leaves both fields untouched.
        m_view.ProxyText = ip.Substring(0, ip.LastIndexOf(":"));
        m_view.ProxyPort = ip.Substring(ip.LastIndexOf(":") + 1);
      }

      string types = BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes");
      if (!string.IsNullOrEmpty(types))
      {
        // Compared in lower case, so "NTLM" and "ntlm" both select NTLM. Any other non-empty value
        // selects Basic.
        if (types.ToLower() == "ntlm")
        {
          m_view.NTLMProxy = true;
        }
        else
        {
          m_view.BasicProxy = true;
        }
      }

      // Set even when no ProxyIp was stored, so the manual option is shown with empty fields.
      m_view.ManualProxy = true;
    }

    #region Exception Handling

    private void handleLoginException(Exception e)
    {
      //log it
      ILCException.HandleException(e, LogMessageType.Error);

      string errortxt = "";
         
      if (e is LoginException)
      {
        LoginException loginEx = e as LoginException;

        try
        {
            // The error code is used as the resource key. A null code makes GetString throw
            // ArgumentNullException, which is swallowed, and the finally block falls back to
            // "code: message".
            errortxt = Resource.ResourceManager.GetString(loginEx.ErrorCode, Resource.Culture);
          }
        catch (ArgumentNullException)
        {
        }
        finally
        {
          if (string.IsNullOrEmpty(errortxt))
          {
            errortxt = loginEx.ErrorCode + ": " + loginEx.Message;
          }
        }

        // For this code the exception has already been logged above, and no message is shown to
        // the user.
        if (loginEx.ErrorCode == "IL_3_001_005")
        {
          return;
        }
        else if (loginEx.ErrorCode == "IL_3_001_006")
        {
          // The stored ticket number is deleted before the message is shown.
          TicketStorage.DeleteCurrentTicketNumber();
        }
        else if (loginEx.ErrorCode == "IL_3_001_002")
        {
          // The resource text is used as a format string, and its {0} placeholder is replaced with
          // a line break.
          errortxt = string.Format(errortxt, Environment.NewLine);
        }
      }
      else if (e is WebServiceCommunicationException)
      {
        // For exception types not matched by any branch, errortxt stays an empty string and is
        // still passed to the view.
        errortxt = Resource.ServerCommError;
      }
      else if (e is WSBProxyException)
      {
        WSBProxyException wsbEx = e as WSBProxyException;
      
        try
        {
            errortxt = Resource.ResourceManager.GetString(wsbEx.ErrorCode, Resource.Culture);
        }
        catch (ArgumentNullException)
        {
        }
        finally
        {
          if (string.IsNullOrEmpty(errortxt))
          {
            errortxt = wsbEx.ErrorCode + ": " + wsbEx.Message;
          }
        }
      }

      m_view.ShowLoginEexception(errortxt);
    }

    private bool handleUserAuthenticationErrors(Lanvivio.Common.UserAuthenticationFlag authFlag)
    {
      // Returns true for every flag.
      return true;
    }  

    #endregion
  }
}
