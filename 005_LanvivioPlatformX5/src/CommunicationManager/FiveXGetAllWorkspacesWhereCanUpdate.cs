/*
 * Asks the workspace service for every workspace in which the current user may update a
 * publication and returns the resulting array. The public method logs around the inherited
 * performWebServiceOperation and then reads workspaceDataList, which performOperation writes after
 * setting the client's proxy from the current context and calling
 * getAllWorkspacesWhereCanUpdatePublication. A SOAP header fault is mapped by its fault name to a
 * session, permission or generic exception carrying an error code. That exception is logged,
 * handed to HandleException and thrown. Results pass through a field, so overlapping calls on one
 * instance would share it.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class provides methods to get list of all Workspaces
    /// where the user can update a publication.
    /// </summary>
    internal class FiveXGetAllWorkspacesWhereCanUpdate : WSBBaseCommunication
    {
        /// <summary>
        /// Null on a new instance; written only when the web method returns normally, so it
        /// otherwise keeps the last successful result.
        /// </summary>
        private apiWorkspacePartial[] workspaceDataList;
        /// <summary>
        /// Provides both the workspace service client and the context object sent with each call;
        /// the reference is stored as given.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObject;
        public FiveXGetAllWorkspacesWhereCanUpdate(WebserviceObjectsClass p_webserviceObject)
        {
            m_webserviceObject = p_webserviceObject;
        }
        /// <summary>
        /// This method is used to get all the workspace's where the user can update a publication.
        /// </summary>
        /// <returns>array of apiWorkspacePartial</returns>
        internal apiWorkspacePartial[] GetAllWorkspacesWhereCanUpdate()
        {
            ILCLogging.HandleLogging("Entering Method: FiveXGetAllWorkspacesWhereCanUpdate.GetAllWorkspacesWhereCanUpdate", LogMessageType.Verbose);
            performWebServiceOperation();
            ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspacesWhereCanUpdate.GetAllWorkspacesWhereCanUpdate", LogMessageType.Verbose);
            // Read after the inherited call returns, so it reflects what performOperation stored
            // during that call.
            return workspaceDataList;
        }

        /// <summary>
        /// This method calls the web method inside a try catch block and hadles all exceptions with proper exception codes and messages.
        /// It calls getAllWorkspacesWhereCanUpdatePublication(workspaceServiceContext) web method.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXGetAllWorkspacesWhereCanUpdate.performOperation", LogMessageType.Verbose);
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url + " (Webmethod Name: GetAllWorkspacesWhereCanUpdate)", LogMessageType.Information);

                // When there is no current context or it has no proxy, the client's existing Proxy
                // setting is left as it was.
                if(Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }               
                
                // No argument narrows the query beyond the service context; the returned array,
                // null or empty included, is stored without checks.
                workspaceDataList = m_webserviceObject.GetworkspaceServiceObject.getAllWorkspacesWhereCanUpdatePublication(
                                    m_webserviceObject.workspaceServiceILContext);                
           
                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspacesWhereCanUpdate.performOperation with list of Workspaces", LogMessageType.Verbose);
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SoapHeaderException is mapped; any other failure in the try block leaves
                // this method untranslated.
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // For example, a fault whose name equals ERROR_CODE_PERMISSION_EXCEPTION ends
                    // here and is thrown as a PermissionException with ErrorCode IL_3_003_003.
                    customException = new PermissionException("User not authorized to access any workspace.", soapHE);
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
                    // The fallback for every unmatched fault name; the error code comes from
                    // ConvertWSBErrorCode, given the fault name twice and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspacesWhereCanUpdate.performOperation with Exception " + customException.Message, LogMessageType.Verbose);
                // HandleException is called before the throw, so the exception is handled here
                // regardless of what callers do with it.
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
