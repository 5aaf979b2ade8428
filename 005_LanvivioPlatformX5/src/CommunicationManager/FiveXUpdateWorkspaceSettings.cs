/*
 * Updates a workspace on the server by reading its current data record, applying the values the
 * caller supplied, refreshing the suppressWelcomeAlert entry in its info list and writing the
 * whole record back. Both public entry points only store their arguments in fields and then call
 * performWebServiceOperation. performOperation reads those fields, so they must be set before that
 * call. UpdateSuppressWelcomeAlertOnly sets a flag that skips applying the caller's values, which
 * leaves only the info-list refresh. SOAP header faults are turned into application exceptions
 * carrying error codes, then logged and rethrown.
 */
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXUpdateWorkspaceSettings : WSBBaseCommunication
    {
        /// <summary>
        /// Holds the workspace service proxy and the workspace service context, which are used for
        /// both the read call and the write call.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObject;
        private string workspaceId = string.Empty ;
        private WorkspaceSettings workspaceSettings;
        private string host = string.Empty;
        private string workspaceName = string.Empty;
        /// <summary>
        /// description and cusipId start as null while the other strings start empty, and this
        /// matches their checks. For these two, null means "leave unchanged", so an empty string
        /// passed for either is still written and can clear the value on the server.
        /// </summary>
        private string description = null;
        private string phase = string.Empty;
        private string cusipId = null;
        /// <summary>
        /// When true, performOperation sends back the fetched record unchanged except for the
        /// suppressWelcomeAlert info entry.
        /// </summary>
        private bool updateSuppressWelcomeAlertOnly = false;

        public FiveXUpdateWorkspaceSettings(WebserviceObjectsClass p_webserviceObject)
        {
            m_webserviceObject = p_webserviceObject;
        }

        /// <summary>
        /// Sends only the suppressWelcomeAlert flag. The flag's value is not passed in;
        /// performOperation reads it from the current user's cached workspace.
        /// </summary>
        internal void UpdateSuppressWelcomeAlertOnly(string workspaceId)
        {
            ILCLogging.HandleLogging("Entering Method: FiveXUpdateWorkspaceSettings.UpdateSuppressWelcomeAlertOnly", LogMessageType.Timing, LogMessagePriority.SystemLevel);
            this.workspaceId = workspaceId;
            this.updateSuppressWelcomeAlertOnly = true;
            performWebServiceOperation();
            ILCLogging.HandleLogging("Exiting Method: FiveXUpdateWorkspaceSettings.UpdateSuppressWelcomeAlertOnly", LogMessageType.Timing, LogMessagePriority.SystemLevel);
        }

        /// <summary>
        /// Request to update workspace setting.
        /// </summary> 
        internal bool UpdateWorkspaceSettings(string workspaceId, string description, string host, string workspaceName, string phase, string cusipId, WorkspaceSettings workspaceSettings)
        {
            ILCLogging.HandleLogging("Entering Method: FiveXUpdateWorkspaceSettings.UpdateWorkspaceSettings", LogMessageType.Timing, LogMessagePriority.SystemLevel);
            this.workspaceId = workspaceId;
            this.workspaceSettings = workspaceSettings;

            // Each argument is copied only when it carries a value: non-null for description and
            // cusipId, non-empty for host, name and phase. Otherwise the field keeps whatever it
            // already holds on this instance.
            if (description != null)
            {
                this.description = description;
            }

            if (!string.IsNullOrEmpty(host))
            {
                this.host = host;
            }

            if (!string.IsNullOrEmpty(workspaceName))
            {
                this.workspaceName = workspaceName;
            }

            if (!string.IsNullOrEmpty(phase))
            {
                this.phase = phase;
            }

            if(cusipId != null)
            {
                this.cusipId = cusipId;
            }
            
            // The boolean returned to the caller is the one reported by
            // performWebServiceOperation.
            bool returnVal = performWebServiceOperation();

            ILCLogging.HandleLogging("Exiting Method: FiveXUpdateWorkspaceSettings.UpdateWorkspaceSettings", LogMessageType.Timing, LogMessagePriority.SystemLevel);

            return returnVal;
        }

        /// <summary>
        /// perform the operation set by base class .
        /// </summary>      
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXUpdateWorkspaceSettings.performOperation", LogMessageType.Timing, LogMessagePriority.SystemLevel);
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url +
                                         " (Webmethod Name: UpdateWorkspaceData)", LogMessageType.WebSvc, LogMessagePriority.SystemLevel);

                // When the current context has a proxy configured, the workspace service is
                // pointed at it before any call, so both the read and the write go through it.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }

                // Fetching the current record first means fields the caller did not supply are
                // sent back as they stand on the server rather than blanked.
                apiWorkspaceData apiWorkspaceData = m_webserviceObject.GetworkspaceServiceObject.getWorkspaceDataForUpdate(m_webserviceObject.workspaceServiceILContext, workspaceId);

                // These are the same presence checks as in UpdateWorkspaceSettings, so a record
                // field is overwritten only when a value was stored for it.
                if (!updateSuppressWelcomeAlertOnly)
                {
                    if (description != null)
                    {
                        apiWorkspaceData.description = description;
                    }
                    if (!string.IsNullOrEmpty(host))
                    {
                        apiWorkspaceData.host = host;
                    }
                    if (!string.IsNullOrEmpty(workspaceName))
                    {
                        apiWorkspaceData.name = workspaceName;
                    }
                    if (!string.IsNullOrEmpty(phase))
                    {
                        apiWorkspaceData.phaseName = phase;
                    }
                    if (cusipId != null)
                    {
                        // The cusipId value is written to the record's industryCodeValue field.
                        apiWorkspaceData.industryCodeValue = cusipId;
                    }
                }
              
                
                List<nameValueNode> latestInfo = new List<nameValueNode>();
                // The existing info entries are kept and the flag is appended; any existing entry
                // named suppressWelcomeAlert is replaced by it.
                latestInfo.AddRange(apiWorkspaceData.info);
                latestInfo.RemoveAll(node => node.name == "suppressWelcomeAlert");
                // The new entry carries the flag as the string "true" or "false".
                nameValueNode workspaceProps = new nameValueNode();
               
                workspaceProps.name = "suppressWelcomeAlert";
                bool SuppressWelcomeAlert = false;
                // Keeps only the text after the last dot, so "ws.folder.42" gives "42". With no
                // dot, LastIndexOf returns -1 and Substring(0) keeps the whole id.
                string modifiedWorkspaceId = workspaceId.Substring(workspaceId.LastIndexOf(".") + 1);
                // The flag comes from the logged-on user's workspace list, so the value sent is
                // the locally held AbstractWorkspace setting.
                SuppressWelcomeAlert = (Context.currentContext.User.GetAllWorkspaceByID(modifiedWorkspaceId) as AbstractWorkspace).SuppressWelcomeAlert;
                workspaceProps.value = (SuppressWelcomeAlert == true ? "true" : "false");
                latestInfo.Add(workspaceProps);
                apiWorkspaceData.info = latestInfo.ToArray();
                
                // Sends the full record back, including the rebuilt info array.
                m_webserviceObject.GetworkspaceServiceObject.updateWorkspaceData(m_webserviceObject.workspaceServiceILContext, apiWorkspaceData);
                
                
                
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdateWorkspaceSettings.performOperation with list of Workspaces", LogMessageType.Timing, LogMessagePriority.SystemLevel);
            }
            catch (SoapHeaderException soapheaderexception)
            {
                // Invalid-session and session-not-found codes both map to SessionExpiredException
                // with IL_3_002_001. The two permission codes map to PermissionException with
                // different codes. Any other code is passed through ConvertWSBErrorCode.
                ILCBaseApplicationException ilcex = null;
                if ((soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION)) ||
                    (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION)))
                {
                    ilcex = new SessionExpiredException("Session Expired.", soapheaderexception);
                    ilcex.ErrorCode = "IL_3_002_001";
                }
                else if (soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ilcex = new PermissionException("User not authorized to access any workspace.", soapheaderexception);
                    ilcex.ErrorCode = "IL_3_003_003";
                }
                else if(soapheaderexception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ilcex = new PermissionException("User not authorized", soapheaderexception);
                    ilcex.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    ilcex = new WSBSoapHeaderException("Soap Header Error.", soapheaderexception);
                    ilcex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapheaderexception.Code.Name, soapheaderexception.Code.Name);
                }
                // Only SoapHeaderException is caught here; any other exception leaves
                // performOperation without this logging.
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdateWorkspaceSettings.performOperation with Exception " + ilcex.Message, LogMessageType.Timing, LogMessagePriority.SystemLevel);
                ILCException.HandleException(ilcex, LogMessageType.Error);
                throw ilcex;
            }
        }
    }
}
