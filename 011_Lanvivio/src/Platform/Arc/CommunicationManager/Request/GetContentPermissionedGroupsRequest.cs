/*
 * Builds the POST body that lists the groups permissioned on workspace folders, sent to the
 * service whose address CommonUtilities.GetCGLServiceURL builds. GetContentPermissionedGroups
 * takes the workspace id and request XML directly, not a RequestProperty, and sends no context or
 * status flags. It loads the body through LoadBytes, sets POST and logs the body without the
 * token.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetContentPermissionedGroups
    /// </summary>
    internal class GetContentPermissionedGroupsRequest : ARCRequest
    {
        private string GET_PERMISSIONED_GROUPS_URI = "/workspaces/permissions/folders";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        /// <summary>
        /// The xml parameter name; its value is taken from the xmlRequest argument.
        /// </summary>
        private string XML = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will retrieve the request parameters
        /// </summary>
        /// <param name="workspaceId"> workspace Id. </param>
        /// <param name="xmlRequest"> request xml. </param>
        internal void GetContentPermissionedGroups(string workspaceId, string xmlRequest)
        {
            m_url = m_url + GET_PERMISSIONED_GROUPS_URI;
            data.Append(WRKSPC_ID + workspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The XML is appended exactly as passed; this method does not URL-encode it.
            data.Append(XML + xmlRequest);
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            LoadBytes(data.ToString());
            // The method is set after LoadBytes here, while most requests here set it before
            // building the body.
            this.Method = HTTPTransferMethod.POST.ToString();
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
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
                // This overrides the base address, so URI points at the service built from the
                // host name and URL scheme.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);                 
            }
        }

        /// <summary>
        /// Each read returns a new folder-permissioned-group response object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetFolderPermissionedGroupResponse();
            }
        }

    }
}
