/*
 * Lists the users who belong to one group within a workspace, using the user web service.
 * getUsersFromGroupInWorkspace records the workspace and group URIs, runs
 * performWebServiceOperation and returns the apiUserPartial array that performOperation stored.
 * performOperation sets the context proxy when present and sends the request with the shared
 * user-service context. SOAP header faults are mapped to application exceptions with error codes,
 * passed to ILCException.HandleException and rethrown.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetUsersFromGroupInWorkspace : WSBBaseCommunication
    {
        /// <summary>
        /// Last result from the service, returned unchanged; it is null before any call completes.
        /// </summary>
        private apiUserPartial[] users;
        private string m_GroupURI;
        private string m_WorkspaceURI;
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        public FiveXgetUsersFromGroupInWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Arguments arrive workspace first and group second, but the service call takes them group
        /// first, so keep the two orders apart when changing either.
        /// </summary>
        internal apiUserPartial[] getUsersFromGroupInWorkspace(string p_workspaceURI, string p_groupURI)
        {
            m_WorkspaceURI = p_workspaceURI;
            m_GroupURI = p_groupURI;
            performWebServiceOperation();
            return users;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getUsersFromGroupInWorkspace)", LogMessageType.Informational, LogMessagePriority.Low);
                // The proxy is replaced only when the context and its proxy both exist.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The group URI goes before the workspace URI here, after the shared user-service
                // context.
                users = m_webserviceObjectsClass.GetuserServiceObject.getUsersFromGroupInWorkspace(m_webserviceObjectsClass.userServiceILContext, m_GroupURI, m_WorkspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Either session fault code name yields SessionExpiredException with IL_3_002_001.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // A plain permission fault gets IL_3_003_003; a private-content fault gets
                    // IL_3_003_005 in the next branch.
                    e = new PermissionException("User not authorized to create publication for any workspace.", we);
                    e.ErrorCode = "IL_3_003_003";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other code name is converted for FiveXATService, and the same name is
                    // passed as both source arguments.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);

                }
                // The log uses the new exception's message, so the mapped text is recorded rather
                // than the raw fault.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUsersFromGroupInWorkspace.performOperation with Exception  " + e.Message, LogMessageType.Informational, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault remains the inner exception; exceptions other than
                // SoapHeaderException are not caught here.
                throw e;
            }
        }
    }
}
