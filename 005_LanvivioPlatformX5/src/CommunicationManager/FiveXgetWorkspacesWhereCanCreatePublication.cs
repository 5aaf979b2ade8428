using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using System;
using System.Linq;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class is useful for calling business method 
    /// interact with Web service
    /// is related toget workspaces get the workspace where user can create publication.
    /// </summary>
    internal class FiveXgetWorkspacesWhereCanCreatePublication : WSBBaseCommunication
    {
        /// <summary>
        /// Stores the data for workspace list 
        /// </summary>
        private apiWorkspacePartial[] workspaceDataList;
        // Instance of Webservice object
        private WebserviceObjectsClass m_webserviceObject = null;

        /// <summary>
        /// Default Constructor 
        /// </summary>
        public FiveXgetWorkspacesWhereCanCreatePublication(WebserviceObjectsClass p_webserviceObject)
        {
            // The caller supplies the service proxies and their session contexts; this class only
            // reads them.
            m_webserviceObject = p_webserviceObject;

        }

        /// <summary>
        /// Gets the Work spaces where can create publication for ILContextData object
        /// </summary>
        /// <returns>list of work spaces</returns>
        internal apiWorkspacePartial[] GetWorkspacesWhereCanCreatePublication()
        {
            try
            {
                // The base class runs performOperation; any exception other than
                // PermissionException passes through to the caller.
                performWebServiceOperation();
            }
            catch (PermissionException pe)
            {
                // A permission fault is handled here instead of rethrown, so the caller gets
                // whatever list was stored before, which is null if no earlier call on this
                // instance succeeded.
                ILCException.HandleException(pe, LogMessageType.EXCEPTION);

            }
            // Null when the service call failed with a permission fault and no earlier call on
            // this instance succeeded.
            return workspaceDataList;
        }

        /// <summary>
        /// The method to execute the webservice operation 
        /// for getWorkspacesWhereCanCreatePublication web method
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url + " (Webmethod Name: getWorkspacesWhereCanCreatePublication)", LogMessageType.GENERALINFO, LogMessagePriority.LOW);
                // The current proxy is copied onto the service client before every call, so a
                // proxy change in the context applies to the next request.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                workspaceDataList = m_webserviceObject.GetworkspaceServiceObject.getWorkspacesWhereCanCreatePublication(m_webserviceObject.workspaceServiceILContext);
            }
            catch (SoapHeaderException exception)
            {
                ILCBaseApplicationException exceptiontobethrown;
                // Both session codes map to one session-expired error so callers need to handle
                // only one case.
                if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exceptiontobethrown = new SessionExpiredException("Session Expired.", exception);
                    //Setting the Error Code from UBB Webservice Exception.
                    exceptiontobethrown.ErrorCode = "IL_3_002_001";
                }
                else
                    if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                    {
                        // Unlike the sibling calls, this permission message names publication
                        // creation, which is what the caller reports when no workspace allows it.
                        exceptiontobethrown = new PermissionException("User not authorized to create publication for any workspace.", exception);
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

                // The error is logged, passed to the handler and then rethrown, so the caller
                // still sees it.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetWorkspaces.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.EXCEPTION, LogMessagePriority.LOW);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                throw exceptiontobethrown;
            }
        }

    }
}
