/*
 * Creates a workspace from a template through the workspace web service and returns the new
 * workspace's URI. CreateWorkspace copies its arguments into fields and then calls the base
 * class's performWebServiceOperation. The performOperation override reads those fields, because it
 * takes no parameters, and writes the result into workspaceId for CreateWorkspace to return. SOAP
 * header faults are turned into application exceptions carrying error codes, then logged and
 * rethrown.
 */
using System;
using System.Linq;

using Lanvivio.Platform.X5.PlatformX5WebProxies;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Creates a workspace from the supplied template.
    /// </summary>
    internal class FiveXCreateWorkspace : WSBBaseCommunication
    {
        #region Private Member Variables
        /// <summary>
        /// An object that contains pointers to all web service proxies.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObject;
        /// <summary>
        /// Arguments of the current CreateWorkspace call, passed unchanged as the createWorkspace
        /// web method's arguments.
        /// </summary>
        private string templateURI = string.Empty;
        private string workspaceName = string.Empty;
        private string hostName = string.Empty;
        /// <summary>
        /// Result slot. It keeps its earlier value, which is empty on a new instance, whenever the
        /// service returns null data or an empty URI.
        /// </summary>
        private string workspaceId = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor to FiveXCreateWorkspace.
        /// </summary>
        /// <param name="p_webserviceObject"> webserviceObject object</param>
        public FiveXCreateWorkspace(WebserviceObjectsClass p_webserviceObject)
        {
            m_webserviceObject = p_webserviceObject;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Creates the named workspace and returns its identifier.
        /// </summary>
        /// <returns></returns>
        internal string CreateWorkspace(string templateURI, string workspaceName, string hostName)
        {
            ILCLogging.HandleLogging("Entering Method: FiveXCreateWorkspace.CreateWorkspace", LogMessageType.INFO, LogMessagePriority.Medium);
            // These assignments must come before performWebServiceOperation, since
            // performOperation reads the fields rather than parameters.
            this.templateURI = templateURI;
            this.workspaceName = workspaceName;
            this.hostName = hostName;
            //HIT THE WEB SERVICE METHOD CALL
            //USE THE BASE CLASS TO DELGATE CALL TO PERFROM OPERATION
            performWebServiceOperation();
            ILCLogging.HandleLogging("Exiting Method: FiveXCreateWorkspace.CreateWorkspace", LogMessageType.INFO, LogMessagePriority.Medium);
            // Returns an empty string on a new instance if the service gave back no URI.
            return workspaceId;
        } // End - CreateWorkspace
        #endregion

        #region Internal Operations
        /// <summary>
        /// Defines the behavior of the web service
        /// </summary>
        protected override void performOperation()
        {
            // Only SoapHeaderException is caught and mapped here; any other exception leaves this
            // method as it is.
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXCreateWorkspace.performOperation", LogMessageType.INFO, LogMessagePriority.Medium);
                ILCLogging.HandleLogging("WebService started URL: " +
                                       m_webserviceObject.GetworkspaceServiceObject.Url +
                                       " (Webmethod Name: CreateWorkspace)", LogMessageType.ERROR, LogMessagePriority.Medium);
                // When the current context carries a proxy, it replaces the proxy the service
                // object got when WebserviceObjectsClass first created it.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The session credentials come from workspaceServiceILContext, which
                // bindWebServicesILContext fills with the session ID, global session ID, auth
                // token and connect SID of the session service context.
                PlatformX5WebProxies.WorkspaceService.apiWorkspaceData workspaceData = m_webserviceObject.GetworkspaceServiceObject.createWorkspace(m_webserviceObject.workspaceServiceILContext, templateURI, workspaceName, hostName);
                // A null response or an empty URI leaves workspaceId unchanged instead of storing
                // the empty value.
                if (workspaceData != null && !string.IsNullOrEmpty(workspaceData.URI))
                {
                    workspaceId = workspaceData.URI;
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXCreateWorkspace.performOperation with list of Workspaces", LogMessageType.INFO, LogMessagePriority.Medium);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException baseApplicationException;
                // Matches on the fault code's name. Invalid or missing sessions map to
                // SessionExpiredException with IL_3_002_001, and the two permission codes map to
                // PermissionException with IL_3_003_003 or IL_3_003_005.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    baseApplicationException = new SessionExpiredException("Session Expired.", soapHeaderException);
                    baseApplicationException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    baseApplicationException = new PermissionException("User not authorized to access any workspace.", soapHeaderException);
                    baseApplicationException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    baseApplicationException = new PermissionException("User not authorized", soapHeaderException);
                    baseApplicationException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any other code keeps the fault's own message, and its error code comes from
                    // passing the code name to ConvertWSBErrorCode.
                    baseApplicationException = new WSBSoapHeaderException(soapHeaderException.Message, soapHeaderException);
                    baseApplicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.WSB);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXCreateWorkspace.performOperation with Exception " + baseApplicationException.Message, LogMessageType.INFO, LogMessagePriority.Medium);
                // The mapped exception is reported as a warning and then thrown, so callers of
                // CreateWorkspace see it instead of the raw SoapHeaderException.
                ILCException.HandleException(baseApplicationException, LogMessageType.WARNING);
                throw baseApplicationException;
            }
        } // End - performOperation
        #endregion Internal Operations
    }
}
