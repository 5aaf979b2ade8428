/*
 * Looks up users on the user web service by a list of e-mail ids and returns what the service
 * sends back. GetMasterUsers stores the list in a field, runs the inherited
 * performWebServiceOperation and returns the users field, which performOperation fills by calling
 * getMasterUsers with the user service context and that list. SOAP header faults are mapped by
 * fault name to session, permission or generic exceptions with error codes, then logged, handed to
 * HandleException and thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class returns the list of users that matches the inputed list of emailIdList.
    /// </summary>
    internal class FiveXGetMasterUsers : WSBBaseCommunication
    {
        private apiUserPartial[] users;
        /// <summary>
        /// Set by GetMasterUsers and read by performOperation, so it must be assigned before the
        /// operation runs.
        /// </summary>
        private string[] emailIdList;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        public FiveXGetMasterUsers(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// This method is used to get the list of users matching the given email ids.
        /// </summary>
        /// <param name="emailIdList">email ids of the users</param>
        /// <returns>Array of apiUserPartial</returns>
        internal apiUserPartial[] GetMasterUsers(string[] emailIdList)
        {
            // The this qualifier is needed because the parameter has the same name as the field;
            // without it the field would never be set.
            this.emailIdList = emailIdList;
            performWebServiceOperation();
            return users;
        }

        /// <summary>
        /// Has no parameters of its own: it sends the stored e-mail list, so it depends on
        /// GetMasterUsers having run first.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getMasterUsers)", LogMessageType.Verbose);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is only changed when the current context supplies one; otherwise
                    // the earlier setting stays.
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                
                // A null or empty list is not checked here and is sent as it is; the returned
                // array is stored unchanged.
                users = m_webserviceObjectsClass.GetuserServiceObject.getMasterUsers(m_webserviceObjectsClass.userServiceILContext, emailIdList);
            }
            catch (SoapHeaderException soapHE)
            {
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Example: a fault whose name equals ERROR_CODE_PERMISSION_EXCEPTION is
                    // rethrown as this PermissionException with ErrorCode IL_3_003_003.
                    customException = new PermissionException("User not authorized to create publication for any workspace.", soapHE);
                    customException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized", soapHE);
                    customException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    customException = new WSBSoapHeaderException("Soap Header Error.", soapHE);
                    // Every unmatched fault name ends here; ConvertWSBErrorCode receives the name
                    // twice and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUsersFromGroup.performOperation with Exception  " + customException.Message, LogMessageType.Verbose, LogMessagePriority.High);
                // HandleException is called before the throw, so it runs no matter how the caller
                // reacts.
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
