/*
 * Fetches the details of one folder for viewing through the folder service.
 * getFolderDetailDataFromWorkspace stores a workspace URI and a folder URI, runs the inherited
 * performWebServiceOperation and returns folderDetails. performOperation fills folderDetails from
 * getFolderForView, which receives the folder URI and the folder service's call context. The
 * current context's proxy, when present, is set on the shared folder service object beforehand.
 * SOAP header faults are translated into typed exceptions and rethrown.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXgetFolderDataForView : WSBBaseCommunication
    {
        /// <summary>
        /// Null until performOperation stores a result; a result from an earlier call stays until
        /// replaced.
        /// </summary>
        private apiFolderData folderDetails = null;
        private string m_WorkspaceUri;
        private string m_FolderUri;
        private WebserviceObjectsClass m_webserviceObjectsClass;

        public FiveXgetFolderDataForView(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        //TestGetFolderForViewService
        internal apiFolderData getFolderDetailDataFromWorkspace(string p_workspaceUri,string p_folderUri)
        {
            // Both URIs are kept in fields. The request made in performOperation reads only the
            // folder URI.
            m_WorkspaceUri = p_workspaceUri;
            m_FolderUri = p_folderUri;
            performWebServiceOperation();

            return folderDetails;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetfolderServiceObject.Url + " (Webmethod Name: getFolders)",
                               LogMessageType.WEBSERVICE_DETAILS, LogMessagePriority.LOW);
                
                // Without a context or its proxy, the folder service object keeps whatever Proxy
                // it had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetfolderServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                //Webservice call to get the details of the folder for viewing
                folderDetails = m_webserviceObjectsClass.GetfolderServiceObject.getFolderForView(m_webserviceObjectsClass.folderServiceILContext, m_FolderUri);
              
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException exception;

                // Code.Name is the fault code's local name. The session faults, the permission
                // fault and the private-content fault each map to a fixed code. Anything else is
                // converted by CommonUtilities into a code for a WSBSoapHeaderException.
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
                    exception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    exception = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.USER);
                }

                // After logging at high priority and handling, the exception is thrown on, so
                // getFolderDetailDataFromWorkspace never returns after a header fault.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + exception.Message,
                                LogMessageType.ERROR, LogMessagePriority.HIGH);
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }

        }
    }
}
