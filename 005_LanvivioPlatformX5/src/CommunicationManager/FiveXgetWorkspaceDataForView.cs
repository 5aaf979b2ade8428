/*
 * Fetches view data for a single workspace identified by its URI. getWorkspaceDataForView stores
 * the URI in a field, runs the inherited web service operation and returns the result that
 * performOperation stores. The service call uses workspaceServiceILContext from the shared
 * WebserviceObjectsClass, after pointing the proxy at the current context's proxy when one exists.
 * SOAP header faults become typed exceptions carrying IL codes and are logged and rethrown.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXgetWorkspaceDataForView : WSBBaseCommunication
    {
        private apiWorkspaceData workspaceDataList;
        /// <summary>
        /// Carries the URI from the public method to the parameterless performOperation override.
        /// Each call overwrites it.
        /// </summary>
        private string m_workspaceURI;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXgetWorkspaceDataForView(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// The returned value is whatever performOperation stored. If the call throws, the
        /// exception propagates and nothing is returned.
        /// </summary>
        internal apiWorkspaceData getWorkspaceDataForView(ilContext p_workspaceServiceILContext, string p_workspaceURI)
        {
            m_workspaceURI = p_workspaceURI;
            performWebServiceOperation();
            return workspaceDataList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: getWorkspaces)", LogMessageType.FileLogNEventLog, LogMessagePriority.High);

                // The proxy is replaced only when both the current context and its proxy are set.
                // Otherwise the service object's existing proxy stays.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // The session context comes from the shared workspaceServiceILContext, and the URI
                // comes from the field set by getWorkspaceDataForView.
                workspaceDataList = m_webserviceObjectsClass.GetworkspaceServiceObject.getWorkspaceDataForView(m_webserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
            }
            catch (SoapHeaderException wsErr)
            {
                ILCBaseApplicationException ex;

                // Invalid and missing sessions both map to SessionExpiredException with code
                // IL_3_002_001.
                if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ex = new SessionExpiredException("Session Expired.", wsErr);
                    ex.ErrorCode = "IL_3_002_001";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Permission faults map to IL_3_003_003 and private-content faults map to
                    // IL_3_003_005, both with the same message.
                    ex = new PermissionException("User not authorized", wsErr);
                    ex.ErrorCode = "IL_3_003_003";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ex = new PermissionException("User not authorized", wsErr);
                    ex.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    ex = new WSBSoapHeaderException("Soap Header Error.", wsErr);
                    // Any other fault name is converted to an IL code by CommonUtilities.
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsErr.Code.Name, wsErr.Code.Name, ErrorCodeDestination.Server);
                }

                // This log goes to file only, while the exception is logged separately by the
                // handler.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetPublicationInWorkspace.performOperation with Exception  " + ex.Message, LogMessageType.OnlyFileLog, LogMessagePriority.Low);
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
                // The exception is rethrown after logging, so getWorkspaceDataForView never
                // returns on a SOAP header fault.
                throw ex;
            }
        }
    }
}
