/*
 * Sends alert data through the alert service and returns the string array the service gives back.
 * sendAlert stores the apiAlertData in a field, calls the inherited performWebServiceOperation,
 * and returns returnAlertData, which performOperation fills. The alert service object and its
 * context come from the same WebserviceObjectsClass members that FiveXPrepareAlert reads, so the
 * output of prepareAlert has the type needed here. SOAP header faults become session, permission
 * or generic header exceptions and are rethrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    public class FiveXSendAlert : WSBBaseCommunication
    {
        /// <summary>
        /// Null until performOperation assigns the service's reply.
        /// </summary>
        private string[] returnAlertData;
        private PlatformX5WebProxies.AlertService.apiAlertData alertData;

        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXSendAlert(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Sends the alert.
        /// </summary>
        /// <returns>The result returned by the alert service.</returns>
        internal string[] sendAlert(PlatformX5WebProxies.AlertService.apiAlertData p_alertData)
        {
            // Stored for performOperation, which takes no parameters, so the input can reach the
            // service call only through this field.
            alertData = p_alertData;
            performWebServiceOperation();
            return returnAlertData;

        }
        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetalertServiceObject.Url + " (Webmethod Name: sendAlert)", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetalertServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                // The stored alert data is passed as it is, with no null check here.
                returnAlertData = m_webserviceObjectsClass.GetalertServiceObject.sendAlert(m_webserviceObjectsClass.alertServiceILContext, alertData);
            }
            catch (SoapHeaderException e)
            {
                ILCBaseApplicationException newedilcexception;
                // Fault names are compared in order. Session-invalid or session-not-found gives
                // SessionExpiredException with IL_3_002_001, and the permission fault gives
                // PermissionException with IL_3_003_003. Any other name, including the
                // private-content one, gets a code from ConvertWSBErrorCode.
                if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    newedilcexception = new SessionExpiredException("Session Expired.", e);
                    newedilcexception.ErrorCode = "IL_3_002_001";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized to create publication for any workspace.", e);
                    newedilcexception.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    newedilcexception = new WSBSoapHeaderException("Soap Header Error.", e);
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(e.Code.Name, e.Code.Name, ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXSendAlert.performOperation with Exception  " + newedilcexception.Message, LogMessageType.DEBUG, LogMessagePriority.LOW);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }
    }

}
