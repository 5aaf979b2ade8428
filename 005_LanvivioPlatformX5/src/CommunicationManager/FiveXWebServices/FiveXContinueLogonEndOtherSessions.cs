/*
 * Continues a pending logon by asking the session service to end the user's other sessions, and
 * returns the resulting ilLogonFlowContext. ContinueUserLogonEndOtherSessions invokes the
 * inherited performWebServiceOperation and then returns the logonFlowContext field, which the
 * performOperation override fills. The request carries only the sessionServiceILContext held by
 * the shared WebserviceObjectsClass, so that object must already hold the context of the logon
 * being continued. SOAP faults are mapped to session-expired, permission or generic SOAP-header
 * exceptions, each with its error code.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    class FiveXContinueLogonEndOtherSessions : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        ilLogonFlowContext logonFlowContext = null;

        public FiveXContinueLogonEndOtherSessions(WebserviceObjectsClass p_WebserviceObjectsClass)
        { 
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// Takes no arguments; everything the service call needs comes from
        /// m_webserviceObjectsClass.
        /// </summary>
        internal ilLogonFlowContext ContinueUserLogonEndOtherSessions()
        {
            ILCLogging.HandleLogging("Entering Method: ContinueUserLogonEndOtherSessions", LogMessageType.Information, LogMessagePriority.Medium);
            try
            {
                performWebServiceOperation();
                ILCLogging.HandleLogging("Exiting Method: ContinueUserLogonEndOtherSessions", LogMessageType.Information, LogMessagePriority.Medium);
                return logonFlowContext;
            }
            catch (WebServiceCommunicationException WSCE)
            {
                ILCException.HandleException(WSCE);
                throw WSCE;
            }
        }
        protected override void performOperation()
        {
            try
            {
                // Reset to a new empty object so that a context from an earlier call is not
                // returned again; the service result then replaces it.
                logonFlowContext = new ilLogonFlowContext();
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url +
                 " (Webmethod Name: ContinueUserLogonEndOtherSessions)", LogMessageType.Activity, LogMessagePriority.Medium);

                logonFlowContext = m_webserviceObjectsClass.GetsessionServiceObject.continueUserLogonEndOtherSessions(m_webserviceObjectsClass.sessionServiceILContext);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                // Only SOAP faults are translated here; any other exception leaves
                // performOperation without a new error code.
                ILCBaseApplicationException wsbException;

                // An invalid session and a missing session are reported the same way, as a
                // SessionExpiredException with IL_3_002_001.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    wsbException = new SessionExpiredException("Session Expired.", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    wsbException = new PermissionException("User not authorized to create publication for any workspace.", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    wsbException = new PermissionException("User not authorized", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    wsbException = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    // Fault codes not listed above are converted by
                    // CommonUtilities.ConvertWSBErrorCode, which gets the fault code name as both
                    // of its first arguments and PlatformInternal as the destination.
                    wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.PlatformInternal);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXContinueLogonEndOtherSessions.performOperation with Exception " + wsbException.Message, LogMessageType.Information, LogMessagePriority.Low);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
        }
    }
}
