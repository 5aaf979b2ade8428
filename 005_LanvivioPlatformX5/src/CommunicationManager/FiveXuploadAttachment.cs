/*
 * Uploads a file as an attachment through the MIME attachment service and returns the URI the
 * server assigns to it. uploadAttachment stores its arguments in fields and calls
 * performWebServiceOperation. It then copies m_newAttachURI, which performOperation sets from the
 * service reply, into its out parameter. Session and permission SOAP faults become typed
 * exceptions with error codes and are rethrown.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// class implements call to methods of service web object - attachmentServiceMIME
    /// </summary>
    internal class FiveXuploadAttachment : WSBBaseCommunication
    {
        //declaring variables
        private string m_parentURI;
        private string m_filePath;
        private string m_fileName;
        /*                 received data                 */

        private string m_workspaceURI;
        /*                 Sent data                 */

        private string m_newAttachURI;

        /// <summary>
        /// Supplies the attachment service proxy and the attachment service context sent with the
        /// upload.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXuploadAttachment(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        //Function to Upload Attachment
        /*
         * Description :
         * parentURI : Whether to create a top-level container, or whether it is a child of another container.
         * filePath : name of the file being uploaded including the specified extension.
         * filename : Name of the file Optionally including extension if its doesn't exist in filePath
         */
        internal void uploadAttachment(string p_parentURI, string p_filePath, string p_fileName, string p_workspaceURI, out string p_newAttachURI)
        {
            m_parentURI = p_parentURI;
            m_filePath = p_filePath;
            m_fileName = p_fileName;

            m_workspaceURI = p_workspaceURI;

            performWebServiceOperation();
            // If performWebServiceOperation throws, this line is not reached and the method exits
            // by exception.
            p_newAttachURI = m_newAttachURI;
        }

        /*
       * Override function to handle the web service call
       */
        protected override void performOperation()
        {
            try
            {
                // When the current context has a proxy configured, the attachment service is
                // routed through it before the upload.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetattachmentServiceMIMEObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                AttachmentServiceMIME attachmentServiceMIMEObject = m_webserviceObjectsClass.GetattachmentServiceMIMEObject;
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetattachmentServiceMIMEObject.Url +
                                         " (Webmethod Name: uploadAttachment)", LogMessageType.Timing, LogMessagePriority.SystemLevel);

                // The service object is the one held by m_webserviceObjectsClass, so redirect
                // following and the Timeout value set here stay on it after this call.
                attachmentServiceMIMEObject.AllowAutoRedirect = true;
                attachmentServiceMIMEObject.Timeout = Timeout;
                // Arguments go to the service in the order file path, file name, parent URI. The
                // returned string is kept as the new attachment's URI.
                m_newAttachURI = attachmentServiceMIMEObject.uploadAttachment(m_webserviceObjectsClass.attachmentServiceILContext, m_filePath, m_fileName, m_parentURI);

            }
            catch (SoapHeaderException soapheaderexception)
            {
                ILCBaseApplicationException ilcex = null;
                // Session codes map to SessionExpiredException with IL_3_002_001, and the
                // permission code maps to IL_3_003_003. Other codes go through
                // ConvertWSBErrorCode. Exceptions that are not SOAP header faults pass out
                // unchanged.
                if ((soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION)) ||
                    (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION)))
                {
                    ilcex = new SessionExpiredException("Session Expired.", soapheaderexception);
                    ilcex.ErrorCode = "IL_3_002_001";
                }
                else if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ilcex = new PermissionException("User not authorized to create publication for any workspace.", soapheaderexception);
                    ilcex.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    ilcex = new WSBSoapHeaderException("Soap Header Error.", soapheaderexception);
                    ilcex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapheaderexception.Code.Name, soapheaderexception.Code.Name);
                }               
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdatePublication.performOperation with Exception  " + ilcex.Message, LogMessageType.Error, LogMessagePriority.SystemLevel);
                ILCException.HandleException(ilcex, LogMessageType.Error);
                throw ilcex;
            }
        }
    }
}
