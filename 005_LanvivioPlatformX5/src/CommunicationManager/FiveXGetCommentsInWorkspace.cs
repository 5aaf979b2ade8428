/*
 * Lists the comments of one workspace as partial comment records. getCommentsInWorkspace stores
 * the workspace URI, runs the inherited performWebServiceOperation and returns the commentDataList
 * field that performOperation fills from the comment service. Before the request, the current
 * context's proxy, if any, is set on the shared comment service object. SOAP header faults are
 * translated into session, permission or generic exceptions, then logged, handled and thrown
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
using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
using Lanvivio.Common.Utilities.WSBException.CustomException;


namespace Lanvivio.Platform.X5.CommunicationManager
{
    public class FiveXGetCommentsInWorkspace : WSBBaseCommunication
    {

        //URi to get comment in a workspace
        private string m_WorkspaceURI;

        //comment data object
        private apiCommentPartial[] commentDataList = null;
        /// <summary>
        /// Supplies both the comment service object and its call context; setting Proxy below
        /// changes that shared object.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXGetCommentsInWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
             
        }


        internal apiCommentPartial[] getCommentsInWorkspace(string p_workspaceUri)
        {
            // Must be set before performWebServiceOperation, since performOperation takes the
            // workspace URI only from this field.
            m_WorkspaceURI = p_workspaceUri;
            performWebServiceOperation();

            // Returns null if no call has stored a list. A list from an earlier call stays in the
            // field until a later successful call replaces it.
            return commentDataList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetcommentServiceObject.Url + " (Webmethod Name: getPublicationsInWorkspace)",
                               LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);

                // If there is no context or no proxy, the service object is left with its previous
                // Proxy.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetcommentServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                

                // The fixed string "all" is passed as the third argument on every call, so callers
                // cannot change that argument through this class.
                commentDataList = m_webserviceObjectsClass.GetcommentServiceObject.getCommentsInWorkspace(m_webserviceObjectsClass.commentServiceILContext, m_WorkspaceURI, "all");

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Both session fault names give SessionExpiredException. The permission and
                // private-content faults each give PermissionException with their own code. Any
                // other fault name is converted into a code for a WSBSoapHeaderException.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exception = new SessionExpiredException("Session Expired.", soapHeaderException);
                    exception.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // The translated exception is logged at high priority, handed to
                // ILCException.HandleException and then rethrown to the caller.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetCommentsInWorkspace.performOperation with Exception  " + exception.Message,
                                LogMessageType.ERROR, LogMessagePriority.HIGH);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }
        }

    }
}
