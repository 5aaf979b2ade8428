/*
 * Asks the workspace service for an integer PVP preference value for one workspace.
 * GetMyPVPPreferences stores the workspace URI, runs the inherited performWebServiceOperation and
 * returns retVal, which performOperation sets from getMyPVPPreferences. When the current context
 * has a proxy, it is set on the shared workspace service object first. SOAP header faults are
 * mapped to exceptions. The private-content fault gets one of two codes, chosen by comparing the
 * fault message with a configured application setting.
 */
using System;

using System.Configuration;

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
    class FiveXGetMyPVPPreferences : WSBBaseCommunication
    {
        private string m_workspaceURI;

        private WebserviceObjectsClass m_WebserviceObjectsClass;
 
        public FiveXGetMyPVPPreferences(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }
         
        /// <summary>
        /// Holds 0 before any successful call, so that is what GetMyPVPPreferences returns if
        /// performOperation never assigned it.
        /// </summary>
        int retVal;

        internal int GetMyPVPPreferences(string p_WorkspaceUri)
        {
            // Stored before the base routine runs, because performOperation reads the URI only
            // from this field.
            m_workspaceURI = p_WorkspaceUri;
            performWebServiceOperation();
            return retVal;
        }
        
        protected override void performOperation()
        {
            try
            {

                ILCLogging.HandleLogging("WebService started URL: " + m_WebserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: getMyPVPPreferences)",
                              LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);
                
                // With no context or no proxy, the workspace service object keeps its existing
                // Proxy.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_WebserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                retVal = m_WebserviceObjectsClass.GetworkspaceServiceObject.getMyPVPPreferences(m_WebserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
               

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Both session fault names give SessionExpiredException and the permission fault
                // gives PermissionException. The private-content fault also gives
                // PermissionException, with a code chosen below. Any other fault becomes
                // WSBSoapHeaderException with a converted code.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exception = new SessionExpiredException("Session Expired.", soapHeaderException);
                    exception.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized", soapHeaderException);
                    // The fault message is lowercased before the ordinal Contains, so only a
                    // lowercase setting can match. For example, a setting "abc" matches a message
                    // containing "ABC", but a setting "ABC" never matches. Without a match, the
                    // other code is used.
                    if (soapHeaderException.Message.ToLower().Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_EXCHANGE_NOT_PVP_ENABLE")))
                    {
                        exception.ErrorCode = "IL_3_003_115";
                    }
                    else
                    {
                        exception.ErrorCode = "IL_3_003_005";
                    }
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // The exception is logged, handled by ILCException.HandleException and rethrown to
                // the caller of GetMyPVPPreferences.
                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + exception.Message,
                                LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.HIGH);

                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }
        }
    }
}
