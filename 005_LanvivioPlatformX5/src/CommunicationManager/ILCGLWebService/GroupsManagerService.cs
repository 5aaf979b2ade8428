/*
 * Sends a group management request to the group manager web service and returns its response.
 * ManageGroups stores the request in a field and calls the base class's
 * performWebServiceOperation. The performOperation override reads that field, logs the service
 * URL, applies the current context's proxy when there is one, calls syncGroups and stores the
 * result in m_response. A SOAP header fault is turned into an application exception by its fault
 * code name: a session fault, a permission fault or a general header fault. That exception is
 * logged, passed to the exception handler and thrown. The request and response fields are the
 * state shared between the public call and the override.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService;

namespace Lanvivio.Platform.X5.CommunicationManager.ILCGLWebService
{
    /// <summary>
    /// Sends the group creations, updates and deletions of one request to the CGL group manager service.
    /// </summary>
    internal class GroupsManagerService : WSBBaseCommunication
    {
        /// <summary>
        /// The request and response pass through these fields because performOperation takes no
        /// arguments and returns nothing.
        /// </summary>
        private GroupManagementRequest m_request;
        private GroupManagementResponse m_response;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public GroupsManagerService(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Returns the service response, with one result per group in the order they were sent.
        /// </summary>
        internal GroupManagementResponse ManageGroups(GroupManagementRequest p_request)
        {
            // This must be set before the base operation runs, because performOperation sends
            // whatever m_request holds at that moment.
            m_request = p_request;
            performWebServiceOperation();
            // m_response is assigned only inside performOperation, so this returns what the last
            // syncGroups call stored.
            return m_response;
        }

        protected override void performOperation()
        {
            try
            {
                // The log line is written before the call, so it appears even when the service
                // call fails.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetGroupManagerServiceObject.Url + " (Webmethod Name: syncGroups)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                // The proxy is replaced only when both the context and its proxy exist. Otherwise
                // the service object keeps whatever proxy it already had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetGroupManagerServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // If this throws anything other than a SoapHeaderException, the exception is not
                // caught here and m_response is left unchanged.
                m_response = m_webserviceObjectsClass.GetGroupManagerServiceObject.syncGroups(m_request);
            }
            catch (SoapHeaderException we)
            {
                // The fault code name picks the exception type. The first matching branch wins, so
                // the session codes are checked before the permission code.
                ILCBaseApplicationException e = null;
                // Either of the two session fault codes produces the same session-expired
                // exception with the same fixed error code.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // A permission fault gets its own exception type and fixed error code, so
                    // callers can tell it apart from a session failure.
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    // Any other fault code name is passed through ConvertWSBErrorCode to get the
                    // error code, and the original SOAP exception is kept as the inner exception.
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name);
                }
                // The wrapped exception is logged and handed to the handler before it is thrown,
                // so the caller receives it only after both steps.
                ILCLogging.HandleLogging("Exiting Method: GroupsManagerService.performOperation with Exception  " + e.Message, LogMessageType.Error, LogMessagePriority.Initial);
                ILCException.HandleException(e, LogMessageType.Error);
                // Only the new wrapper exception is thrown, with the original SOAP fault kept as
                // its inner exception.
                throw e;
            }
        }
    }
}
