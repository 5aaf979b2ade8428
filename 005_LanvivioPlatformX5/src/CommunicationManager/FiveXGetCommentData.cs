/*
 * Fetches the data of a single comment for viewing. getCommentData stores the comment URI in a
 * field, calls the inherited performWebServiceOperation, and returns the commentData field.
 * performOperation fills that field from the comment service's getCommentForView. Before the
 * request, the current context's proxy, when present, is copied onto the shared comment service
 * object. SOAP header faults are mapped to session, permission or generic application exceptions
 * and rethrown.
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
    public class FiveXGetCommentData : WSBBaseCommunication
    {

        //Used to set the value of commentId of comment of which comment data is to be fetched
        private string m_CommentURI;
        /// <summary>
        /// Stays null until performOperation stores a result, so getCommentData returns null if no
        /// call ever assigned it. An earlier result stays here until a later call replaces it.
        /// </summary>
        private apiCommentData commentData = null;
        private WebserviceObjectsClass m_webserviceObjectsClass;


        public FiveXGetCommentData(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }


        internal apiCommentData getCommentData(string p_commentUri)
        {
            // The URI must be stored before the base routine runs, because performOperation reads
            // it from this field rather than from a parameter.
            m_CommentURI = p_commentUri;
            performWebServiceOperation();

            return commentData;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetcommentServiceObject.Url + " (Webmethod Name: getCommentData)",
                              LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);
                
                // Without a context or its proxy, the comment service object keeps its existing
                // Proxy setting.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetcommentServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
               

                // Sends the comment service's call context from the shared objects together with
                // the stored URI.
                commentData = m_webserviceObjectsClass.GetcommentServiceObject.getCommentForView(m_webserviceObjectsClass.commentServiceILContext, m_CommentURI);

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Four fault names are recognised. Both session faults give the same code. The
                // permission fault and the private-content fault both give PermissionException,
                // but with different codes. Anything else becomes WSBSoapHeaderException with a
                // code converted from the fault name.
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

                // Only SoapHeaderException is translated here; any other exception leaves
                // performOperation as it was thrown.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetCommentsInWorkspace.performOperation with Exception  " + exception.Message,
                                LogMessageType.ERROR, LogMessagePriority.HIGH);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }

    }
}
