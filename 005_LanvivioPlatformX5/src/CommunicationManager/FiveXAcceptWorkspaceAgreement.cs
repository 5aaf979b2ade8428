using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Configuration;
using System.Linq;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// 5X call for Accept Workspace Agreement
    /// </summary>
    class FiveXAcceptWorkspaceAgreement : WSBBaseCommunication
    {
        //Local Attributes
        String m_workspaceURI;
        WebserviceObjectsClass m_WebserviceObjectsClass = null;
		/// <summary>
		/// -1 means the retry budget has not been read from configuration yet; it is loaded on the
		/// first attempt of each call.
		/// </summary>
		private int leftRetries = -1;
        /// <summary>
        /// 5X Accept Workspace Agreement constructor
        /// </summary>
        public FiveXAcceptWorkspaceAgreement(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_WebserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// Accept Workspace Agreement
        /// </summary>
        internal void acceptWorkspaceAgreement(String p_WorkspaceUri)
        {
            m_workspaceURI = p_WorkspaceUri;
            performWebServiceOperation();                  
        }

        /// <summary>
        /// Web service to call 5X Accept Workspace Agreement.
        /// </summary>
		protected override void performOperation()
        {
			if (leftRetries == -1) {
				// Throws if the setting is missing or not an integer. For example, a value of 2
				// allows up to three attempts in total.
				leftRetries = int.Parse(BusinessConfiguration.GetConfigurationValue ("NumberOfWebserviceRetry"));
			}
            try
            {


                ILCLogging.HandleLogging("WebService started URL: " + m_WebserviceObjectsClass.GetworkspaceServiceObject.Url + " (Webmethod Name: acceptWorkspaceAgreement)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_WebserviceObjectsClass.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                m_WebserviceObjectsClass.GetworkspaceServiceObject.acceptWorkspaceAgreement(m_WebserviceObjectsClass.workspaceServiceILContext, m_workspaceURI);
				// Resetting to -1 makes the next call read the configured budget again instead of
				// reusing what is left.
				leftRetries=-1;
            }
            catch (SoapHeaderException exception)
            {
				// A retry recurses into this method, so each retry adds a stack frame and returns
				// once the retry succeeds.
				if (leftRetries >= 1) {
					leftRetries--;
					performOperation();
					return;
				}
				// Reset to -1 after a final failure, so the next call on this instance
				// reloads the configured budget.
				leftRetries = -1;
                ILCBaseApplicationException exceptiontobethrown;
                if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exceptiontobethrown = new SessionExpiredException("Session Expired.", exception);
                    //Setting the Error Code from UBB Webservice Exception.
                    exceptiontobethrown.ErrorCode = "IL_3_002_001";
                }
                else
                    if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                    {
                        exceptiontobethrown = new PermissionException("User not authorized", exception);
                        //Setting the Error Code from UBB Webservice Exception.
                        exceptiontobethrown.ErrorCode = "IL_3_003_003";
                    }
                    else
                        if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                        {
                            exceptiontobethrown = new PermissionException("User not authorized", exception);
                            // The service is told apart by its message text, compared
                            // case-insensitively with a configured value, to give the restricted
                            // case its own error code.
                            if (exception.Message.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_ERROR_MSG_CAG_RESTRICATED"), StringComparison.OrdinalIgnoreCase))
                                exceptiontobethrown.ErrorCode = "IL_3_003_120";
                            else
                                exceptiontobethrown.ErrorCode = "IL_3_003_005";
                        }
                        else
                        {
                            //WSBException is thrown
                            exceptiontobethrown = new WSBSoapHeaderException("Soap Header Error.", exception);
                            //Setting the Error Code from UBB Webservice Exception.
                            exceptiontobethrown.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exception.Code.Name, exception.Code.Name, ErrorCodeDestination.IL_100);
                        }

                ILCLogging.HandleLogging("Exiting Method: FiveXAcceptWorkspaceAgreement.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                throw exceptiontobethrown;

            }
			catch (SoapException e)
			{
				// Other SOAP faults draw on the same retry budget as header faults.
				if (leftRetries >= 1) {
					leftRetries--;
					performOperation();
					return;
				}
				// When retries run out, the fault is passed to the handler and rethrown without
				// conversion, and the budget is reset for the next call.
				leftRetries = -1;
				ILCException.HandleException(e);
				throw e;
			}
        }

    }
}
