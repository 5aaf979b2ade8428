/*
 * Lists the groups in a given workspace that contain a given user, using the group service.
 * getWorkspaceGroupsContainingUser stores both URIs in fields, calls the inherited
 * performWebServiceOperation, and returns the groups field, which performOperation replaces with
 * the service's reply. Unlike its sibling classes, performOperation writes no start log line
 * before the request; it only applies the context proxy and calls the service. SOAP header faults
 * are mapped to session, permission or generic header exceptions and rethrown after
 * ILCException.HandleException.
 */
using Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    /// <summary>
    /// Explicitly internal, so only code in the same assembly can create or call it.
    /// </summary>
    internal class FiveXgetWorkspaceGroupsContainingUser : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Null until a reply is stored; each call replaces it.
        /// </summary>
        private PlatformX5WebProxies.GroupService.apiGroupPartial[] groups;
        private string m_WorkspaceUri;
        private string m_UserUri;
        /// <summary>
        /// Initializes a new instance of the <see cref="FiveXgetWorkspaceGroupsContainingUser"/> class.
        /// </summary>
        /// <param name="p_webserviceObjectsClass">P_webservice objects class.</param>
        public FiveXgetWorkspaceGroupsContainingUser(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Gets the workspace groups containing the user.
        /// </summary>
        /// <returns>The workspace groups.</returns>
        internal PlatformX5WebProxies.GroupService.apiGroupPartial[] getWorkspaceGroupsContainingUser(String p_workspaceUri, string p_userUri)
        {
            // String and string are the same System.String type, so the two parameters differ only
            // in spelling.
            m_WorkspaceUri = p_workspaceUri;
            m_UserUri = p_userUri;            
            performWebServiceOperation();
            return groups;
        }

        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The proxy step is the first thing done. If the cast fails, the resulting
                // InvalidCastException is not caught by the SoapHeaderException handler.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetgroupServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                // The workspace URI precedes the user URI in the request, and both are sent with
                // groupServiceILContext from the shared holder.
                groups = m_webserviceObjectsClass.GetgroupServiceObject.getWorkspaceGroupsContainingUser(m_webserviceObjectsClass.groupServiceILContext, m_WorkspaceUri, m_UserUri);
            }
            catch (SoapHeaderException ex)
            {
                ILCBaseApplicationException newedilcexception;
                // Matched in order: session faults give IL_3_002_001, the permission fault gives
                // IL_3_003_003, and the private-content fault gives IL_3_003_005. Both permission
                // branches create PermissionException with the same message, and each branch keeps
                // ex as the inner exception.
                if (ex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    newedilcexception = new SessionExpiredException("Session Expired.", ex);
                    newedilcexception.ErrorCode = "IL_3_002_001";
                }
                else if (ex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized", ex);
                    newedilcexception.ErrorCode = "IL_3_003_003";
                }
                else if (ex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized", ex);
                    newedilcexception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    newedilcexception = new WSBSoapHeaderException("Soap Header Error.", ex);
                    // The fault name is passed as both of the first two arguments, with
                    // LEGACY_ERROR as the destination.
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ex.Code.Name, ex.Code.Name, ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + newedilcexception.Message, LogMessageType.EXCEPTION, LogMessagePriority.LOW);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }

    }
}
