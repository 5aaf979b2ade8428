/*
 * Downloads one attachment through the attachment MIME service, given a parent, attachment and
 * workspace URI. DownloadAttachment stores the three URIs in fields, then calls the inherited
 * performWebServiceOperation and returns its boolean. performOperation reads the attachment URI
 * from those fields, so they must be set before that call. When the current context has a proxy,
 * it is written onto the MIME service object held by the shared WebserviceObjectsClass. SOAP
 * header faults are turned into typed application exceptions, which are logged, handled and thrown
 * again.
 */
using System;


using System.Xml.Serialization;

using System.Web.Services.Protocols;
using System.Web.Services;


using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXDownloadAttachment : WSBBaseCommunication
    {

        private string m_parentURI;
        private string m_attachmentURI;
        private string m_workspaceURI;
        /// <summary>
        /// Holds the service proxies and their call contexts. The proxy, redirect and timeout
        /// settings made in performOperation are written onto its MIME service object and stay
        /// there after the call.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObjectsClass;
        
        public FiveXDownloadAttachment(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        internal bool DownloadAttachment(string p_parentURI, string p_attachmentURI, string p_workspaceURI)
        {
            bool isAttachmentDownload = true;
            // The catch rethrows every exception, so the caller either receives the boolean from
            // performWebServiceOperation or sees the exception itself.
            try
            {
                m_parentURI = p_parentURI;
                m_attachmentURI = p_attachmentURI;
                m_workspaceURI = p_workspaceURI;

                isAttachmentDownload = performWebServiceOperation();
            }
            catch (Exception ex)
            {
                isAttachmentDownload = false;
                throw ex;
            }
            return isAttachmentDownload;
        }
      
        protected override void performOperation()
        {
            try
            {
                // Both checks guard the chained access. With no context, or a context without a
                // proxy, the service object keeps whatever Proxy it already had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetattachmentServiceMIMEObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                AttachmentMIMEService.AttachmentServiceMIME attachmentWebService = m_webserviceObjectsClass.GetattachmentServiceMIMEObject;

              

                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetattachmentServiceMIMEObject.Url + " (Webmethod Name: uploadAttachment)",
                                LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);


                // Lets the underlying HTTP client follow redirects from the service instead of
                // stopping at them.
                attachmentWebService.AllowAutoRedirect = true;
                // Copies the inherited Timeout onto the service object for this request.
                attachmentWebService.Timeout = Timeout;
                // The request sends the attachment service's call context and the attachment URI
                // taken from the field.
                attachmentWebService.downloadAttachment(m_webserviceObjectsClass.attachmentServiceILContext, m_attachmentURI);

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Code.Name is the local name of the SOAP fault code. Either session fault maps to
                // SessionExpiredException and the permission fault maps to PermissionException.
                // Every other name, including a private-content fault, becomes
                // WSBSoapHeaderException with a code converted from the fault name.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exception = new SessionExpiredException("Session Expired.", soapHeaderException);
                    exception.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized to create publication for any workspace.", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // The new exception is given the original fault, logged, passed to
                // ILCException.HandleException and then thrown, so the caller must still catch it.
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdatePublication.performOperation with Exception  " + exception.Message,
                                LogMessageType.ERROR, LogMessagePriority.LOW);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }
    }
}
