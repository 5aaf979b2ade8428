/*
 * Signs a user in against the session web service with a username and password, or skips the
 * service call when the services are reported to be in maintenance. AuthenticateUser stores the
 * credentials and the end-sessions flag in fields, runs the maintenance check, and then hands off
 * to the inherited performWebServiceOperation. performOperation, the overridden hook, reads those
 * fields, calls authenticateUser and stores the returned ilLogonFlowContext in the
 * logonFlowContext field, which AuthenticateUser returns. SOAP faults are turned into
 * LoginException objects, each carrying an IL_3_001_xxx error code chosen from the fault's code
 * name and message.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using System.Configuration;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Net;
using Lanvivio.Common;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    class FiveXAuthenticateUser : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        ilLogonFlowContext logonFlowContext = null;
        /// <summary>
        /// Created once per instance and overwritten by each AuthenticateUser call, so
        /// performOperation sends the credentials from the most recent call.
        /// </summary>
        passwordCredential passwordCredential = new passwordCredential();
        bool EndOtherSessions;
               
        public FiveXAuthenticateUser(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// Returns the context from the service, or a newly built empty context when maintenance
        /// mode is on. p_NetworkStatus is Online on both paths; only ilServicesStatus tells the two
        /// apart.
        /// </summary>
        internal ilLogonFlowContext AuthenticateUser(string p_Username, string p_Password, bool endOtherSessions, out NetWorkStatus p_NetworkStatus, out ILServicesStatus ilServicesStatus)
        {
            ILCLogging.HandleLogging("Entering Method: AuthenticateUser", LogMessageType.Information, LogMessagePriority.Medium);
            try
            {
                // The credentials must be set before performWebServiceOperation runs, because
                // performOperation reads them from this field and not from parameters.
                passwordCredential.username = p_Username;
                passwordCredential.password = p_Password;
                EndOtherSessions = endOtherSessions;
                // Starts as Online; only the maintenance check below changes it to Offline.
                ilServicesStatus = ILServicesStatus.Online;

                ILCLogging.HandleLogging("Start Checking Is ILServices In Maintenance", LogMessageType.Activity, LogMessagePriority.Medium);

                if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                {
                    ilServicesStatus = ILServicesStatus.Offline;
                    ILCLogging.HandleLogging("Is ILServices In Maintenance: True", LogMessageType.Activity, LogMessagePriority.Medium);
                }

                ILCLogging.HandleLogging("End Checking Is ILServices In Maintenance", LogMessageType.Activity, LogMessagePriority.Medium);

                if (ilServicesStatus == ILServicesStatus.Online)
                {
                    performWebServiceOperation();
                    p_NetworkStatus = NetWorkStatus.Online;
                }
                else
                {
                    // No service call is made here: the caller gets an empty context together with
                    // ilServicesStatus Offline, and the field keeps that object until the next
                    // call.
                    logonFlowContext = new ilLogonFlowContext();
                    p_NetworkStatus = NetWorkStatus.Online;
                    ilServicesStatus = ILServicesStatus.Offline;
                }

                ILCLogging.HandleLogging("Exiting Method: AuthenticateUser", LogMessageType.Information, LogMessagePriority.Medium);
                return logonFlowContext;
            }
            catch (WebServiceCommunicationException WSCE)
            {
                // Only WebServiceCommunicationException is handled here; exceptions of other types
                // are not caught by this method.
                ILCException.HandleException(WSCE);
                throw WSCE;
            }
        }
        protected override void performOperation()
        {
            try
            {
                // Reset first so that a context left over from an earlier call is not reused; the
                // service result then replaces it.
                logonFlowContext = new ilLogonFlowContext();
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url +
                  " (Webmethod Name: AuthenticateUser)", LogMessageType.Activity, LogMessagePriority.Medium);
                ILCLogging.HandleLogging("Login call to 5.x Server started at  " + DateTime.Now.ToString(), LogMessageType.Activity, LogMessagePriority.Medium);
                logonFlowContext = m_webserviceObjectsClass.GetsessionServiceObject.authenticateUser(passwordCredential);
                ILCLogging.HandleLogging("Login call to 5.x Server end at  " + DateTime.Now.ToString(), LogMessageType.Activity, LogMessagePriority.Medium);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                LoginException wsbException = new LoginException("Login Failure", soapHeaderException);

                // The fault's code name picks the branch. For an authentication fault, a message
                // equal to the configured EULA-acceptance text, ignoring case, gives IL_3_001_001,
                // and any other message gives IL_3_001_004.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_USER_AUTHENTICATION_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + soapHeaderException.Message, soapHeaderException);

                    if (soapHeaderException.Message.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EULA_ACCEPTANCE_REQUIRED"), StringComparison.OrdinalIgnoreCase))
                    {
                        wsbException.ErrorCode = "IL_3_001_001";
                    }
                    else
                    {
                        wsbException.ErrorCode = "IL_3_001_004";
                    }
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + soapHeaderException.Message, soapHeaderException);

                    // Substring matches are tried in order, so a message that contains both the
                    // temporary-password text and the expired-password text gets IL_3_001_002.
                    // Both settings must exist, because Contains throws ArgumentNullException for
                    // a null argument.
                    if (soapHeaderException.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_TEMP_PASSWORD")))
                    {
                        wsbException.ErrorCode = "IL_3_001_002";
                    }
                    else if (soapHeaderException.Message.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EXPIRED_PASSWORD")))
                    {
                        wsbException.ErrorCode = "IL_3_001_003";
                    }
                    else
                    {
                        wsbException.ErrorCode = "IL_3_001_999";
                    }

                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_MULTI_LOGON_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + soapHeaderException.Message, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_005";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_RESET_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + soapHeaderException.Message, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_007";
                }
                else
                {
                    // Any fault code not listed above falls back to the generic IL_3_001_999, with
                    // the fault message appended to the text.
                    wsbException = new LoginException("Login Failure:" + soapHeaderException.Message, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_999";

                }
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
            catch (WebException webException)
            {
                // Network-level failures are rethrown as they are, with no HandleException call,
                // so they reach the caller as a WebException and not as a LoginException.
                throw webException;
            }
            catch (Exception exception)
            {
                // Any other exception from the call is wrapped in a LoginException with
                // IL_3_001_999, and the original is kept as the inner exception.
                LoginException wsbException = new LoginException("Login Failure", exception);
                wsbException.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
        }      
    }
}
