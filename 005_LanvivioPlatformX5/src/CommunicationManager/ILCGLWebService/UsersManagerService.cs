/*
 * Sends one user management request through the syncUsers call of the user manager proxy and hands
 * back the response. ManageUsers stores the request in a field and starts the base class's
 * performWebServiceOperation. The override performOperation reads that field, makes the call and
 * stores the result for ManageUsers to return. Request and response pass through instance fields,
 * so one instance serves one call at a time.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService;

namespace Lanvivio.Platform.X5.CommunicationManager.ILCGLWebService
{
    /// <summary>
    /// Sends the user additions, updates and removals of one request to the CGL user manager service.
    /// </summary>
    internal class UsersManagerService : WSBBaseCommunication
    {
        /// <summary>
        /// Set by ManageUsers before the call starts, because performOperation takes no parameters
        /// and reads it from here.
        /// </summary>
        private UserManagementRequest m_request;
        private UserManagementResponse m_response;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public UsersManagerService(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Returns the service response, with one result per user in the order they were sent.
        /// </summary>
        internal UserManagementResponse ManageUsers(UserManagementRequest p_request)
        {
            m_request = p_request;
            performWebServiceOperation();
            // If performOperation did not assign m_response, this returns whatever an earlier call
            // left, or null on a first call.
            return m_response;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetUserManagerServiceObject.Url + " (Webmethod Name: syncUsers)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                // When the current context has a proxy, it replaces the one on the service object.
                // Without a context or a proxy, the object keeps its own setting.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetUserManagerServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                m_response = m_webserviceObjectsClass.GetUserManagerServiceObject.syncUsers(m_request);
            }
            catch (SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // The fault code name picks the exception. Either session code gives
                // SessionExpiredException and the permission code gives PermissionException. Any
                // other code becomes WSBSoapHeaderException, with an error code converted from the
                // name.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name);
                }
                ILCLogging.HandleLogging("Exiting Method: UsersManagerService.performOperation with Exception  " + e.Message, LogMessageType.Error, LogMessagePriority.Initial);
                // The mapped exception is logged and handled, then still thrown. Faults other than
                // SoapHeaderException are not caught here and reach the caller unchanged.
                ILCException.HandleException(e, LogMessageType.Error);
                throw e;
            }
        }
    }
}
