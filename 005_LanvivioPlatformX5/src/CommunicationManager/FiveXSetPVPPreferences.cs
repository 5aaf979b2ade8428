/*
 * Sends a workspace's view-private preference to the workspace service through
 * setViewPrivatePreference. SetPVPPreferences copies the workspace URI and preference string into
 * fields, because performOperation takes no arguments. It then runs the base class's
 * performWebServiceOperation, and nothing is returned to the caller. SOAP header faults are mapped
 * to typed exceptions with platform error codes, logged, and rethrown. This class also has an
 * extra check on private-content faults.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Configuration;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>Class to set the view private preference of a workspace</summary>

    class FiveXSetPVPPreferences : WSBBaseCommunication
    {
        /// <summary>
        /// Both inputs are kept in fields between SetPVPPreferences and performOperation, and each
        /// call overwrites them.
        /// </summary>
        string m_workspaceURI;
        /// <summary>
        /// Sent to the service exactly as given; no parsing or validation happens here.
        /// </summary>
        string m_pvpPreferences;

        WebserviceObjectsClass m_WebserviceObjectsClass = null;
        /// <summary>
        /// Overloded Costructor
        /// </summary>
        /// <param name="p_WebserviceObjectsClass">the web service class reference</param>
        public FiveXSetPVPPreferences(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            this.m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }

        internal void SetPVPPreferences(String p_WorkspaceUri, String p_PVPPreferences)
        {
            m_workspaceURI = p_WorkspaceUri;
            m_pvpPreferences = p_PVPPreferences;
            performWebServiceOperation();
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_WebserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: needWorkspaceAgreement)", LogMessageType.INFO, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is copied only when the current context and its Proxy are both
                    // present; otherwise the service object's existing proxy is used.
                    m_WebserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The service's result is not read, so success shows only as the absence of an
                // exception.
                m_WebserviceObjectsClass.GetworkspaceServiceObject.setViewPrivatePreference(m_WebserviceObjectsClass.workspaceServiceILContext, this.m_workspaceURI, this.m_pvpPreferences);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCBaseApplicationException _appEx;

                // The invalid-session and session-not-found codes both lead to a
                // SessionExpiredException with IL_3_002_001.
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
                    // This check runs before the restricted-message check. It lowercases the fault
                    // message and looks for the configured text inside it, and a hit gives
                    // IL_3_003_105. If a message would satisfy both checks, it gets IL_3_003_105,
                    // not IL_3_003_120.
                    if (_wsSoapException.Message.ToLower().Contains(System.Configuration.ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PUBLIC_CONTENT_NOT_ALLOWED")))
                    {
                        _appEx.ErrorCode = "IL_3_003_105";
                    }
                    else if (_wsSoapException.Message.Equals(System.Configuration.ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_ERROR_MSG_CAG_RESTRICATED"), StringComparison.OrdinalIgnoreCase))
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
                    // Any other fault code becomes a WSBSoapHeaderException, whose code is
                    // converted from the fault code name.
                    _appEx = new WSBSoapHeaderException("Soap Header Error.", _wsSoapException);
                    _appEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(_wsSoapException.Code.Name, _wsSoapException.Code.Name, ErrorCodeDestination.PLATFORM);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + _appEx.Message, LogMessageType.INFO, LogMessagePriority.LOWEST);
                ILCException.HandleException(_appEx, LogMessageType.ERROR);
                // The caller receives the mapped exception after it has been logged and handled.
                throw _appEx;

            }
        }
    }
}
