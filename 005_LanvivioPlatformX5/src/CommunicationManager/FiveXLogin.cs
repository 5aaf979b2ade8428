/*
 * Signs a user in to the session service, either by sending a username and password or by building
 * a context from tokens the caller already holds. UserLogOn stores the credentials and the
 * end-other-sessions flag in fields and checks maintenance mode. Only when the services are online
 * does it run the inherited web service operation, whose performOperation override calls
 * userLogonEndOtherSessions or userLogon and stores the returned ilContext in the shared field.
 * SOAP header faults become LoginException instances with an IL_3_001 code chosen from the fault
 * code and message text, and are logged and rethrown. A WebServiceCommunicationException reaching
 * UserLogOn instead blanks the context and reports both statuses offline.
 */
using System;
using System.Configuration;
using System.Net;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXLogin : WSBBaseCommunication
    {
        /// <summary>
        /// One credential object serves every login on this instance; UserLogOn overwrites its
        /// username and password before each call, and performOperation sends it to the service.
        /// </summary>
        private passwordCredential passwordCredential = new passwordCredential();
        private WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Copied from UserLogOn's argument because performOperation takes no parameters and reads
        /// it to choose which web method to call.
        /// </summary>
        private bool EndOtherSessions;
        /// <summary>
        /// Context shared by both logon methods and performOperation; it holds whatever the last
        /// login or token build produced.
        /// </summary>
        private ilContext sessionServiceILContext;

        public FiveXLogin(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// Builds a context from caller-held tokens without contacting the service, so no
        /// maintenance check or network call happens here.
        /// </summary>
        internal ilContext UserLogOnWithSession(string sessionId, string iam_token, string connect_sid, string iam_access_token, string iam_refresh_token,bool endOtherSessions, out NetWorkStatus p_NetworkStatus, out ILServicesStatus ilServicesStatus)
        {
            
            p_NetworkStatus = NetWorkStatus.Online;
            ilServicesStatus = ILServicesStatus.Online;
            if (ilServicesStatus == ILServicesStatus.Online)
            {
                sessionServiceILContext = new ilContext();
                sessionServiceILContext.globalSessionID = sessionId;
                // A non-empty access token takes priority. For example, iam_access_token "" and
                // iam_token "abc" give authToken "abc", while iam_access_token "x" gives "x".
                sessionServiceILContext.authToken = !String.IsNullOrEmpty(iam_access_token) ? iam_access_token:iam_token;
                sessionServiceILContext.connectSid = connect_sid;
                // Set to null here, unlike the empty strings used on the failure path of
                // UserLogOn.
                sessionServiceILContext.sessionID = null;
                sessionServiceILContext.gwSessionId = null;
            }
            else
            {
                sessionServiceILContext = new ilContext();
                sessionServiceILContext.globalSessionID = String.Empty;
                sessionServiceILContext.sessionID = string.Empty;
                sessionServiceILContext.authToken = string.Empty ;
                sessionServiceILContext.connectSid = string.Empty ;
                sessionServiceILContext.gwSessionId = string.Empty;
                p_NetworkStatus = NetWorkStatus.Offline;
            }              
            

            return sessionServiceILContext;
        }

        /// <summary>
        /// Logs the user in to the platform services.
        /// </summary>
        /// <param name="p_Username">The user name for the user attempting to log in.</param>
        /// <param name="p_Password">The password for the user attempting to log in.</param>
        /// <returns>An ilContext object that identifies the session to be used for subsequent requests to the platform services.</returns>
        internal ilContext UserLogOn(string p_Username, string p_Password,bool endOtherSessions, out NetWorkStatus p_NetworkStatus, out ILServicesStatus ilServicesStatus)
        {   
            ILCLogging.HandleLogging("Entering Method: UserLogOn", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
            try
            {
                // These fields must be set before the web service operation runs, because
                // performOperation reads them rather than receiving arguments.
                passwordCredential.username = p_Username;
                passwordCredential.password = p_Password;
                EndOtherSessions = endOtherSessions;
                // Both statuses start Online. Only the maintenance check below can turn
                // ilServicesStatus Offline, and only the catch block turns both Offline.
                ilServicesStatus = ILServicesStatus.Online;
                p_NetworkStatus = NetWorkStatus.Online;
                ILCLogging.HandleLogging("Start Checking Is ILServices In Maintenance", LogMessageType.FileLogOnly, LogMessagePriority.High);
                // In maintenance the login call is skipped and the field is returned as it stands.
                // ilServicesStatus is then Offline while p_NetworkStatus stays Online.
                if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                {
                    ilServicesStatus = ILServicesStatus.Offline;
                    ILCLogging.HandleLogging("Is ILServices In Maintenance: True", LogMessageType.FileLogOnly, LogMessagePriority.High);
                }
                ILCLogging.HandleLogging("End Checking Is ILServices In Maintenance", LogMessageType.FileLogOnly, LogMessagePriority.High);
                if (ilServicesStatus == ILServicesStatus.Online)
                {
                    // Only WebServiceCommunicationException is caught in this method, so a
                    // LoginException or WebException thrown by performOperation propagates to the
                    // caller.
                    performWebServiceOperation();
                    p_NetworkStatus = NetWorkStatus.Online;
                }
                ILCLogging.HandleLogging("Exiting Method: UserLogOn", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
                return sessionServiceILContext;
            }
            catch (WebServiceCommunicationException wcomEx)
            {
                // The context is blanked in place so callers see empty identifiers rather than
                // values from a partial or earlier login.
                sessionServiceILContext.globalSessionID = string.Empty;
                sessionServiceILContext.sessionID = string.Empty;
                sessionServiceILContext.authToken = string.Empty;
                sessionServiceILContext.connectSid = string.Empty;
                sessionServiceILContext.gwSessionId = string.Empty;
                p_NetworkStatus = NetWorkStatus.Offline;
                ilServicesStatus = ILServicesStatus.Offline;
                ILCException.HandleException(wcomEx, LogMessageType.OnlyFileLog);
                ILCLogging.HandleLogging("Saved Web Service Exception and Exiting Method with dummy credential.", LogMessageType.FileLogNEventLog, LogMessagePriority.Low);
                return sessionServiceILContext;
            }
            
        }

        protected override void performOperation()
        {
            try
            {
                // If the service call below throws, the field keeps this empty context instead of
                // the one from an earlier login.
                sessionServiceILContext = new ilContext();
                // The flag chosen in UserLogOn decides the web method: userLogonEndOtherSessions
                // when true, userLogon when false.
                if (EndOtherSessions)
                {
                    ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url + " (Webmethod Name: userLogonEndOtherSessions)", LogMessageType.FileLogOnly, LogMessagePriority.High);
                    ILCLogging.HandleLogging("Login call to 5.x Server started at  " + DateTime.Now, LogMessageType.FileLogOnly, LogMessagePriority.High);
                    sessionServiceILContext = m_webserviceObjectsClass.GetsessionServiceObject.userLogonEndOtherSessions(passwordCredential);
                    ILCLogging.HandleLogging("Login call to 5.x Server end at  " + DateTime.Now, LogMessageType.FileLogOnly, LogMessagePriority.High);
                }
                else
                {
                    ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url + " (Webmethod Name: userLogon)", LogMessageType.FileLogOnly, LogMessagePriority.High);
                    ILCLogging.HandleLogging("Login call to 5.x Server started at  " + DateTime.Now, LogMessageType.FileLogOnly, LogMessagePriority.High);
                    sessionServiceILContext = m_webserviceObjectsClass.GetsessionServiceObject.userLogon(passwordCredential);
                    ILCLogging.HandleLogging("Login call to 5.x Server end at  " + DateTime.Now, LogMessageType.FileLogOnly, LogMessagePriority.High);
                }
            }
            catch (SoapHeaderException wsErr)
            {
                // Each branch below replaces this default with an exception whose message appends
                // the server text, so this instance is never thrown.
                LoginException ex = new LoginException("Login Failure", wsErr);

                if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_USER_AUTHENTICATION_EXCEPTION))
                {
                    ex = new LoginException("Login Failure:" + wsErr.Message, wsErr);

                    // This is a whole-message, case-insensitive comparison with the configured
                    // text. An exact match gives IL_3_001_001, and any other authentication
                    // failure gives IL_3_001_004.
                    if (wsErr.Message.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EULA_ACCEPTANCE_REQUIRED"), System.StringComparison.OrdinalIgnoreCase))
                    {
                        ex.ErrorCode = "IL_3_001_001";
                    }
                    else
                    {
                        ex.ErrorCode = "IL_3_001_004";
                    }
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION))
                {
                    ex = new LoginException("Login Failure:" + wsErr.Message, wsErr);
                    // These are substring matches. The temporary-password text is tested first, so
                    // a message containing both configured texts yields IL_3_001_002 rather than
                    // IL_3_001_003.
                    if (wsErr.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_TEMP_PASSWORD")))
                    {
                        ex.ErrorCode = "IL_3_001_002";
                    }
                    else if (wsErr.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EXPIRED_PASSWORD")))
                    {
                        ex.ErrorCode = "IL_3_001_003";
                    }
                    else
                    {
                        ex.ErrorCode = "IL_3_001_999";
                    }
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_MULTI_LOGON_EXCEPTION))
                {
                    ex = new LoginException("Login Failure:" + wsErr.Message, wsErr);
                    ex.ErrorCode = "IL_3_001_005";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_RESET_EXCEPTION))
                {
                    ex = new LoginException("Login Failure:" + wsErr.Message, wsErr);
                    ex.ErrorCode = "IL_3_001_007";
                }
                else
                {
                    ex = new LoginException("Login Failure:" + wsErr.Message, wsErr);
                    ex.ErrorCode = "IL_3_001_999";
                }

                // The exception is logged to file before being rethrown to the caller of
                // performWebServiceOperation.
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
                throw ex;
            }
            catch (WebException wsErr)
            {
                // A WebException passes through unchanged, so it is not wrapped as a login
                // failure.
                throw wsErr;
            }
            catch (Exception generalErr)
            {
                // Any other failure is reported with the generic IL_3_001_999 code.
                LoginException ex = new LoginException("Login Failure", generalErr);
                ex.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
                throw ex;
            }
        }
    }
}
