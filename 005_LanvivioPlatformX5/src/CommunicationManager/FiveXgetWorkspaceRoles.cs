/*
 * Retrieves the roles defined for a workspace as an apiRolePartial array from the workspace web
 * service. getWorkspaceRoles stores the workspace URI, runs performWebServiceOperation and returns
 * the array that performOperation last stored in workspaceRolesList. performOperation applies the
 * current context's proxy when present and calls the service with the shared workspace-service
 * context. SOAP header faults are mapped to session, permission or general header exceptions,
 * logged at error level, passed to ILCException.HandleException and thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.CommunicationManager;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetWorkspaceRoles : WSBBaseCommunication
    {
        private string m_workspaceURI;
         WebserviceObjectsClass m_webserviceObjectsClass = null;
        /// <summary>
        /// Last result from the service, returned unchanged; it is null before any call completes.
        /// </summary>
        private apiRolePartial[] workspaceRolesList;

        public FiveXgetWorkspaceRoles(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// The URI and the result live in fields, so one instance should handle one call at a time.
        /// </summary>
        internal apiRolePartial[] getWorkspaceRoles(string p_workspaceURI)
        {
            this.m_workspaceURI = p_workspaceURI;
            performWebServiceOperation();
            return workspaceRolesList;
        }

         protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: getWorkspaceRoles)", LogMessageType.Informational, LogMessagePriority.Low);
                // The proxy is set only when the context and its proxy both exist; otherwise the
                // service keeps its current one.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // Only the workspace URI is sent, after the shared workspace-service context.
                workspaceRolesList = m_webserviceObjectsClass.GetworkspaceServiceObject.getWorkspaceRoles(m_webserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Both session-related fault code names give SessionExpiredException with
                // IL_3_002_001.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Permission faults give IL_3_003_003, and private-content faults give
                    // IL_3_003_005 in the next branch, with the same message.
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
                    // Unlisted code names are converted for the FiveXATService destination.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);

                }

                // The log uses the mapped exception's message at error level.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetWorkspaceRoles.performOperation with Exception  " + e.Message, LogMessageType.Error, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault remains the inner exception; other exception types are not caught
                // here.
                throw e;
            }
        }
    }
}
