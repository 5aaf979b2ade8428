/*
 * Fetches the signed-in user's data from the user service. getUserData runs the inherited web
 * service operation and returns the userData field, which performOperation fills by calling
 * getMyUserData with the ilContext held on the shared WebserviceObjectsClass. Before the call, the
 * service proxy is pointed at the current context's proxy when one is set. SOAP header faults
 * become typed exceptions with IL error codes and are logged and rethrown.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXgetUserData : WSBBaseCommunication
    {
        /// <summary>
        /// Written only by a successful getMyUserData call. If a later call throws, the value from
        /// an earlier call on this instance remains.
        /// </summary>
        private apiUserData userData;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXgetUserData(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        
        internal apiUserData getUserData()
        {
          performWebServiceOperation();
          return userData;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getMyUserData)", LogMessageType.FileLogNEventLog, LogMessagePriority.High);

                // Both checks are needed because either reference can be null. When no proxy is
                // available, the service object keeps whatever proxy it already had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // The session comes from userServiceILContext on the shared objects, not from a
                // parameter of this class.
                userData = m_webserviceObjectsClass.GetuserServiceObject.getMyUserData(m_webserviceObjectsClass.userServiceILContext);
            }
            catch (SoapHeaderException wsErr)
            {
                ILCBaseApplicationException ex;

                // An invalid session and a missing session both map to SessionExpiredException
                // with code IL_3_002_001.
                if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ex = new SessionExpiredException("Session Expired.", wsErr);
                    ex.ErrorCode = "IL_3_002_001";
                }
                else if (wsErr.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ex = new PermissionException("User not authorized to create publication for any workspace.", wsErr);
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
                    // An unrecognised fault name is converted to an IL code by CommonUtilities.
                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsErr.Code.Name, wsErr.Code.Name, ErrorCodeDestination.Server);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXgetUserData.performOperation with Exception  " + ex.Message, LogMessageType.FileLogNEventLog, LogMessagePriority.Low);
                ILCException.HandleException(ex, LogMessageType.OnlyFileLog);
                // The exception is logged and handled first, then rethrown so the caller of
                // getUserData sees the typed exception.
                throw ex;
            }
        }
    }
}
