/*
 * Fetches the users of a workspace from the user web service. getUsersFromWorkspace stores the
 * workspace URI, runs performWebServiceOperation and returns the apiUserPartial array that
 * performOperation last stored. performOperation picks up the context proxy when one exists and
 * calls the service with the shared user-service context. SOAP header faults are mapped to
 * session, permission or general header exceptions, logged, passed to ILCException.HandleException
 * and thrown.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetUsersFromWorkspace : WSBBaseCommunication
    {
        /// <summary>
        /// Last result from the service, passed back unchanged; it is null before any call
        /// completes.
        /// </summary>
        private apiUserPartial[] users;
        private string m_WorkspaceURI;
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        public FiveXgetUsersFromWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// The URI and the result are instance fields, so one instance should not serve overlapping
        /// calls.
        /// </summary>
        internal apiUserPartial[] getUsersFromWorkspace(string p_workspaceURI)
        {
            m_WorkspaceURI = p_workspaceURI;
            performWebServiceOperation();
            return users;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getUsersFromWorkspace)", LogMessageType.Informational, LogMessagePriority.Low);
                // The proxy is set only when the context and its proxy are both present; otherwise
                // the existing one is used.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // Only the workspace URI is sent, after the shared user-service context.
                users = m_webserviceObjectsClass.GetuserServiceObject.getUsersFromWorkspace(m_webserviceObjectsClass.userServiceILContext, m_WorkspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Matching is done on the SOAP fault code name, and both session-related names map
                // to SessionExpiredException with IL_3_002_001.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Permission faults give IL_3_003_003, and private-content faults give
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
                    // Unlisted code names are converted for FiveXATService, with the name passed
                    // twice.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);

                }

                // The log uses the mapped exception's message, not the SOAP fault's.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUsersFromWorkspace.performOperation with Exception  " + e.Message, LogMessageType.Informational, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault remains reachable as the inner exception; other exception types
                // pass through uncaught.
                throw e;
            }
        }
    }
}
