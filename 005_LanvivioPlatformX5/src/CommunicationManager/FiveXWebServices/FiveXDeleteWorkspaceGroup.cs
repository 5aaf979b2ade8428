/*
 * Removes a group from a workspace through the group web service and reports success as a bool,
 * mapping SOAP header faults to application exceptions. deleteWorkspaceGroup stores both URIs in
 * fields, runs the inherited performWebServiceOperation, and returns blnRemovedGroup as
 * performOperation left it. performOperation applies the current context's proxy when present and
 * then calls removeGroupFromWorkspace with the shared group-service context.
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
    internal class FiveXDeleteWorkspaceGroup : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;

        /// <summary>
        /// Defaults to false and is set to true only after removeGroupFromWorkspace returns
        /// normally.
        /// </summary>
        bool blnRemovedGroup;
        private string m_WorkspaceUri;
        private string m_GroupUri;


        public FiveXDeleteWorkspaceGroup(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        internal bool deleteWorkspaceGroup(string p_workspaceUri, string p_groupUri)
        {
            m_WorkspaceUri = p_workspaceUri;
            m_GroupUri = p_groupUri;
            performWebServiceOperation();
            return blnRemovedGroup;
        }


        protected override void performOperation()
        {
            try
            {
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetgroupServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                // The arguments go in the order group URI, workspace URI, then a fixed false. The
                // call returns nothing, so success is taken from the fact that no exception was
                // thrown.
                m_webserviceObjectsClass.GetgroupServiceObject.removeGroupFromWorkspace(m_webserviceObjectsClass.groupServiceILContext, m_GroupUri, m_WorkspaceUri, false);
                blnRemovedGroup = true;

            }
            catch (SoapHeaderException ilcex)
            {
                ILCBaseApplicationException ile;
                // An invalid or missing session maps to SessionExpiredException with IL_3_002_001.
                // The permission and private-content permission faults map to PermissionException
                // with IL_3_003_003 and IL_3_003_005. Any other fault code is converted from its
                // name.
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

                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + ile.Message, LogMessageType.ExceptionMessage, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                // On any SOAP header fault the method exits by throwing, so deleteWorkspaceGroup
                // never reaches its return and the caller sees the mapped exception instead of
                // false.
                throw ile;
            }
        }
    }
}
