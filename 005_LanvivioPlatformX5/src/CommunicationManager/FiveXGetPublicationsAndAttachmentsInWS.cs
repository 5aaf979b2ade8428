/*
 * Retrieves the publications, with their attachments, for one workspace from the publication web
 * service. GetPublicationsWithAttachments stores the workspace URI, runs the inherited
 * performWebServiceOperation and returns publicationDataList. performOperation fills that field by
 * calling getPublicationsAndAttachmentsInWorkspace with the publication service context, the URI
 * and the literal "current". SOAP header faults are translated by fault name into session,
 * permission or generic exceptions with error codes, then logged, handed to HandleException and
 * thrown. The URI must be in its field before the operation runs, since performOperation reads it
 * from there.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class is used to get list of publications and attachments for the given workspaceUri.
    /// </summary>
    internal class FiveXGetPublicationsAndAttachmentsInWS : WSBBaseCommunication
    {
        /// <summary>
        /// Set by GetPublicationsWithAttachments and read by performOperation; it keeps the last
        /// URI between calls.
        /// </summary>
        private string m_WorkspaceURI;
        /// <summary>
        /// Starts null and is replaced only by a successful web call, so a caller can receive null.
        /// </summary>
        private apiPublicationPartial[] publicationDataList = null;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXGetPublicationsAndAttachmentsInWS(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// This method gets the list of publications and attachments for the given workspaceUri.
        /// </summary>
        /// <param name="p_workspaceUri">Workspace URI</param>
        /// <returns>Array of apiPublicationPartial</returns>
        internal apiPublicationPartial[] GetPublicationsWithAttachments(string p_workspaceUri)
        {
            // Assigned before performWebServiceOperation because performOperation takes the URI
            // from this field; it is not validated.
            m_WorkspaceURI = p_workspaceUri;
            performWebServiceOperation();
            return publicationDataList;
        }
        /// <summary>
        /// This method calls the web method inside a try catch block and handles all exceptions with proper exception codes and messages.
        /// It calls getPublicationsAndAttachmentsInWorkspace(publicationServiceContext, m_WorkspaceURI,"current") web method.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // Logs the URL at Verbose level before any proxy is applied.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationsWithAttachmentsInWorkspace)", LogMessageType.Verbose);

                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // Skipped when there is no current context or no proxy, leaving the client's
                    // existing Proxy in place.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // The third argument is always the fixed string "current"; the service's array is
                // stored unchanged.
                publicationDataList = m_webserviceObjectsClass.GetpublicationServiceObject.getPublicationsAndAttachmentsInWorkspace(m_webserviceObjectsClass.publicationServiceILContext, m_WorkspaceURI, "current");
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SOAP header faults are mapped; any other exception leaves this method as it
                // is.
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized", soapHE);
                    // Example: a fault whose name equals ERROR_CODE_PERMISSION_EXCEPTION is thrown
                    // as a PermissionException with ErrorCode IL_3_003_003.
                    customException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized", soapHE);
                    customException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    customException = new WSBSoapHeaderException("Soap Header Error.", soapHE);
                    // Every fault name not matched above ends here; ConvertWSBErrorCode receives
                    // the name twice and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }

                // Logged at Exception type and High priority, then passed to HandleException
                // before the throw.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetPublicationsAndAttachmentsInWS.performOperation with Exception " + customException.Message, LogMessageType.Exception, LogMessagePriority.High);
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
