/*
 * Lists the workspaces visible to the current session. getWorkspaces logs entry, runs the
 * inherited web service operation, logs exit and returns the array that performOperation stores.
 * The service call uses workspaceServiceILContext from the shared WebserviceObjectsClass and first
 * adopts the current context's proxy when one is set. SOAP header faults become typed exceptions
 * with IL error codes and are logged and rethrown.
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
    internal class FiveXgetWorkspaces : WSBBaseCommunication
    {
        /// <summary>
        /// Written only by a successful getWorkspaces call. A failed call leaves any array from an
        /// earlier call on this instance in place.
        /// </summary>
        apiWorkspacePartial[] workspaceDataList;
        WebserviceObjectsClass m_webserviceObject;

        public FiveXgetWorkspaces(WebserviceObjectsClass p_webserviceObject)
        {
            m_webserviceObject = p_webserviceObject;
        }

        /// <summary>
        /// There is no try block here, so when the operation throws, the exit log line is skipped
        /// and the exception reaches the caller.
        /// </summary>
        internal apiWorkspacePartial[] getWorkspaces()
        {
            ILCLogging.HandleLogging("Entering Method: FiveXgetWorkspaces.getWorkspaces", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
            performWebServiceOperation();
         
            ILCLogging.HandleLogging("Exiting Method: FiveXgetWorkspaces.getWorkspaces", LogMessageType.FileLogNEventLog, LogMessagePriority.High);
           
            return workspaceDataList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXgetWorkspaces.performOperation", LogMessageType.FileLogNEventLog, LogMessagePriority.High);                
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url + " (Webmethod Name: getWorkspaces)", LogMessageType.FileLogOnly, LogMessagePriority.High);

                // Setup the proxy if any
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is replaced only when both the current context and its proxy are
                    // non-null. Otherwise the service object's existing proxy is kept.
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // The session used is the shared workspaceServiceILContext, so the result reflects
                // whichever session that object currently holds.
                workspaceDataList = m_webserviceObject.GetworkspaceServiceObject.getWorkspaces(m_webserviceObject.workspaceServiceILContext);
                ILCLogging.HandleLogging("Exiting Method: FiveXgetWorkspaces.performOperation with list of Workspaces", LogMessageType.FileLogNEventLog, LogMessagePriority.High);               
            }
            catch (SoapHeaderException wsErr)
            {
                ILCBaseApplicationException ex;


                // Invalid and missing sessions are treated alike, as SessionExpiredException with
                // code IL_3_002_001.
                if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ex = new SessionExpiredException("Session Expired.", wsErr);
                    ex.ErrorCode = "IL_3_002_001";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // A general permission fault maps to IL_3_003_003, and a private-content
                    // permission fault maps to IL_3_003_005.
                    ex = new PermissionException("User not authorized to access any workspace.", wsErr);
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
                    // An unrecognised fault name is converted to an IL code by CommonUtilities,
                    // with the name passed as both code arguments.
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsErr.Code.Name, wsErr.Code.Name, ErrorCodeDestination.Server);
                }

                // This log uses High priority and writes to both file and event log, before the
                // handler logs the exception to file.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetWorkspaces.performOperation with Exception  " + ex.Message, LogMessageType.FileLogNEventLog, LogMessagePriority.High);
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
                // The exception is rethrown, so getWorkspaces exits through the exception without
                // its exit log.
                throw ex;
            }
        }
    }
}
