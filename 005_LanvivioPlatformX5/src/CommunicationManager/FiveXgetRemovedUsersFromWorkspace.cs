/*
 * Retrieves the users removed from one workspace as partial user records from the user service.
 * getRemovedUsersFromWorkspace stores the workspace URI, calls the inherited
 * performWebServiceOperation and returns the users field that performOperation fills. The current
 * context's proxy, when present, is first written onto the shared user service object. SOAP header
 * faults are mapped to session, permission or generic exceptions, logged, handled and rethrown.
 */
using System;


using System.Xml.Serialization;

using System.Web.Services.Protocols;
using System.Web.Services;


using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetRemovedUsersFromWorkspace : WSBBaseCommunication
    {
        /// <summary>
        /// Null until a call stores an array; a previous result stays here until a later successful
        /// call overwrites it.
        /// </summary>
        private apiUserPartial[] users = null;
        private string m_WorkspaceURI;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXgetRemovedUsersFromWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        //TestGetRemovedUsersFromWorkspaceService
        internal apiUserPartial[] getRemovedUsersFromWorkspace(string p_workspaceURI)
        {
            // Must be set before the base routine runs, since performOperation takes the URI only
            // from this field.
            m_WorkspaceURI = p_workspaceURI;
            performWebServiceOperation();

            return users;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getRemovedUsersFromWorkspace)",
                               LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);
                
                // With no context or no proxy, the user service object is left with its previous
                // Proxy.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }                

                // Sends the user service's call context from the shared objects together with the
                // workspace URI.
                users = m_webserviceObjectsClass.GetuserServiceObject.getRemovedUsersFromWorkspace(m_webserviceObjectsClass.userServiceILContext, m_WorkspaceURI);

            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Both session fault names share one code. The permission and private-content
                // faults each give PermissionException with a separate code. Any other fault name
                // is converted into a code for a WSBSoapHeaderException.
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

                // The exception is logged, handed to ILCException.HandleException and thrown, so
                // the caller receives it instead of a user array.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetRemovedUsersFromWorkspace.performOperation with Exception  " + exception.Message,
                                LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.HIGH);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }
    }
}
