/*
 * Searches workspaces by name, description, host, industry code, phase and view type through the
 * workspace service's searchWorkspaces. One filter-criteria object is created in the constructor
 * and refilled from the arguments on every call. searchWorksapces then runs the base class's
 * performWebServiceOperation and returns the array that performOperation stored. SOAP header
 * faults are mapped to session, permission, private-content, or generic header exceptions with
 * error codes, logged, and rethrown. Other exceptions pass through.
 */
using System;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>Class to search workspaces</summary>
    class FiveXsearchWorkspaces : WSBBaseCommunication
    {
        #region member variables
        /// <summary>
        /// Holds the service's result between performOperation and the return in searchWorksapces.
        /// It is null before any successful search.
        /// </summary>
        private apiWorkspacePartial[] workspaceDataList;
        /// <summary>
        /// Created once and reused by every search on this instance.
        /// </summary>
        private apiWorkspaceFilterCriteria workspaceFilterCriteria;
        /// <summary>
        /// Provides the workspace service object and its context for every search.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObject;
        #endregion
        #region Constructor
        /// <summary>
        /// constructor having object of the webservices class as input.
        /// </summary>
        public FiveXsearchWorkspaces(WebserviceObjectsClass p_webserviceObject)
        {    
            m_webserviceObject = p_webserviceObject;
            // Built here so searchWorksapces can assign its fields without a null check.
            workspaceFilterCriteria = new apiWorkspaceFilterCriteria();
        }
        #endregion
        #region member methods

        internal apiWorkspacePartial[] searchWorksapces(String p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType)
        {
            // All six filter fields are overwritten on every call, so values from an earlier
            // search on the same instance do not carry over. A null argument is forwarded as null.
            workspaceFilterCriteria.workspaceName = p_workspaceName;
            workspaceFilterCriteria.description = p_description;
            workspaceFilterCriteria.hostName = p_hostName;
            workspaceFilterCriteria.industryCode = p_industryCode;
            workspaceFilterCriteria.phase = p_phase;
            workspaceFilterCriteria.viewType = p_viewType;

            ILCLogging.HandleLogging("Entering Method: FiveXsearchWorkspaces.searchWorksapces", LogMessageType.INFO, LogMessagePriority.LOW);
            performWebServiceOperation();
            ILCLogging.HandleLogging("Exiting Method: FiveXsearchWorkspaces.searchWorksapces", LogMessageType.INFO, LogMessagePriority.LOW);
            // Returns the array exactly as the service produced it; this method does not filter or
            // copy it.
            return workspaceDataList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXsearchWorkspaces.performOperation", LogMessageType.INFO, LogMessagePriority.LOW);
                // The URL line is logged with the PERF message type, while the entry and exit
                // lines use INFO.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url + " (Webmethod Name: searchWorksapces)", LogMessageType.PERF, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {            
                    // The proxy from the current context is used only when both the context and
                    // its Proxy exist.
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The service's array is assigned directly. When it throws, the catch below leaves
                // the field unchanged before rethrowing.
                workspaceDataList = m_webserviceObject.GetworkspaceServiceObject.searchWorkspaces(m_webserviceObject.workspaceServiceILContext, workspaceFilterCriteria);
                ILCLogging.HandleLogging("Exiting Method: FiveXsearchWorkspaces.performOperation with list of Workspaces", LogMessageType.INFO, LogMessagePriority.LOW);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCBaseApplicationException _appEx;

                // The invalid-session and session-not-found codes both map to a
                // SessionExpiredException with IL_3_002_001.
                if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || _wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {

                    _appEx = new SessionExpiredException("Session Expired.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_002_001";
                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {

                    // A permission fault maps to IL_3_003_003 with a message specific to workspace
                    // access.
                    _appEx = new PermissionException("User not authorized to access any workspace.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_003";

                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    // A private-content permission fault maps to IL_3_003_005. The fault message
                    // is not inspected here.
                    _appEx = new PermissionException("User not authorized", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other fault code becomes a WSBSoapHeaderException, whose code is
                    // converted from the fault code name for the platform destination.
                    _appEx = new WSBSoapHeaderException("Soap Header Error.", _wsSoapException);
                    _appEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(_wsSoapException.Code.Name, _wsSoapException.Code.Name, ErrorCodeDestination.PLATFORM);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXsearchWorkspaces.performOperation with Exception  " + _appEx.Message, LogMessageType.INFO, LogMessagePriority.LOW);
                ILCException.HandleException(_appEx, LogMessageType.ERROR);
                // Rethrown after logging and handling, so the caller gets the mapped exception and
                // not a result.
                throw _appEx;
            }
        }
        #endregion
    }
}
