/*
 * Adapts login, session and workspace requests from the ICommunicator contract onto
 * FiveXCommunicator, then fills in the caller's User object from what that call reports. Each
 * login variant follows the same path: call the service, create the User if the caller passed
 * null, record network and IL services maintenance status, fetch profile details through the
 * communicator of the workspace returned by GetDummyArcWorkspace when online, and wrap the
 * returned ilContext in an X5Session. The workspace methods do not take a session; they rebuild an
 * ilContext from the client session held by Context.currentContext, so a context must already be
 * bound before they are called. The constructor loads the ARC workspace assembly named in
 * configuration and keeps it in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Platform.X5.CommunicationManager;
using System.Reflection;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.X5.SessionManager;
using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Folder = Lanvivio.Platform.X5.ObjectImpl.X5Folder;
using Sessions=Lanvivio.Common.BusinessObject.Sessions;
using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
using ilLogonFlowContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilLogonFlowContext;
using Lanvivio.Common.BusinessObject;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using WSBResponse=Lanvivio.Common.WSBResponse;
using System.Web;
namespace Lanvivio.Platform.X5.CommunicationManager
{
       /// <seealso cref="ICommunicator"/>
       [Serializable()]
       public partial class X5Communicator : ICommunicator
       {
              private const string CONFIGCOMMUNICATOR = "ARC.usestub";
              private const string COMPAREVALUE = "0";
              private const string FAULTCODEZERO = "0";
              private const string ORGANIZERBULKCALLLIMIT = "TaskToExecuteAtOneTimeFor5x";
              private const string AUTHETICATIONTYPE = "AuthenticationType";
              private const string PROXYCRED = "PROXYCREDS";
              private const int PERMISSION = 1;
              private const int PERMISSION_CONTROL = 2;
              private const string NETWORKCRED = "NETWORKCREDS";
              
              private const string EVENT_TYPE_CREATE = "create";
              private const string EVENT_TYPE_UPDATE = "update";
              X5Workspace temps;
              AssemblyName arcAssemblyName;
              /// <summary>
              /// Assembly loaded by the constructor from the "ArcWorkspaceAssembly" setting; stays
              /// null when the configuration lookup throws ILCConfigurationException, because the
              /// constructor catches that exception and ignores it.
              /// </summary>
              private Assembly asmPlatformArc=null;
              /// <summary>
              /// Factory used by every login variant to create a User when the caller passes a null
              /// reference.
              /// </summary>
              private X5Factory factory;
              private string tempwsURL = string.Empty;
              private int OrganizerBulkLimit;
              private List<String> newSinceLastLoginSF;
              private List<String> newSinceLastWeekSF;
              private List<String> newSinceLastMonthSF;
              private X5Publication[] publications;
              private X5Folder[] folders;
              private X5Comment[] comments;
              String parentURI;
              /// <summary>
              /// Created with the instance, so it is an empty list rather than null before anything
              /// is added.
              /// </summary>
              List<SyncDeleteFolderCommand> deleteList = new List<SyncDeleteFolderCommand>();

              /// <summary>
              /// Builds the factory first, so it exists even when the assembly load below fails on
              /// missing configuration. The assembly name is resolved one of two ways: relative to
              /// this assembly's directory for the "PLUGIN" application type, or as configured for
              /// any other type, including a missing ApplicationType setting.
              /// </summary>
              public X5Communicator()
              {
                     try
                     {
                           factory = new X5Factory();

                           // Check the type of the calling application. If X5 is loaded into the ContextShell, use absolute path to load the assembly.
                           string callingAppType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];
                           if (!string.IsNullOrEmpty(callingAppType))
                           {
                                  // The comparison is ordinal and case-sensitive, so "Plugin" or
                                  // "plugin" takes the else branch and is treated like any other
                                  // application type.
                                  if (string.Compare(callingAppType, "PLUGIN") == 0)
                                  {
                                      
                                         string assemblyName = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");
                                         // CodeBase is a URI rather than a file path; after taking
                                         // its directory, the first six characters are dropped and
                                         // the remainder is trimmed, so it can be combined with
                                         // the configured file name as a plain directory path.
                                         string workingDirectory = LongPaths.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6).Trim();
                                         arcAssemblyName = AssemblyName.GetAssemblyName(LongPaths.Path.Combine(workingDirectory, assemblyName));
                                         asmPlatformArc = Assembly.Load(arcAssemblyName);
                                  }
                                  else
                                  {
                                         // Non-plugin hosts pass the configured value straight to
                                         // GetAssemblyName, so it is resolved against the
                                         // process's current directory unless it is already
                                         // absolute.
                                         arcAssemblyName = AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly"));
                                         asmPlatformArc = Assembly.Load(arcAssemblyName);
                                  }
                           }
                           else
                           {
                                  // Same resolution as the non-plugin branch; an absent
                                  // ApplicationType setting behaves exactly like a non-plugin
                                  // host.
                                  arcAssemblyName = AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly"));
                                  asmPlatformArc = Assembly.Load(arcAssemblyName);
                           }
                     }
                     catch (Lanvivio.Common.Utilities.Exceptions.ILCConfigurationException)
                     {
                     }
              }


              #region PublicSystemAccess
              /// <summary>
              /// Asks the service only whether the network is reachable, using a communicator built
              /// with an empty session id, and records the result on the user. No profile is
              /// loaded. The user's name is always set to an empty string, and the connected-to
              /// text is kept only when the status is Online.
              /// </summary>
              public void PublicSystemAccess(ref User user, ref WProxy proxy)
              {
                     var fiveXImpl = new FiveXCommunicator(string.Empty);
                     NetWorkStatus networkAccessStatus;
                     string UserConnectedToInfo;

                     fiveXImpl.PublicSystemAccess(out networkAccessStatus, out UserConnectedToInfo, ref proxy);

                     // The caller's reference is replaced with a new User, so after the call the
                     // ref argument is never null.
                     if (user == null)
                     {
                           user = this.factory.createUser();
                     }

                     user.setNetWorkStatus(networkAccessStatus);
                     string username = string.Empty;
                     // All three branches clear the name. Only Online keeps the connected-to
                     // information returned by the service; Offline and any other status clear it.
                     switch (networkAccessStatus)
                     {
                           case NetWorkStatus.Online:
                                  {
                                         user.setName(username);
                                         user.setConnectedTo(UserConnectedToInfo);
                                  }
                                  break;

                           case NetWorkStatus.Offline:
                                  {
                                         user.setName(username);
                                         user.setConnectedTo(string.Empty);
                                  }
                                  break;

                           default:
                                  {
                                         user.setName(username);
                                         user.setConnectedTo(string.Empty);
                                  }
                                  break;
                     }
              }
              #endregion

              #region loginWithSession
              /// <summary>
              /// Logs a user in with an existing session instead of credentials. When isRealSession
              /// is false, sessionId is first exchanged for real session values through the ARC
              /// workspace communicator, and those values replace the token parameters. The user is
              /// then filled with status and profile data. A csfToken and the IAM access and
              /// refresh tokens are attached to the returned X5Session. Any exception is passed to
              /// ILCException.HandleException; if that returns, the result is null when the failure
              /// came before the session was built.
              /// </summary>
              public ISession loginWithSession(string sessionId,string iamToken,string connectSid,string iamAccessToken,string iamRefreshToken,bool isRealSession, bool endOtherSessions, string csfToken, ref User user,ref WProxy proxy)
              {
                     ILCLogging.HandleLogging("Entering Method - X5Communicator.loginWithSession(string sessionId,bool isRealSession,bool endOtherSessions,ref User user,ref WProxy proxy) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                     X5Session session = null;
                     try
                     {
                           NetWorkStatus networkAccessStatus;
                           ILServicesStatus iLServicesAccessStatus;
                           string UserConnectedToInfo;
                           Sessions sessions = default(Sessions);
                           // Temporary-session path: the ARC communicator's GetSessionToken turns
                           // the passed id into the full set of session values.
                           if (!isRealSession)
                           {
                                  ILCLogging.HandleLogging("Entering Block - Get Actual Session From Temp Session at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                                  AbstractWorkspace dummyWorkspace = GetDummyArcWorkspace();
                                  if (dummyWorkspace != null)
                                  {
                                         ICommunicator tempArcCommunicator = dummyWorkspace.getCommunicator();
                                         ILCLogging.HandleLogging("Executing Block - Get Actual Session From Temp Session(got communicator object) making call GetSessionToken  at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                                         ILCLogging.HandleLogging("arcCommunicator is  " + (tempArcCommunicator != null ? "Not null" : "Null:" + DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.LOW);
                                         ILCLogging.HandleLogging("sessionId is  " + (string.IsNullOrEmpty(sessionId) ? "empty" : "present") + ":" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                                         // A failed exchange is only logged. In that case
                                         // sessionId keeps the temporary value,
                                         // ConnectionParameters is not updated, and sessions keeps
                                         // the value it had before the exchange.
                                         try
                                         {
                                                ILCLogging.HandleLogging("calling GetSessionToken- started :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                                                sessions = tempArcCommunicator.GetSessionToken(sessionId);
                                                ILCLogging.HandleLogging("calling GetSessionToken- ended :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                                                // From here on the exchanged global session id
                                                // replaces the temporary one, both for the
                                                // FiveXCommunicator created below and in the shared
                                                // ConnectionParameters values, which are set from
                                                // the same session object.
                                                sessionId = sessions.globalSessionID;
                                                ConnectionParameters.SessionId = sessionId;
                                                ConnectionParameters.IAM_Token = sessions.iamToken;
                                                ConnectionParameters.Connect_Sid = sessions.connectsid;
                                                ConnectionParameters.IAM_Access_Token = sessions.iamAccessToken;
                                                ConnectionParameters.IAM_Refresh_Token = sessions.iamRefreshToken;
                                         }
                                         catch (Exception ex)
                                         {
                                                ILCLogging.HandleLogging(ex.Message + "###############" + ex.StackTrace, LogMessageType.ERROR, LogMessagePriority.HIGH);
                                         }
                                  }
                                  ILCLogging.HandleLogging("Exiting Block - Get Actual Session From Temp Session at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                           }
                           var impl = new FiveXCommunicator(sessionId);
                           ILCLogging.HandleLogging("impl is  " + (impl != null ? "Not null" : "Null:" + DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.LOW);
                           // For a real session the tokens are the method parameters; otherwise they
                           // come from the exchanged session object.
                           ilContext ILContext = impl.loginWithSession(sessionId, isRealSession ? iamToken : sessions.iamToken, isRealSession ? connectSid : sessions.connectsid, isRealSession ? iamAccessToken : sessions.iamAccessToken, isRealSession ? iamRefreshToken : sessions.iamRefreshToken, endOtherSessions
                                                                                              , out networkAccessStatus, out UserConnectedToInfo, ref proxy, out iLServicesAccessStatus);
                           ILCLogging.HandleLogging(" impl.loginWithSession completed  :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                           ILCLogging.HandleLogging(" impl.getUserData started :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                           WorkspaceUserDetails userData = null;
                           ICommunicator arcCommunicator = null;
                           // A second lookup of the ARC workspace is made rather than reusing the
                           // one from the exchange block, because that block runs only for
                           // temporary sessions.
                           AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                           if (arcWorkspace != null)
                           {
                               arcCommunicator = arcWorkspace.getCommunicator();
                           }
                           if (arcCommunicator != null)
                           {
                               // An empty string is passed instead of an email, unlike the
                               // credential-based login methods, which pass cred.Email.
                               userData = arcCommunicator.GetUserData("");
                           }
                          
                           ILCLogging.HandleLogging(" impl.getUserData completed :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);

                           if (user == null)
                           {
                                  user = this.factory.createUser();
                           }
                           user.setNetWorkStatus(networkAccessStatus);
                           // When the services are reported offline, the user gets the Offline
                           // status and the active maintenance end time. When they are not offline
                           // but a scheduled maintenance string is present, the status becomes
                           // ScheduledOffline with the scheduled time. When neither applies, the
                           // user's IL services status is left unchanged.
                           if (iLServicesAccessStatus == ILServicesStatus.Offline)
                           {
                               user.SetILServicesStatus(iLServicesAccessStatus);
                               user.SetILServicesMaintenanceEndTime(MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance);
                           }
                           else if (!string.IsNullOrEmpty(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance))
                           {
                               user.SetILServicesStatus(ILServicesStatus.ScheduledOffline);
                               user.SetILServicesScheduleMaintenanceTime(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance);
                           }
                           ILCLogging.HandleLogging("setNetWorkStatus completed : " + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                           // The name used by the switch below comes from the fetched profile, or
                           // is empty if none was returned, so the switch can overwrite the name
                           // set from userData with the same value or with an empty string.
                           string username = userData != null ? userData.EmailId : string.Empty;
                           if (userData != null)
                           {
                               user.SetUserURI("urn:Lanvivio:USER." + userData.UserID);
                               user.setName(userData.EmailId);
                               user.FirstName = userData.FirstName;
                               user.LastName = userData.LastName;
                           }
                           // As in PublicSystemAccess, only Online keeps the connected-to text;
                           // every branch sets the name to the username computed above.
                           switch (networkAccessStatus)
                           {
                                  case NetWorkStatus.Online:
                                         {
                                                user.setName(username);
                                                user.setConnectedTo(UserConnectedToInfo);
                                         }
                                         break;

                                  case NetWorkStatus.Offline:
                                         {
                                                user.setName(username);
                                                user.setConnectedTo(string.Empty);
                                         }
                                         break;

                                  default:
                                         {
                                                user.setName(username);
                                                user.setConnectedTo(string.Empty);
                                         }
                                         break;
                           }
                           ILCLogging.HandleLogging("Exiting Method - X5Communicator.loginWithSession(string sessionId,bool isRealSession,bool endOtherSessions,ref User user,ref WProxy proxy) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.LOW);
                           // The session is built only after the user is filled in, so an
                           // exception in any earlier step leaves session null.
                           session = new X5Session(ILContext);
                           // A csfToken from the exchanged session object takes precedence; the
                           // csfToken parameter is used only when that one is empty. For example,
                           // an exchanged "a" and a parameter "b" give "a", while an exchanged
                           // empty value and "b" give "b".
                           if (!string.IsNullOrEmpty(sessions.csfToken))
                           {
                               session.setCsfToken(sessions.csfToken);
                           }
                           else if (!string.IsNullOrEmpty(csfToken))
                           {
                               session.setCsfToken(csfToken);
                           }
                           // The tokens come from the same source chosen for the service call: the
                           // parameters for a real session, the exchanged session object
                           // otherwise.
                           session.SetIAMTokens(isRealSession ? iamAccessToken : sessions.iamAccessToken, isRealSession ? iamRefreshToken : sessions.iamRefreshToken);
                     }
                     catch (Exception ex)
                     {

                           ILCException.HandleException(ex, LogMessageType.ERROR);
                     }
                     return session;
              }
        #endregion

        #region SetAssetLocation
        /// <summary>
        /// Does not read the workspace or contact any service; every call returns a response whose
        /// MainResponse is Success.
        /// </summary>
        public WSBResponse SetAssetLocation(AbstractWorkspace workspace)
       {
           WSBResponse returnResult = new WSBResponse { MainResponse = Response.Success };
            return returnResult;
       }
        #endregion

        /// <summary>
        /// Maps the logon-flow flag string returned by the service to a UserAuthenticationFlag. The
        /// input is trimmed and lower-cased before matching, so " View_EULA " gives Accept_EULA.
        /// Null, empty and unrecognised strings all give None, which callers treat as "no further
        /// logon step required".
        /// </summary>
        private UserAuthenticationFlag GetUserAuthenticationFlag(string ilContextFlag)
        {
            UserAuthenticationFlag flag = UserAuthenticationFlag.None;
            if (!string.IsNullOrEmpty(ilContextFlag))
            {
                switch (ilContextFlag.Trim().ToLower())
                {
                    case "view_eula":
                        flag = UserAuthenticationFlag.Accept_EULA;
                        break;
                    case "multi_logon":
                        flag = UserAuthenticationFlag.Multi_Logon;
                        break;
                    case "password_expired":
                        flag = UserAuthenticationFlag.Password_Expired;
                        break;
                    case "temporary_password":
                        flag = UserAuthenticationFlag.Temporary_Password;
                        break;
                    case "update_profile":
                        flag = UserAuthenticationFlag.Update_Profile;
                        break;
                }
            }
            return flag;
        }

        #region AuthenticateUser
        /// <summary>
        /// Authenticates with credentials and reads the logon-flow flag that says whether another
        /// step, such as accepting a EULA or changing an expired password, must come first. Profile
        /// data is fetched only when the user is online and the flag is None. This method has no
        /// try/catch, so exceptions from the service call or the user lookup reach the caller. The
        /// returned X5Session carries both the ilContext and the flag.
        /// </summary>
        public ISession AuthenticateUser(Credential cred, bool endOtherSessions, ref User user,ref WProxy proxy)
              {
                     var impl = new FiveXCommunicator(cred);
                     ILCLogging.HandleLogging("Start Calling - FiveXCommunicator.AuthenticateUser from - Date Time " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.LOW);
                     NetWorkStatus networkAccessStatus;
                     string UserConnectedToInfo;
                     ILServicesStatus iLServicesAccessStatus;
                     ilLogonFlowContext ilLogonFlowContext = impl.AuthenticateUser(cred, endOtherSessions, out networkAccessStatus, out UserConnectedToInfo, ref proxy,out iLServicesAccessStatus);
                     ILCLogging.HandleLogging("End Calling - FiveXCommunicator.AuthenticateUser from - Date Time " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.LOW);
                     ILCLogging.HandleLogging("Start Creating User in: AuthenticateUser", LogMessageType.INFO, LogMessagePriority.LOW);
                     if (user == null)
                     {
                           user = this.factory.createUser();
                     }
                    
                     user.setNetWorkStatus(networkAccessStatus);
                     if (iLServicesAccessStatus == ILServicesStatus.Offline)
                     {
                         user.SetILServicesStatus(iLServicesAccessStatus);
                         user.SetILServicesMaintenanceEndTime(MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance);
                     }
                     else if (!string.IsNullOrEmpty(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance))
                     {
                         user.SetILServicesStatus(ILServicesStatus.ScheduledOffline);
                         user.SetILServicesScheduleMaintenanceTime(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance);
                     }
                     // The flag is computed before the network check because the returned session
                     // carries it in every case, including offline.
                     UserAuthenticationFlag flag = GetUserAuthenticationFlag(ilLogonFlowContext.flag);
                     if (networkAccessStatus == NetWorkStatus.Online)
                     {
                           // A pending logon step means the login is not complete yet, so the
                           // profile is not requested and the name falls back to the credential
                           // email.
                           if (flag == UserAuthenticationFlag.None)
                           {
                               WorkspaceUserDetails userData = null;
                                  ICommunicator arcCommunicator = null;
                                  AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                                  if (arcWorkspace != null)
                                  {
                                      arcCommunicator = arcWorkspace.getCommunicator();
                                  }
                                  if (arcCommunicator != null)
                                  {
                                      userData = arcCommunicator.GetUserData(cred.Email);
                                  }
                                  if (userData != null)
                                  {
                                      user.SetUserURI("urn:Lanvivio:USER." + userData.UserID);
                                      user.setName(userData.EmailId);
                                      user.FirstName = userData.FirstName;
                                      user.LastName = userData.LastName;
                                  }
                                  else
                                  {
                                      user.setName(cred.Email);
                                  }
                     }
                     else
                     {
                                  user.setName(cred.Email);
                           }
                           // Applies to both online sub-cases, so the connected-to text is set
                           // whether or not a logon step is pending.
                           user.setConnectedTo(UserConnectedToInfo);
                     }
                     else
                     {
                        // When not online, no profile is fetched; the name is the credential email
                        // and the connected-to text is cleared.
                        user.setName(cred.Email);
                        user.setConnectedTo(string.Empty);
                     }
                     ILCLogging.HandleLogging("End Creating User in:- Date Time " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.LOW);
                     return new X5Session(ilLogonFlowContext.ILContext, flag);
              }
        #endregion
        

        /// <summary>
        /// Reset Password.
        /// </summary>
        /// <param name="cred"></param>
        public void ResetPassword(Credential cred)
        {
            // Sends the reset request using the credential's ticket, platform type and unique
            // device id; the other credential fields are not passed to the service call.
            // Exceptions from the service reach the caller.
            var fullyQualifiedName = "X5Communicator.ResetPassword";
            var impl = new FiveXCommunicator(cred);
            ILCLogging.HandleLogging("Start Calling - FiveXCommunicator.ResetPassword from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            impl.ResetPassword(cred.Ticket, cred.PlatformType, cred.UniqueDeviceId);
            ILCLogging.HandleLogging("End Calling - FiveXCommunicator.ResetPassword from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
        }

        /// <summary>
        /// Logs in with credentials together with an already known session object. The IAM tokens
        /// placed on the returned session come from that object. The new session, user and proxy
        /// are bound as a context before the network-status switch. When online, this variant also
        /// calls GetFlags on the ARC communicator after loading the profile.
        /// </summary>
        public ISession loginWithSession(Lanvivio.Common.BusinessObject.Credential cred, Sessions sessions, ref User user, ref WProxy proxy)
        {
            var fullyQualifiedName = "X5Communicator.login";
            X5Session session = null;
            var impl = new FiveXCommunicator(cred);
            NetWorkStatus networkAccessStatus;
            string UserConnectedToInfo;
            ilContext ILContext;
            ILCLogging.HandleLogging("Start Calling - FiveXCommunicator.login from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            ILServicesStatus iLServicesAccessStatus;
            ILContext = impl.loginWithSession(cred, sessions, out networkAccessStatus, out UserConnectedToInfo, ref proxy, out iLServicesAccessStatus);
            ILCLogging.HandleLogging("End Calling - FiveXCommunicator.login from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            ILCLogging.HandleLogging("Start Creating User in:" + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            if (user == null)
            {
                user = this.factory.createUser();
            }
            user.setNetWorkStatus(networkAccessStatus);
            // Same maintenance rule as the other login variants: Offline takes the active
            // maintenance end time, otherwise a non-empty scheduled maintenance string sets
            // ScheduledOffline.
            if (iLServicesAccessStatus == ILServicesStatus.Offline)
            {
                user.SetILServicesStatus(iLServicesAccessStatus);
                user.SetILServicesMaintenanceEndTime(MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance);
            }
            else if (!string.IsNullOrEmpty(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance))
            {
                user.SetILServicesStatus(ILServicesStatus.ScheduledOffline);
                user.SetILServicesScheduleMaintenanceTime(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance);
            }
            session = new X5Session(ILContext);
            session.SetIAMTokens(sessions.iamAccessToken, sessions.iamRefreshToken);
            // Binding happens before the switch, so the ARC communicator calls in the Online
            // branch run after this session, user and proxy have been bound.
            Context con = new Context(session, user, proxy);
            con.bind();
            switch (networkAccessStatus)
            {
                case NetWorkStatus.Online:
                    {
                        WorkspaceUserDetails userData = null;
                        ICommunicator arcCommunicator = null;
                        AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                        if (arcWorkspace != null)
                        {
                            arcCommunicator = arcWorkspace.getCommunicator();
                        }
                        if (arcCommunicator != null)
                        {
                            // When no profile comes back, either because no ARC communicator was
                            // available or because the lookup returned null, the name falls back
                            // to the credential email.
                            userData = arcCommunicator.GetUserData(cred.Email);
                        }
                        if (userData != null)
                        {
                            user.SetUserURI("urn:Lanvivio:USER." + userData.UserID);
                            user.setName(userData.EmailId);
                            user.FirstName = userData.FirstName;
                            user.LastName = userData.LastName;
                        }
                        else
                        {
                          user.setName(cred.Email);                         
                        }
                        
                        user.setConnectedTo(UserConnectedToInfo);
                        if (arcCommunicator != null)
                        {
                            // GetFlags is called only when the ARC communicator exists, and its
                            // result, if any, is not used here.
                            arcCommunicator.GetFlags();
                        }
                        break;
                    }
                case NetWorkStatus.Offline:
                    {
                        // Offline callers may supply only a ticket; in that case the name is
                        // looked up from CredentialStorage for that ticket instead of using the
                        // empty email.
                        if (!string.IsNullOrEmpty(cred.Email))
                        {
                            user.setName(cred.Email);
                        }
                        else
                        {
                            // Username not set in the c#.net object (called from WSB)
                            string username = CredentialStorage.GetUserNameForTicket(cred.Ticket);
                            user.setName(username);
                        }
                        user.setConnectedTo(string.Empty);
                        break;
                    }
                default:
                    {
                        user.setName(cred.Email);
                        user.setConnectedTo(string.Empty);
                    }
                    break;
            }
            ILCLogging.HandleLogging("End Creating User in:- Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            return session;
        }

        /// <summary>
        /// Plain credential login. It follows the same steps as the session-based variant above:
        /// create the user if needed, record status, build the X5Session, bind the context, then
        /// fill the profile by network status. It differs in three ways: it passes
        /// endOtherSessions, sets no IAM tokens on the session, and does not call GetFlags. When
        /// the services are reported offline it also logs an error.
        /// </summary>
        public ISession login(Credential cred, bool endOtherSessions, ref User user,ref WProxy proxy)
        {
            var fullyQualifiedName = "X5Communicator.login";
            X5Session session = null;
             var impl = new FiveXCommunicator(cred);
            NetWorkStatus networkAccessStatus;
            string UserConnectedToInfo;
            ilContext ILContext;
            ILCLogging.HandleLogging("Start Calling - FiveXCommunicator.login from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            ILServicesStatus iLServicesAccessStatus;
            ILContext = impl.login(cred, endOtherSessions, out networkAccessStatus, out UserConnectedToInfo, ref proxy,out iLServicesAccessStatus);
            ILCLogging.HandleLogging("End Calling - FiveXCommunicator.login from - Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            ILCLogging.HandleLogging("Start Creating User in:" + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            if (user == null)
            {
                  user = this.factory.createUser();
            }
            user.setNetWorkStatus(networkAccessStatus);
            if (iLServicesAccessStatus == ILServicesStatus.Offline)
            {
                ILCLogging.HandleLogging("Failed to submit login request due to network connectivity breakage.", LogMessageType.ERROR, LogMessagePriority.HIGH);
                user.SetILServicesStatus(iLServicesAccessStatus);
                user.SetILServicesMaintenanceEndTime(MaintenanceModeUtility.Instance.ILServicesInActiveMaintenance);
            }
            else if (!string.IsNullOrEmpty(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance))
            {
                user.SetILServicesStatus(ILServicesStatus.ScheduledOffline);
                user.SetILServicesScheduleMaintenanceTime(MaintenanceModeUtility.Instance.ILServicesInScheduleMaintenance);
            }
            session = new X5Session(ILContext);
            // The context is bound before the online branch fetches user data, following the same
            // order as the session-based login.
            Context con = new Context(session, user, proxy);
            con.bind();
            switch (networkAccessStatus)
            {
                case NetWorkStatus.Online:
                    {
                        WorkspaceUserDetails userData = null;
                        ICommunicator arcCommunicator = null;
                        AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                        if (arcWorkspace != null)
                        {
                            arcCommunicator = arcWorkspace.getCommunicator();
                        }
                        if (arcCommunicator != null)
                        {
                            userData = arcCommunicator.GetUserData(cred.Email);
                        }
                        if (userData != null)
                        {
                            user.SetUserURI("urn:Lanvivio:USER." + userData.UserID);
                            user.setName(userData.EmailId);
                            user.FirstName = userData.FirstName;
                            user.LastName = userData.LastName;
                        }
                        else
                        {
                          user.setName(cred.Email);
                         
                        }
                        user.setConnectedTo(UserConnectedToInfo);
                       }
                    break;
                case NetWorkStatus.Offline:
                    {
                        // As in the session-based login, an empty email while offline means the
                        // name comes from CredentialStorage for the credential's ticket.
                        if (!string.IsNullOrEmpty(cred.Email))
                        {
                            user.setName(cred.Email);
                        }
                        else
                        {
                            // Username not set in the c#.net object (called from WSB)
                            string username = CredentialStorage.GetUserNameForTicket(cred.Ticket);
                            user.setName(username);
                        }
                        user.setConnectedTo(string.Empty);
                    }
                    break;
                default:
                    {
                        user.setName(cred.Email);
                        user.setConnectedTo(string.Empty);
                    }
                    break;
            }
            ILCLogging.HandleLogging("End Creating User in:- Date Time " + DateTime.Now + " Done " + " " + fullyQualifiedName, LogMessageType.INFO, LogMessagePriority.LOW);
            return session;
        }

        #region acceptWorkspaceAgreement
        /// <param name="workspaceUri"></param>
        public void acceptWorkspaceAgreement(string workspaceUri)
        {
            // Builds the service context from the session bound to the current Context, so this
            // throws if no context or client session is bound. The auth token is the IAM access
            // token when one is set, and otherwise the IAM token.
            var ctx = Context.currentContext;
            ilContext ILContext = new ilContext();
            ILContext.globalSessionID = ctx.ClientSession.getGlobalSessionID();
            ILContext.sessionID = ctx.ClientSession.getSessionID();
            ILContext.authToken = !string.IsNullOrEmpty(ctx.ClientSession.getIAMAccessToken()) ? ctx.ClientSession.getIAMAccessToken() : ctx.ClientSession.getIAMToken();
            ILContext.connectSid = ctx.ClientSession.getConnectSid();
            var impl = new FiveXCommunicator(ILContext);
            impl.acceptWorkspaceAgreement(workspaceUri);
        }

        /// <summary>
        /// Has an empty body: cancelling makes no service call and changes no state.
        /// </summary>
        public void CancelWorkspaceAgreement(string workspaceUri)
        {
        }
        #endregion

        /// <summary>
        /// Runs the checks required before a workspace is opened, in a fixed order. Missing view
        /// preferences and an unaccepted agreement are reported by throwing a
        /// DownloadWizardException with codes IL_1_50_3 and IL_1_50_4, which the caller is expected
        /// to resolve before calling again. On a later call, the preferences are sent and the
        /// agreement is accepted, each step guarded by the workspace flags. The service context is
        /// built the same way as in acceptWorkspaceAgreement.
        /// </summary>
        public void OpenWorkspaceChecks(AbstractWorkspace workspace)
        {
            var ctx = Context.currentContext;
            ilContext ILContext = new ilContext();
            ILContext.globalSessionID = ctx.ClientSession.getGlobalSessionID();
            ILContext.sessionID = ctx.ClientSession.getSessionID();
            ILContext.authToken = !string.IsNullOrEmpty(ctx.ClientSession.getIAMAccessToken()) ? ctx.ClientSession.getIAMAccessToken() : ctx.ClientSession.getIAMToken();
            ILContext.connectSid = ctx.ClientSession.getConnectSid();
            var impl = new FiveXCommunicator(ILContext);
            // Only non-ARC workspaces whose preferences have not been set locally are checked.
            // Trace: on the first call, with PublicPrivatePreferencesSet false and the service
            // answering true, NeedToSetPublicPrivatePreferences becomes true and IL_1_50_3 is
            // thrown. After the caller sets the content and PublicPrivatePreferencesSet, this
            // block is skipped and the send step further down runs.
            if (!workspace.ArcEnabled && !workspace.PublicPrivatePreferencesSet)
            {
                var needToSetPrefs = impl.NeedToSetViewPrivatePreference(workspace.ILuri);
                workspace.NeedToSetPublicPrivatePreferences = needToSetPrefs;
                if (needToSetPrefs)
                {
                    DownloadWizardException ex = new DownloadWizardException("Public vs Private User Preferences are not set on this Workspace.");
                    ex.ErrorCode = "IL_1_50_3";
                    throw ex;
                }
            }

            // The agreement is checked after the preference check, so a workspace missing both
            // reports IL_1_50_3 first.
            if (!workspace.AgreementAccepted)
            {
                var needToAccept = impl.NeedWorkspaceAgreement(workspace.ILuri);
                if (needToAccept)
                {
                    DownloadWizardException ex = new DownloadWizardException("Please accept agreement for this Workspace.");
                    ex.ErrorCode = "IL_1_50_4";
                    throw ex;
                }
            }

            // Both flags are true only on a call after IL_1_50_3 was thrown and the caller
            // supplied the preferences, so they are sent once the agreement check above has
            // passed.
            if (workspace.NeedToSetPublicPrivatePreferences && workspace.PublicPrivatePreferencesSet)
            {
                SetMyPVPPreferences(workspace.ILuri, workspace.PublicPrivateContent);
            }

            // Reached with AgreementAccepted false only when the service reported that no
            // agreement is needed. Acceptance is then sent at most once per workspace object,
            // because isAgreementCallDone is set afterwards; a second call with the same workspace
            // skips the service call.
            if (!workspace.AgreementAccepted)
            {
                if (!workspace.isAgreementCallDone)
                {
                    acceptWorkspaceAgreement(workspace.ILuri);
                }
                workspace.isAgreementCallDone = true;
            }
        }
    }
}
