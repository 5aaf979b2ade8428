/*
 * Reads a workspace's public data for viewing from the workspace web service.
 * getWorkspacePublicDataForView stores the workspace URI, runs performWebServiceOperation and
 * returns the apiWorkspacePublicData that performOperation last stored. The request goes out with
 * the workspace-service context held by the shared WebserviceObjectsClass, and with the current
 * context's proxy when there is one. SOAP header faults become session, permission or general
 * header exceptions, are passed to ILCException.HandleException and are thrown.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXGetWorkspacePublicDataForView : WSBBaseCommunication
    {
        /// <summary>
        /// Last result, passed on as the service returned it; it is null before any call completes.
        /// </summary>
        private apiWorkspacePublicData workspaceDataList;
        private string m_workspaceURI;
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        public FiveXGetWorkspacePublicDataForView(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Only the workspace URI is kept, and the result comes back through a field, so calls on
        /// one instance should not overlap.
        /// </summary>
        internal apiWorkspacePublicData getWorkspacePublicDataForView(ilContext p_workspaceServiceILContext, string p_workspaceURI)
        {
            this.m_workspaceURI = p_workspaceURI;
            performWebServiceOperation();
            return workspaceDataList;
        }

         protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: getWorkspaces)", LogMessageType.Informational, LogMessagePriority.Low);
                // The proxy is replaced only when both the current context and its proxy exist;
                // otherwise the service object keeps its existing setting.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // Nothing is converted; the caller receives the proxy's apiWorkspacePublicData
                // object directly.
                workspaceDataList = m_webserviceObjectsClass.GetworkspaceServiceObject.getWorkspacePublicDataForView(m_webserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Faults are told apart by SOAP fault code name, and both session-related names
                // give SessionExpiredException with IL_3_002_001.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // The two permission branches build the same message and differ only in error
                    // code, IL_3_003_003 here and IL_3_003_005 below.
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
                    // For an unlisted fault, the code name is converted for the FiveXATService
                    // destination.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);
  
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXgetPublicationInWorkspace.performOperation with Exception  " + e.Message, LogMessageType.Error, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault is kept as the inner exception of the one thrown.
                throw e;
            }

        }

    }
}
