/*
 * Logs a user on while changing their password and returns the session context the server issues.
 * UserLogonUpdatePassword puts the username, current password and new password in fields and calls
 * performWebServiceOperation. performOperation sends them to the session service and stores the
 * returned context in sessionServiceILContext, which the public method hands back. SOAP header
 * faults become LoginException with an error code chosen from the fault code and, for some codes,
 * from the fault message compared against configured texts. A WebServiceCommunicationException
 * does not propagate; the caller instead gets a context with blanked session values and an Offline
 * status.
 */
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using System.Web.Services.Protocols;
using System;
using System.Configuration;
using System.Net;
using Lanvivio.Common;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXuserLogonUpdatePassword : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// There is one credential object per instance, and each call overwrites its username and
        /// password.
        /// </summary>
        private Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.passwordCredential passwordCredential = new Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.passwordCredential();
        private string NewPassword;
        private Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext sessionServiceILContext;

        public FiveXuserLogonUpdatePassword(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }
        internal Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext UserLogonUpdatePassword(string p_Username, string p_Password, string p_NewPassword, out NetWorkStatus p_NetworkStatus)
        {
            ILCLogging.HandleLogging("Entering Method: UserLogonUpdatePassword", LogMessageType.Timing, LogMessagePriority.SystemLevel);

            try
            {
                passwordCredential.username = p_Username;
                passwordCredential.password = p_Password;
                this.NewPassword = p_NewPassword;
                performWebServiceOperation();
                // Online is reported only after performWebServiceOperation returns without
                // throwing.
                p_NetworkStatus = NetWorkStatus.Online;
                ILCLogging.HandleLogging("Exiting Method: UserLogonUpdatePassword", LogMessageType.Timing, LogMessagePriority.SystemLevel);
                return sessionServiceILContext;                
            }
            catch (WebServiceCommunicationException webexp)
            {
                // The five session values are set to empty strings so the returned context carries
                // no session. Callers tell this case apart from a real logon by p_NetworkStatus
                // being Offline. Exceptions of other types are not caught here and leave the
                // method without setting the status.
                sessionServiceILContext.globalSessionID = string.Empty;
                sessionServiceILContext.sessionID = string.Empty;
                sessionServiceILContext.authToken = string.Empty;
                sessionServiceILContext.gwSessionId = string.Empty;
                sessionServiceILContext.connectSid = string.Empty;
                p_NetworkStatus = NetWorkStatus.Offline;
                ILCException.HandleException(webexp, LogMessageType.Error);
                ILCLogging.HandleLogging("Saved Web Service Exception and Exiting Method with dummy credential.", LogMessageType.Timing, LogMessagePriority.Low);
                return sessionServiceILContext;
            }
        }

        protected override void performOperation()
        {
            try
            {
                // A fresh context is assigned before the call. If the call then fails, the field
                // holds an empty object rather than a context from an earlier call, and the
                // caller's catch block has an object to clear.
                sessionServiceILContext = new Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext();
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url +
                                         " (Webmethod Name: UserLogonUpdatePassword)", LogMessageType.WebSvc, LogMessagePriority.SystemLevel);
                ILCLogging.HandleLogging("Login call to 5.x Server started at  " + System.DateTime.Now, LogMessageType.WebSvc, LogMessagePriority.SystemLevel);
                sessionServiceILContext = m_webserviceObjectsClass.GetsessionServiceObject.userLogonUpdatePassword(passwordCredential, this.NewPassword);
                ILCLogging.HandleLogging("Login call to 5.x Server end at  " + System.DateTime.Now, LogMessageType.WebSvc, LogMessagePriority.SystemLevel);                
            }
            catch (SoapHeaderException soapheaderexception)
            {
                LoginException ilcex = new LoginException("Login Failure", soapheaderexception);
                if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_USER_AUTHENTICATION_EXCEPTION))
                {
                    ilcex = new LoginException("Login Failure:" + soapheaderexception.Message, soapheaderexception);
                    // An authentication fault gets IL_3_001_001 only when its message equals the
                    // configured EULA text, ignoring case. Any other message gets IL_3_001_004.
                    if (soapheaderexception.Message.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EULA_ACCEPTANCE_REQUIRED"), StringComparison.OrdinalIgnoreCase))
                    {
                        ilcex.ErrorCode = "IL_3_001_001";
                    }
                    else
                    {
                        ilcex.ErrorCode = "IL_3_001_004";
                    }
                }
                else if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION))
                {
                    ilcex = new LoginException("Login Failure:" + soapheaderexception.Message, soapheaderexception);
                    // These are substring checks tested in order, so a message containing both
                    // configured texts gets IL_3_001_002. A message containing neither gets
                    // IL_3_001_999.
                    if (soapheaderexception.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_TEMP_PASSWORD")))
                    {
                        ilcex.ErrorCode = "IL_3_001_002";
                    }
                    else if (soapheaderexception.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EXPIRED_PASSWORD")))
                    {
                        ilcex.ErrorCode = "IL_3_001_003";
                    }
                    else
                    {
                        ilcex.ErrorCode = "IL_3_001_999";
                    }

                }
                else if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_MULTI_LOGON_EXCEPTION))
                {
                    ilcex = new LoginException("Login Failure:" + soapheaderexception.Message, soapheaderexception);
                    ilcex.ErrorCode = "IL_3_001_005";
                }
                else if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_RESET_EXCEPTION))
                {
                    ilcex = new LoginException("Login Failure:" + soapheaderexception.Message, soapheaderexception);
                    ilcex.ErrorCode = "IL_3_001_007";
                }
                else
                {
                    ilcex = new LoginException("Login Failure:" + soapheaderexception.Message, soapheaderexception);
                    ilcex.ErrorCode = "IL_3_001_999";
                }
                ILCException.HandleException(ilcex, LogMessageType.Error);
                throw ilcex;
            }
            catch (WebException webexp)
            {
                // This clause sits before the general Exception handler so that a WebException
                // passes on unwrapped instead of becoming a LoginException.
                throw webexp;
            }
            catch (Exception generalException)
            {
                // Any other failure becomes a generic LoginException with IL_3_001_999, the same
                // code used for unrecognised SOAP faults.
                LoginException ilcex = new LoginException("Login Failure", generalException);
                ilcex.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(ilcex, LogMessageType.Error);
                throw ilcex;
            }
        }
    }
}
