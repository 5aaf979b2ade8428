using System;
using System.Linq;
using System.Web.Services.Protocols;

using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Represents the proxy interaction that takes place when a new user has decided to
    /// accept the End User License agreement.
    /// </summary>
    internal class FiveXAcceptEULA : WSBBaseCommunication
    {
        #region Private Member variables
        /// <summary>
        /// An object that contains pointers to all web service proxies.
        /// </summary>
        private WebserviceObjectsClass m_WebserviceObjectsClass;
        /// <summary>
        /// A block of information that is returned from the session web service.
        /// </summary>
        private PlatformX5WebProxies.SessionService.ilLogonFlowContext logonFlowContext;
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor to FiveXAcceptEULA
        /// </summary>
        /// <param name="p_WebserviceObjectsClass"></param>
        public FiveXAcceptEULA(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            // The shared proxy object is kept rather than copied, so the session service proxy and
            // session context used later are those current at call time.
            m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Starts the Process of hitting the web service and returns a block of information.
        /// </summary>
        /// <returns></returns>
        internal PlatformX5WebProxies.SessionService.ilLogonFlowContext AcceptEULA()
        {
            //DO THE WORK
            performWebServiceOperation();
            //must've made it this far, so return results
            return logonFlowContext;
        } // End - AcceptEULA
        #endregion Methods

        #region Abstract Methods
        /// <summary>
        /// Defines the behavior to hit the web service and start the process.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // Reading Url here creates the session service proxy if it does not yet exist.
                ILCLogging.HandleLogging("WebService started URL: " +
                                      m_WebserviceObjectsClass.GetsessionServiceObject.Url +
                                       " (Webmethod Name: acceptEULA)",
                                       LogMessageType.INFO, LogMessagePriority.Medium);
                // The proxy is refreshed on every call because the shared session service proxy
                // keeps whatever proxy it was created with.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_WebserviceObjectsClass.GetsessionServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // Uses the session context from bindWebServicesILContext; if that method was never
                // called, the context passed here is null.
                logonFlowContext = m_WebserviceObjectsClass.GetsessionServiceObject.acceptEULA(m_WebserviceObjectsClass.sessionServiceILContext);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException ilcBaseApplicationException;
                // An invalid session and a missing session both become SessionExpiredException
                // with the same error code, so callers can treat them alike.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ilcBaseApplicationException = new SessionExpiredException("Session Expired.", soapHeaderException);
                    ilcBaseApplicationException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ilcBaseApplicationException = new PermissionException("User not authorized", soapHeaderException);
                    ilcBaseApplicationException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    // Private-content denial uses the same exception type as a plain permission
                    // denial but a different error code.
                    ilcBaseApplicationException = new PermissionException("User not authorized", soapHeaderException);
                    ilcBaseApplicationException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other header fault code is translated through ConvertWSBErrorCode. Only
                    // SoapHeaderException is translated; other exceptions pass through unchanged.
                    ilcBaseApplicationException = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    ilcBaseApplicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.WSB);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + ilcBaseApplicationException.Message, LogMessageType.INFO, LogMessagePriority.Low);
                ILCException.HandleException(ilcBaseApplicationException, LogMessageType.WARNING);
                // The exception is logged and handled before it is thrown, so callers receive the
                // typed application exception rather than the SOAP fault.
                throw ilcBaseApplicationException;
            }

        } // End - performOperation
        #endregion Abstract Methods
    }
}
