/*
 * Lists the members of one group as partial user records from the user service. getUsersFromGroup
 * stores the group URI, calls the inherited performWebServiceOperation and returns the users field
 * filled by performOperation. Before the request, the current context's proxy, if any, is set on
 * the shared user service object. SOAP header faults are translated into session, permission or
 * generic exceptions, which are logged, handled and rethrown.
 */
using System;
using System.Web.Services.Protocols;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetUsersFromGroup : WSBBaseCommunication
    {
        /// <summary>
        /// Null until performOperation stores a result, and it keeps an earlier result until a
        /// later call replaces it.
        /// </summary>
        private apiUserPartial[] users = null;
        private string m_GroupURI;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXgetUsersFromGroup(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        //TestGetUserGroupMemebersService
        internal apiUserPartial[] getUsersFromGroup(string p_groupURI)
        {
            // Stored first because performOperation reads the group URI only from this field.
            m_GroupURI = p_groupURI;
            performWebServiceOperation();

            return users;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getUsersFromGroup)",
                               LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);
                
                // If the context or its proxy is missing, the user service object keeps its
                // existing Proxy.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                                

                // The user service's call context from the shared objects accompanies the group
                // URI.
                users = m_webserviceObjectsClass.GetuserServiceObject.getUsersFromGroup(m_webserviceObjectsClass.userServiceILContext, m_GroupURI);
                
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Session faults map to SessionExpiredException. The permission and
                // private-content faults map to PermissionException with different codes. Every
                // other fault name is converted into a code for a WSBSoapHeaderException.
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
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    exception = new PermissionException("User not authorized", soapHeaderException);
                    exception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // The translated exception is logged, handled and thrown, so getUsersFromGroup
                // ends with that exception instead of a result.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUsersFromGroup.performOperation with Exception  " + exception.Message,
                                LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.HIGH);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }
    }
}
