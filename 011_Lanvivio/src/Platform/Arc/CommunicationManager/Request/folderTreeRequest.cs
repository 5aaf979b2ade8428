/*
 * Sends a folder tree xml for a workspace to the folderTree endpoint over POST. The body holds the
 * workspace id, client id, any CSF token and the URL-encoded xml. FolderTreeRequest builds that
 * body in a local builder, loads it and logs it without the token. URI and EmptyResponseObject
 * give the address and a folderTreeResponse.
 */
#region

using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class folderTreeRequest : ARCRequest
    {
        private string CREATE_FOLDER_TREE_URI = "/workspaces/folderTree";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Post FolderTree request API
        /// </summary>
        internal void FolderTreeRequest(RequestProperty p_request)
        {
            m_url = m_url + CREATE_FOLDER_TREE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder sb = new StringBuilder();
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            sb.Append(WRKSPC_ID + p_request.WorkspaceId);
            sb.Append(CLIENT + ConnectionParameters.GetClientId());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                sb.Append(CsfToken);
            }
            // HttpUtility.UrlEncode keeps & and = in the xml from splitting fields; a null Xml
            // leaves only "&xml=".
            sb.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(sb.ToString());
            // The token is removed from the logged copy; the loaded bytes keep it.
            string logData = sb.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }

        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new folderTreeResponse();
            }
        }
    }
}
