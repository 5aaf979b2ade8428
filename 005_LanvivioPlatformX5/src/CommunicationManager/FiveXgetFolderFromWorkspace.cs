/*
 * Fetches the folder list of one workspace from the folder web service. getFolderFromWorkspace
 * stores the workspace URI in a field, calls the inherited performWebServiceOperation, and then
 * returns workspaceFolderList, which only performOperation assigns from the getFolders response.
 * SOAP header faults are mapped by fault code name to session-expired, permission or generic
 * header exceptions, which are logged, handled and rethrown.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Each call reuses the same fields, so the instance holds the URI and folder list of its most
    /// recent request.
    /// </summary>
    internal class FiveXgetFolderFromWorkspace : WSBBaseCommunication
    {
        /// <summary>
        /// Stores the necessary data workspace folder
        /// </summary>
        private apiFolderPartial[] workspaceFolderList = null;

        /// <summary>
        /// Stores the necessary data work space uri
        /// </summary>
        private String m_WorkspaceUri;

        /// <summary>
        /// Gives access to the folder service object and its context value. It is set once in the
        /// constructor.
        /// </summary>
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        /// <summary>
        /// Default Constructor 
        /// </summary>
        public FiveXgetFolderFromWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Get Folder From Workspace.      
        /// </summary>
        internal apiFolderPartial[] getFolderFromWorkspace(String p_workspaceUri)
        {
            // The URI is stored rather than passed on because performOperation has no parameters.
            m_WorkspaceUri = p_workspaceUri;
            performWebServiceOperation();

            // The response array is returned unchanged, so an empty or null list from the service
            // is passed straight through.
            return workspaceFolderList;

        }

        /// <summary>
        /// Gets the folder list in work space from getFolders web service
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The URL is logged before the proxy is set.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetfolderServiceObject.Url + " (Webmethod Name: getFolders)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is applied only when both the current context and its proxy are
                    // non-null. Otherwise the service object keeps its earlier proxy.
                    m_webserviceObjectsClass.GetfolderServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The list is replaced only when this call returns. If the call throws, the field
                // keeps its previous value.
                workspaceFolderList = m_webserviceObjectsClass.GetfolderServiceObject.getFolders(m_webserviceObjectsClass.folderServiceILContext, m_WorkspaceUri);
            }
            catch (SoapHeaderException exception)
            {
                ILCBaseApplicationException exceptiontobethrown;
                // The fault code name selects the exception. Either session code gives a
                // session-expired error; the permission and private-content codes each give a
                // permission error with a distinct fixed code; any other code gives a generic
                // header error with a converted code.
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
                            //Setting the Error Code from UBB Webservice Exception.
                            exceptiontobethrown.ErrorCode = "IL_3_003_005";
                        }
                        else
                        {
                            //WSBException is thrown
                            exceptiontobethrown = new WSBSoapHeaderException("Soap Header Error.", exception);
                            //Setting the Error Code from UBB Webservice Exception.
                            exceptiontobethrown.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exception.Code.Name, exception.Code.Name, ErrorCodeDestination.IL_100);
                        }

                ILCLogging.HandleLogging("Exiting Method: FiveXgetFolderFromWorkspace.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.EXCEPTION, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                // The exception is thrown after logging and the shared handler. Exceptions that
                // are not SOAP header faults are not caught here.
                throw exceptiontobethrown;
            }
        }
    }
}
