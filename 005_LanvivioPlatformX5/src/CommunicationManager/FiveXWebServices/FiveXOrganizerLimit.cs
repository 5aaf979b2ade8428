/*
 * Fetches a workspace's organizer threshold from the organizer web service as a long.
 * getOrganizerLimit stores the workspace URI in a field, calls the inherited
 * performWebServiceOperation, and returns the organizerLimit field, which performOperation fills
 * from the service call. performOperation takes no arguments and returns nothing, so inputs and
 * results pass only through instance fields, and each call overwrites the previous call's URI and
 * result. A SOAP header fault becomes an application exception with an error code, is handed to
 * ILCException.HandleException, and is then thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    public class FiveXOrganizerLimit : WSBBaseCommunication
    {
        /// <summary>
        /// Input for performOperation, set by getOrganizerLimit just before the operation runs.
        /// </summary>
        private string m_workspaceURI = string.Empty;
        WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Written only by performOperation; it is 0 on a new instance and otherwise holds the last
        /// value the service returned.
        /// </summary>
        private long organizerLimit;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiveXOrganizerLimit"/> class.
        /// </summary>
        /// <param name="p_webserviceObjectsClass">P_webservice objects class.</param>
        public FiveXOrganizerLimit(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Gets the organizer limit of a workspace.
        /// </summary>
        /// <returns>The organizer limit.</returns>      	
        internal long getOrganizerLimit(string p_workspaceURI)
        {
            m_workspaceURI = p_workspaceURI;            
            performWebServiceOperation();
            return organizerLimit;
        }

        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetorganizerServiceObject.Url + " (Webmethod Name: organize)", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The context proxy is copied onto the service object only when both the
                    // context and its Proxy exist; otherwise the object's existing proxy setting
                    // stays. The cast throws InvalidCastException when CurrentProxy is not an
                    // IWebProxy, and that exception is not caught below.
                    m_webserviceObjectsClass.GetorganizerServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                organizerLimit = m_webserviceObjectsClass.GetorganizerServiceObject.getOrganizerThreshold(m_webserviceObjectsClass.organizerServiceILContext, m_workspaceURI);
            }
            catch (SoapHeaderException e)
            {
                ILCBaseApplicationException newedilcexception;
                // Fault codes are matched by local name and the first match wins. For example, a
                // fault whose name equals
                // MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION becomes a
                // PermissionException with IL_3_003_005, while an unlisted name falls through to
                // WSBSoapHeaderException. Each branch keeps e as the inner exception, and
                // exceptions that are not SoapHeaderException leave this method unwrapped.
                if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    newedilcexception = new SessionExpiredException("Session Expired.", e);
                    newedilcexception.ErrorCode = "IL_3_002_001";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized", e);
                    newedilcexception.ErrorCode = "IL_3_003_003";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized", e);
                    newedilcexception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    newedilcexception = new WSBSoapHeaderException("Soap Header Error.", e);
                    // For unlisted faults, ConvertWSBErrorCode derives the code from the fault
                    // name, which is passed as both of its first two arguments, with LEGACY_ERROR
                    // as the destination.
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(e.Code.Name, e.Code.Name, ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXentitiesInBulk.performOperation with Exception  " + newedilcexception.Message, LogMessageType.EXCEPTION, LogMessagePriority.LOW);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }
    }
}
