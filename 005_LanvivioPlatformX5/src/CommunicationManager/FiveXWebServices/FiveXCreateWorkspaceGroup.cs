/*
 * Creates a group through the group web service and returns the group data the service sends back,
 * mapping SOAP header faults to application exceptions. createWorkspaceGroup copies its arguments
 * into fields, runs the inherited performWebServiceOperation, and returns groupData, which
 * performOperation sets from the createGroup reply. performOperation applies the current context's
 * proxy when present and then calls createGroup with the shared group-service context, the group
 * data and the user partials.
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
    internal class FiveXCreateWorkspaceGroup : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;

        apiGroupData m_apiGroupData;
        apiUserPartial[] m_apiUserPartials;
        /// <summary>
        /// Starts as null and is assigned only from the createGroup reply. A later call on the same
        /// instance replaces it.
        /// </summary>
        apiGroupData groupData = null;
        private string m_WorkspaceUri;

        public FiveXCreateWorkspaceGroup(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        internal apiGroupData createWorkspaceGroup(string p_workspaceUri, apiGroupData apiGroupData, apiUserPartial[] apiUserPartials)
        {
            m_WorkspaceUri = p_workspaceUri;
            m_apiGroupData = apiGroupData;
            m_apiUserPartials = apiUserPartials;
            performWebServiceOperation();
            return groupData;
        }


        protected override void performOperation()
        {
            try
            {
                // When the current context carries a proxy, it is set on the group service object
                // before the call is made.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetgroupServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                groupData = m_webserviceObjectsClass.GetgroupServiceObject.createGroup(m_webserviceObjectsClass.groupServiceILContext, m_apiGroupData, m_apiUserPartials);

            }
            catch (SoapHeaderException ilcex)
            {


                ILCBaseApplicationException ile;
                // An invalid or missing session becomes SessionExpiredException (IL_3_002_001).
                // The two permission faults become PermissionException with IL_3_003_003 or
                // IL_3_003_005. Each wraps the original fault as its inner exception.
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
                    // Unrecognised fault codes get an error code derived from the fault code name
                    // by ConvertWSBErrorCode.
                    ile.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + ile.Message, LogMessageType.ExceptionMessage, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                // The mapped exception is logged at critical priority and passed to
                // ILCException.HandleException before it is thrown, so callers receive the mapped
                // type and not the SoapHeaderException.
                throw ile;
            }
        }
    }
}
