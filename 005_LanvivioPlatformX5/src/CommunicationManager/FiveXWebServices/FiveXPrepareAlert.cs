/*
 * Asks the alert service to prepare alert data for a resource URI and an event type. prepareAlert
 * copies both strings into fields, calls the inherited performWebServiceOperation, and then
 * returns returnAlertData. performOperation sets that field from the service's prepareAlert, using
 * the alert-service context held by the shared WebserviceObjectsClass. The returned apiAlertData
 * has the same proxy type that FiveXSendAlert.sendAlert accepts. SOAP header faults are wrapped
 * and rethrown as application exceptions.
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
    public class FiveXPrepareAlert : WSBBaseCommunication
    {
        private string resourceURI;
        private string eventType;
        /// <summary>
        /// Null until performOperation assigns it; each call replaces it.
        /// </summary>
        private PlatformX5WebProxies.AlertService.apiAlertData returnAlertData;

        private WebserviceObjectsClass m_webserviceObjectsClass;

        /// <summary>
        /// Keeps the shared objects holder. The alert service object and its context are read from
        /// the holder each time the operation runs, not here.
        /// </summary>
        public FiveXPrepareAlert(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Prepares the alert for a resource and event type.
        /// </summary>
        /// <returns>The prepared alert data.</returns>
        internal PlatformX5WebProxies.AlertService.apiAlertData prepareAlert(string p_resourceURI, string p_evenType)
        {
            resourceURI = p_resourceURI;
            eventType = p_evenType;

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
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetalertServiceObject.Url + " (Webmethod Name: prepareAlert)", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is reassigned on every run whenever a context proxy exists, so a
                    // change to the current context's proxy applies to the next call.
                    m_webserviceObjectsClass.GetalertServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                returnAlertData = m_webserviceObjectsClass.GetalertServiceObject.prepareAlert(m_webserviceObjectsClass.alertServiceILContext, resourceURI, eventType);
            }
            catch (SoapHeaderException e)
            {
                ILCBaseApplicationException newedilcexception;
                // Only two fault families are mapped here: the session faults and the general
                // permission fault. There is no private-content branch, so that fault ends in the
                // WSBSoapHeaderException branch with a converted code.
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
                    // The fault name is passed as both of the first two arguments, with
                    // LEGACY_ERROR as the destination.
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(e.Code.Name, e.Code.Name, ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUserData.performOperation with Exception  " + newedilcexception.Message, LogMessageType.DEBUG, LogMessagePriority.LOW);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }
    }

}
