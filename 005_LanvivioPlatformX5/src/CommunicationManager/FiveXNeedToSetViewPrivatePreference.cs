/*
 * Asks the workspace service whether the user still has to set the view-private preference for one
 * workspace URI. NeedToSetViewPrivatePreference stores the URI in a field and runs the base
 * class's performWebServiceOperation. It then returns retVal, which only performOperation fills,
 * so it relies on that run reaching performOperation. SOAP header faults are mapped to typed
 * application exceptions with platform error codes, logged, and rethrown. Any other exception is
 * not caught here.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Configuration;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>Class to get whether the user needToSetViewPrivatePreference</summary>

    class FiveXNeedToSetViewPrivatePreference : WSBBaseCommunication
    {
        /// <summary>
        /// Carries the caller's workspace URI into performOperation, which takes no arguments.
        /// </summary>
        string m_workspaceURI;
        WebserviceObjectsClass m_WebserviceObjectsClass = null;
        /// <summary>
        /// Holds the service's answer between performOperation and the return in
        /// NeedToSetViewPrivatePreference. It is false until a call succeeds.
        /// </summary>
        bool retVal = false;
        /// <summary>
        /// Overloded Costructor
        /// </summary>
        /// <param name="p_WebserviceObjectsClass">the web service class reference</param>
        public FiveXNeedToSetViewPrivatePreference(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            this.m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }

        internal bool NeedToSetViewPrivatePreference(String p_WorkspaceUri)
        {
            m_workspaceURI = p_WorkspaceUri;
            performWebServiceOperation();
            return retVal;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_WebserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: needToSetViewPrivatePreference)", LogMessageType.INFO, LogMessagePriority.LOW);
                // The current context's proxy is applied only when both the context and its Proxy
                // are non-null.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_WebserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                retVal = m_WebserviceObjectsClass.GetworkspaceServiceObject.needToSetViewPrivatePreference(m_WebserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCBaseApplicationException _appEx;

                // Both the invalid-session and session-not-found fault codes map to the same
                // SessionExpiredException with code IL_3_002_001.
                if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || _wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    _appEx = new SessionExpiredException("Session Expired.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_002_001";
                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    _appEx = new PermissionException("User not authorized", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_003";
                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    _appEx = new PermissionException("User not authorized", _wsSoapException);
                    // The fault message is compared case-insensitively with the configured
                    // restricted-message text. A match gives IL_3_003_120, and any other message
                    // gives IL_3_003_005.
                    if (_wsSoapException.Message.Equals(System.Configuration.ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_ERROR_MSG_CAG_RESTRICATED"), StringComparison.OrdinalIgnoreCase))
                    {
                        _appEx.ErrorCode = "IL_3_003_120";
                    }
                    else
                    {
                        _appEx.ErrorCode = "IL_3_003_005";
                    }
                }
                else
                {
                    // Any fault code not matched above becomes a WSBSoapHeaderException. Its error
                    // code is converted from the fault code name through CommonUtilities.
                    _appEx = new WSBSoapHeaderException("Soap Header Error.", _wsSoapException);
                    _appEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(_wsSoapException.Code.Name, _wsSoapException.Code.Name, ErrorCodeDestination.PLATFORM);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + _appEx.Message, LogMessageType.INFO, LogMessagePriority.LOWEST);
                ILCException.HandleException(_appEx, LogMessageType.ERROR);
                // The mapped exception is logged and then still thrown, so the caller never gets a
                // value for this failed call.
                throw _appEx;

            }
        }
    }
}
