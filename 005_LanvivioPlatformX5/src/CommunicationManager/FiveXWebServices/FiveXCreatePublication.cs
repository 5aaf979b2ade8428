/*
 * Creates a publication through the publication web service and returns the service's record of
 * it, turning SOAP header faults into typed application exceptions. createPublication stores its
 * arguments in fields, runs the inherited performWebServiceOperation, and then returns the field
 * that performOperation fills from the reply. Because arguments and result pass through instance
 * fields, each call overwrites the values of the previous one. performOperation logs the service
 * URL, applies the current context's proxy when one exists, and calls the service with the shared
 * publication-service context.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    /// <summary>
    /// X5WS.createPublication
    /// </summary>
    internal class FiveXCreatePublication : WSBBaseCommunication
    {
        /// <summary>
        /// Set by performOperation from the createPublication reply and returned unchanged by
        /// createPublication.
        /// </summary>
        private apiPublicationData returnPublicationData;
        private apiPublicationData m_publicationData;
        private apiPermissionData[] m_permissionData;
        
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXCreatePublication(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Both arguments are passed to the service as given, with no null or empty checks here.
        /// </summary>
        internal apiPublicationData createPublication(apiPublicationData p_publicationData, apiPermissionData[] p_permissionData)
        {
            m_publicationData = p_publicationData;
            m_permissionData = p_permissionData;

            performWebServiceOperation();

            return returnPublicationData;
        }

        protected override void performOperation()
        {
            try
            {
                //Logging webservice
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: UpdatePublication)", LogMessageType.Inforamtion, LogMessagePriority.High);
                // The proxy is replaced only when both a current context and its proxy exist;
                // otherwise the service object keeps the proxy it already has.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                returnPublicationData = m_webserviceObjectsClass.GetpublicationServiceObject.createPublication(m_webserviceObjectsClass.publicationServiceILContext, m_publicationData, m_permissionData);
            }
            catch (SoapHeaderException ilcex)
            {
                ILCBaseApplicationException ile;
                // Fault code names map to fixed error codes: an invalid or missing session gives
                // SessionExpiredException with IL_3_002_001, a permission fault gives IL_3_003_003
                // and a private-content permission fault gives IL_3_003_005.
                if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ile = new SessionExpiredException("Session Expired.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_002_001";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_003";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    ile = new WSBSoapHeaderException("Soap Header Error.", (Exception)ilcex);
                    // Any other fault code is converted by CommonUtilities.ConvertWSBErrorCode,
                    // which receives the fault code name as both of its first two arguments.
                    ile.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXCreatePublication.performOperation with Exception  " + ile.Message, LogMessageType.Inforamtion, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                // Only SoapHeaderException is translated here, and the original fault is kept as
                // the inner exception. Other exceptions from the call leave this method unchanged.
                throw ile;
            }
        }
    }
}
