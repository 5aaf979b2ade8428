using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetGroupDocumentPermission
    /// </summary>
    internal class GetGroupDocumentPermissionRequest : ARCRequest
    {
        private string GET_DOCUMENT_PERMISSIONS_URI = "/workspaces/documents";
        /// <summary>
        /// Here client comes first in the body and workspaceId follows it with a leading &amp;.
        /// </summary>
        private string CLIENT = "client=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string WORKSPACEID = "&workspaceId=";
        private string PERMISSIONEDTOGROUP = "&permissionedToGroupId=";
        private string workspaceId;
        private string workspaceGroupId;
        private string m_url = string.Empty;
        private System.Text.StringBuilder data = new System.Text.StringBuilder();

        /// <summary>
        /// Sets the request method
        /// </summary>
        public GetGroupDocumentPermissionRequest()
        {
           // The method is set in the constructor because the setup method does not set it.
           this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// This function will retrieve the request parameters
        /// for the details of the Documents permissioned to a group (Group Documents)
        /// </summary>
        public void SetupGroupPermissionRequest()
        {
            // Appended, so a single instance supports one setup only.
            m_url = m_url + GET_DOCUMENT_PERMISSIONS_URI;
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTPSTATUS);
            // WorkspaceId and WorkspaceGroupId must be set before this call; if they are null,
            // empty values are sent.
            data.Append(WORKSPACEID + WorkspaceId);
            data.Append(PERMISSIONEDTOGROUP + workspaceGroupId);
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            LoadBytes(data.ToString());
            // Only the path is logged here, not the form body.
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.Information);
        }

        
        /// <summary>
        /// Gets or sets WorkspaceId value
        /// </summary>
        public string WorkspaceId
        {
            get
            {
                return this.workspaceId;
            }

            set
            {
                this.workspaceId = value;
            }
        }

        /// <summary>
        /// Gets or sets WorkspaceGroupId value
        /// </summary>
        public string WorkspaceGroupId
        {
            get
            {
                return this.workspaceGroupId;
            }

            set
            {
                this.workspaceGroupId = value;
            }
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Base URL of the service.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                // Sent to the CGL service host instead of the default base address.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme); 
            }
        }

        /// <summary>
        /// The group documents response is parsed as a document response.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetDocumentResponse();
            }
        }
    }
}
