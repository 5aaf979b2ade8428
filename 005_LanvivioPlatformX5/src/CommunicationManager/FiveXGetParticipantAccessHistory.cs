/*
 * Fetches one participant's access dates in a workspace from the user web service and returns them
 * as a plain DateTime array. getParticipantAccessHistory stores the two URIs in fields, runs
 * performWebServiceOperation and returns whatever performOperation last stored in accessDates.
 * performOperation applies the current context's proxy when there is one, calls the service with
 * the shared user-service context, and copies the nullable results into a non-nullable array. SOAP
 * header faults become application exceptions with fixed or converted error codes, are passed to
 * ILCException.HandleException and are thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.CommunicationManager;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using System;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXGetParticipantAccessHistory : WSBBaseCommunication
    {
        /// <summary>
        /// Result of the last call; it stays null until performOperation finishes the copy, and
        /// every call replaces it.
        /// </summary>
        DateTime[] accessDates;
        private string userURI = String.Empty;
        private string workspaceURI = String.Empty;
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        public FiveXGetParticipantAccessHistory(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// The URIs and the result live in instance fields, so one instance should serve one call
        /// at a time; an overlapping call would overwrite the first call's URIs.
        /// </summary>
        internal DateTime[] getParticipantAccessHistory(string userURI, string workspaceURI)
        {
            this.userURI = userURI;
            this.workspaceURI = workspaceURI;
            performWebServiceOperation();
            return accessDates;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getParticipantAccessHistory)", LogMessageType.Informational, LogMessagePriority.Low);
                // Both checks come before CurrentProxy is read; with no context or no proxy, the
                // service object's Proxy is left as it is.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The service returns nullable dates; userURI and workspaceURI are passed in that
                // order after the context.
                DateTime?[] retDates = m_webserviceObjectsClass.GetuserServiceObject.getParticipantAccessHistory(m_webserviceObjectsClass.userServiceILContext, userURI, workspaceURI);
                int i = 0;
                // The array is sized from the service result, so an empty response gives an empty
                // array rather than null.
                accessDates = new DateTime[retDates.Length];
                // The loop variable is typed DateTime, so each DateTime? is unwrapped as it is
                // read, and a null entry raises InvalidOperationException. With three dates, i
                // takes the values 0, 1 and 2 and ends at 3, the array length.
                foreach (DateTime retDate in retDates)
                {
                    accessDates[i++] = (DateTime)retDate;
                }               
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                ILCBaseApplicationException e = null;
                // Faults are matched on the SOAP fault code name, and both session-related names
                // give the same SessionExpiredException.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    e = new PermissionException("User not authorized to create publication for any workspace.", we);
                    e.ErrorCode = "IL_3_003_003";
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other code name goes to ConvertWSBErrorCode as both of its first two
                    // arguments.
                    e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);

                }

                // The log uses the message of the new exception, not that of the SOAP fault.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetParticipantAccessHistory.performOperation with Exception  " + e.Message, LogMessageType.Informational, LogMessagePriority.Initial);
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The SOAP fault stays reachable as the inner exception. Exceptions other than
                // SoapHeaderException are not caught here and pass through unchanged.
                throw e;
            }
        }
    }
}
