/*
 * Rebuilds a session context from identifiers and tokens the caller already holds.
 * UserLogOnWithSession first checks maintenance mode. When the services are online, it runs the
 * inherited web service operation, whose performOperation override creates a fresh ilContext in
 * the shared field, then fills that context with the supplied IDs and the preferred token. In
 * maintenance it builds the same context directly but reports the network as Offline. A
 * WebServiceCommunicationException blanks the context and reports both statuses as Offline.
 */
using System;
using System.Net;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXLoginWithSession : WSBBaseCommunication
    {
        private apiUserData userData;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Shared between performOperation, which creates a new instance, and UserLogOnWithSession,
        /// which fills and returns it.
        /// </summary>
        private ilContext sessionServiceILContext;
        public FiveXLoginWithSession(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// Both branches produce the same field values and differ only in p_NetworkStatus. For
        /// example, iamAccessToken null and iam_token "t1" give authToken "t1". gwSessionId is not
        /// set on either branch.
        /// </summary>
        internal ilContext UserLogOnWithSession(string globalSesssionId,string sessionId, string iam_token, string connect_sid, string iamAccessToken, string iamRefreshToken,out NetWorkStatus p_NetworkStatus, out ILServicesStatus ilServicesStatus)
        {
            ILCLogging.HandleLogging("Entering Method: UserLogOnWithSession", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
            try
            {   
                ilServicesStatus = ILServicesStatus.Online;
                p_NetworkStatus = NetWorkStatus.Online;
                ILCLogging.HandleLogging("Start Checking Is ILServices In Maintenance", LogMessageType.FileLogOnly, LogMessagePriority.High);
                if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                {
                    ilServicesStatus = ILServicesStatus.Offline;
                    ILCLogging.HandleLogging("Is ILServices In Maintenance: True", LogMessageType.FileLogOnly, LogMessagePriority.High);
                }
                ILCLogging.HandleLogging("End Checking Is ILServices In Maintenance", LogMessageType.FileLogOnly, LogMessagePriority.High);

                if (ilServicesStatus == ILServicesStatus.Online)
                {
                    // This must run before the assignments below, because performOperation
                    // replaces the field with a new ilContext and values set earlier would be
                    // lost.
                    performWebServiceOperation();
                    sessionServiceILContext.globalSessionID = globalSesssionId;
                    sessionServiceILContext.sessionID = sessionId;
                    sessionServiceILContext.authToken = !String.IsNullOrEmpty(iamAccessToken) ? iamAccessToken : iam_token;
                    sessionServiceILContext.connectSid = connect_sid;
                    p_NetworkStatus = NetWorkStatus.Online;
                    ILCLogging.HandleLogging("Exiting Method: UserLogOnWithSession", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
                    return sessionServiceILContext;
                }

                else
                {
                    // No web call is made in maintenance, so the context is created here instead
                    // of in performOperation.
                    sessionServiceILContext = new ilContext();
                    sessionServiceILContext.globalSessionID = globalSesssionId;
                    sessionServiceILContext.sessionID = sessionId;
                    sessionServiceILContext.authToken = !String.IsNullOrEmpty(iamAccessToken) ? iamAccessToken : iam_token;
                    sessionServiceILContext.connectSid = connect_sid;
                    // The network is reported Offline even though the returned context still
                    // carries the supplied session values.
                    p_NetworkStatus = NetWorkStatus.Offline;
                    ILCLogging.HandleLogging("Exiting Method: UserLogOnWithSession", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
                    return sessionServiceILContext;
                }
               
            }
            catch (WebServiceCommunicationException wcomEx)
            {
                // The failure path clears every identifier and reports both statuses as Offline.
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
        #region CommunicationOperation Definitions

        protected override void performOperation()
        {
            try
            {
                // Creating the context is the whole of the work in this try block. The catch
                // blocks map any fault to a typed exception and error code.
                sessionServiceILContext = new ilContext();
            }
            catch (SoapHeaderException wsErr)
            {
                ILCBaseApplicationException ex;

                // An invalid session and a missing session are treated alike, as an expired
                // session with code IL_3_002_001.
                if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ex = new SessionExpiredException("Session Expired.", wsErr);
                    ex.ErrorCode = "IL_3_002_001";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ex = new PermissionException("User not authorized to create publication for any workspace.", wsErr);
                    ex.ErrorCode = "IL_3_003_003";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ex = new PermissionException("User not authorized", wsErr);
                    ex.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    ex = new WSBSoapHeaderException("Soap Header Error.", wsErr);
                    // An unrecognised fault code is converted by CommonUtilities, with the server
                    // fault name passed as both code arguments.
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsErr.Code.Name, wsErr.Code.Name, ErrorCodeDestination.Server);
                }

                // The exception is logged with its message and then passed to
                // ILCException.HandleException.
                ILCLogging.HandleLogging("Exiting Method: FiveXLoginWithSession.performOperation with Exception  " + ex.Message, LogMessageType.FileLogNEventLog, LogMessagePriority.Low);
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
            }
            catch (WebException wsErr)
            {
                // A WebException is rethrown unchanged.
                throw wsErr;
            }
            catch (Exception generalErr)
            {
                // Any other exception is wrapped as a login-with-session failure with the generic
                // IL_3_001_999 code and handed to the exception handler.
                LoginException ex = new LoginException("Login with Session Failure", generalErr);
                ex.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
            }
        }
        #endregion //CommunicationOperation Definitions
    }
   
}
