/*
 * Reads the current user's last login date from the user service. GetLastLoginDate runs the
 * inherited performWebServiceOperation. performOperation stores the service's answer in
 * lastLoginDate, after copying the current context's proxy, if any, onto the shared user service
 * object. SOAP header faults become typed exceptions there. GetLastLoginDate catches every
 * exception, hands it to ILCException.HandleException and still returns the field.
 */
using System;


using System.Xml.Serialization;

using System.Web.Services.Protocols;
using System.Web.Services;


using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXGetLastLoginDate : WSBBaseCommunication
    {

        
        /// <summary>
        /// Starts as the construction time. If the first call fails, the caller gets the moment
        /// this object was created rather than a login date; after a success, the last stored date
        /// is returned.
        /// </summary>
        DateTime lastLoginDate = DateTime.Now;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        public FiveXGetLastLoginDate(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }


        internal DateTime GetLastLoginDate()
        {
            try
            {
                performWebServiceOperation();
            }
            catch (Exception ex)
            {
                // Because the exception is handled here and not rethrown, even a session-expired
                // exception never reaches the caller of GetLastLoginDate.
                ILCException.HandleException(ex);
            }

            return lastLoginDate;
        }

        protected override void performOperation()
        {
            try
            {
                // Without a context proxy, the user service object keeps its current Proxy.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                lastLoginDate = m_webserviceObjectsClass.GetuserServiceObject.getLastLoginDate(m_webserviceObjectsClass.userServiceILContext);

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Only session and permission faults are recognised. A private-content fault falls
                // into the generic branch with a code converted from its fault name.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exception = new SessionExpiredException("Session Expired.", soapHeaderException);
                    exception.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized to create publication for any workspace.", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // The translated exception is logged and handled, then thrown on to
                // GetLastLoginDate, which catches it.
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdatePublication.performOperation with Exception  " + exception.Message,
                                LogMessageType.ERROR, LogMessagePriority.LOW);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }
    }
}
