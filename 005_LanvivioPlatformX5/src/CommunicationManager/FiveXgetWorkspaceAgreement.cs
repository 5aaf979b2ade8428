/*
 * Retrieves a workspace's agreement data as an apiSplashPageData from the workspace web service.
 * GetWorkspaceAgreement stores the URI, runs performWebServiceOperation and returns what
 * performOperation placed in retVal. The request uses the shared workspace-service context and,
 * when available, the current context's proxy. SOAP header faults are converted into application
 * exceptions with error codes, passed to ILCException.HandleException and thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXGetWorkspaceAgreement : WSBBaseCommunication
    {
        private string m_workspaceURI;
        private WebserviceObjectsClass m_WebserviceObjectsClass;
        /// <summary>
        /// Result of the last request, returned as the service gave it; it is null before any call
        /// completes.
        /// </summary>
        private apiSplashPageData retVal;
        public FiveXGetWorkspaceAgreement(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }
        /// <summary>
        /// The URI and the result are held in fields, so calls on one instance should not overlap.
        /// </summary>
        internal apiSplashPageData GetWorkspaceAgreement(string p_WorkspaceUri)
        {
            m_workspaceURI = p_WorkspaceUri;
            performWebServiceOperation();
            return retVal;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_WebserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: needWorkspaceAgreement)", LogMessageType.Informational, LogMessagePriority.Low);
                // Both the current context and its proxy must exist before CurrentProxy is read;
                // otherwise the service's proxy is left as it is.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_WebserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // Only the workspace URI is sent, together with the shared workspace-service
                // context.
                retVal = m_WebserviceObjectsClass.GetworkspaceServiceObject.getWorkspaceAgreement(m_WebserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Fault code names decide the mapping, and both session-related names map to
                // SessionExpiredException with IL_3_002_001.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Both permission branches use the same message; only the codes IL_3_003_003
                    // and IL_3_003_005 differ.
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_003";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other code name is converted for FiveXATService and passed as both
                    // source arguments.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);

                }
                // The log uses the mapped exception's message.
                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + e.Message, LogMessageType.Informational, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault is kept as the inner exception; exceptions of other types leave
                // the method unchanged.
                throw e;
            }
        }
    }
}
