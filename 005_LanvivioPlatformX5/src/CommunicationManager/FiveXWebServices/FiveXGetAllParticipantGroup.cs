/*
 * Fetches a workspace's participant group from the group web service as a single partial, mapping
 * SOAP header faults to application exceptions. getGroupsInWorkspace stores the workspace URI in a
 * field, runs the inherited performWebServiceOperation, and returns the groupPartial field that
 * performOperation fills from the reply. The current context's proxy, when present, is set on the
 * group service object before the call.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    internal class FiveXGetAllParticipantGroup : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;

        /// <summary>
        /// A single group partial, not an array. It holds the getAllParticipantGroup reply.
        /// </summary>
        apiGroupPartial groupPartial;
        private string m_WorkspaceUri;

        public FiveXGetAllParticipantGroup(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Returns the service's getAllParticipantGroup result for the given workspace URI. The URI
        /// is passed on with no check for null or empty.
        /// </summary>
        internal apiGroupPartial getGroupsInWorkspace(string p_workspaceUri)
        {
            m_WorkspaceUri = p_workspaceUri;
            performWebServiceOperation();
            return groupPartial;
        }

        protected override void performOperation()
        {
            try
            {
                // The proxy is applied only if a current context and its proxy both exist.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetgroupServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                groupPartial = m_webserviceObjectsClass.GetgroupServiceObject.getAllParticipantGroup(m_webserviceObjectsClass.groupServiceILContext, m_WorkspaceUri);



            }
            catch (SoapHeaderException ilcex)
            {
                ILCBaseApplicationException ile;
                // Session faults (invalid or not found) become SessionExpiredException with
                // IL_3_002_001. The two permission fault names give PermissionException with
                // IL_3_003_003 or IL_3_003_005. Anything else becomes WSBSoapHeaderException with
                // a converted code.
                if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ile = new SessionExpiredException("Session Expired.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_002_001";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_003";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_005";
                }
                
                else
                {
                    ile = new WSBSoapHeaderException("Soap Header Error.", (Exception)ilcex);
                    ile.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllParticipantGroup.performOperation with Exception  " + ile.Message, LogMessageType.ExceptionMessage, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                // The exception is logged, passed to HandleException, and thrown. Exceptions other
                // than SoapHeaderException are not caught here.
                throw ile;
            }
        }
    }
}
