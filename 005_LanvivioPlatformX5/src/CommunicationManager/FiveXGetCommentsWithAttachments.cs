/*
 * Retrieves the comments with attachments in one workspace from the comment web service.
 * getCommentsWithAttachments stores the workspace URI in a field, runs the inherited
 * performWebServiceOperation and returns commentDataList, which performOperation fills by calling
 * getCommentsWithAttachmentsInWorkspace with the comment service context, that URI and the literal
 * "all". A SOAP header fault is turned into a session, permission or generic exception with an
 * error code, then logged, handed to HandleException and thrown. Input and result both live in
 * fields, so the URI must be set before the operation runs.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class is used to get all the comments with attachments.
    /// </summary>
    public class FiveXGetCommentsWithAttachments : WSBBaseCommunication
    {
        /// <summary>
        /// Read by performOperation, so getCommentsWithAttachments must assign it before
        /// performWebServiceOperation.
        /// </summary>
        private string m_WorkspaceURI;
        /// <summary>
        /// Written only on a successful call; a new instance returns null until then.
        /// </summary>
        private apiCommentData[] commentDataList;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        public FiveXGetCommentsWithAttachments(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// This method gets all the comments with attachments.
        /// Inputs:
        ///     Workspace URI
        /// </summary>
        /// <param name="p_workspaceUri">workspace uri</param>
        /// <returns>Array of apiCommentData.</returns>
        internal apiCommentData[] getCommentsWithAttachments(string p_workspaceUri)
        {
            // Stored without a null or format check; whatever is passed goes straight to the web
            // method.
            m_WorkspaceURI = p_workspaceUri;
            performWebServiceOperation();
            return commentDataList;
        }

        /// <summary>
        /// This method calls the web method getCommentsWithAttachmentsInWorkspace().
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The URL is logged at Verbose level before the proxy is applied.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetcommentServiceObject.Url + " (Webmethod Name: getCommentsWithAttachments)", LogMessageType.Verbose);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // Applied only when the current context has a proxy; otherwise the client
                    // keeps its earlier Proxy value.
                    m_webserviceObjectsClass.GetcommentServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                
                // The third argument is always the fixed string "all", and the service's array is
                // stored unchanged, including null or empty.
                commentDataList = m_webserviceObjectsClass.GetcommentServiceObject.getCommentsWithAttachmentsInWorkspace(m_webserviceObjectsClass.commentServiceILContext, m_WorkspaceURI, "all");
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SoapHeaderException is translated; other exceptions from the try block pass
                // through as they are.
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Example: a fault named as ERROR_CODE_PERMISSION_EXCEPTION becomes a
                    // PermissionException with ErrorCode IL_3_003_003.
                    customException = new PermissionException("User not authorized", soapHE);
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
                    // Unmatched fault names get their code from ConvertWSBErrorCode, given the
                    // name twice and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }
                // Logged as an Exception message with High priority, then passed to
                // HandleException before the throw.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetCommentsInWorkspace.performOperation with Exception  " + customException.Message, LogMessageType.Exception, LogMessagePriority.High);
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
