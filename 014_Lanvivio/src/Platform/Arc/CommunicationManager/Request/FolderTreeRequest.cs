/*
 * Builds a form body for the ARC folder tree endpoint from the caller's workspace id and xml,
 * loads it as the request bytes and logs it. FolderTreeRequest must run before URI is read,
 * because it appends the path that URI joins to BaseAddress. EmptyResponseObject returns a new
 * folderTreeResponse.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for folder tree Request...
    /// </summary>
    internal class folderTreeRequest : ARCRequest
    {
        private string CREATE_FOLDER_TREE_URI = "/workspaces/folderTree";

        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Request to Create Folder tree in Arc
        /// </summary>
        internal void FolderTreeRequest(RequestProperty p_request)
        {
            // Appended; the instance is meant for a single call.
            this.m_url += CREATE_FOLDER_TREE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            StringBuilder postData = new StringBuilder();

            //Setting default values (temp fix)
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            // The body holds only workspaceId, client, the token if any, and xml. Neither the
            // context flag, the status flag nor a method field is written.
            postData.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            postData.Append(CLIENT + ConnectionParameters.GetClientId());
            if (!string.IsNullOrEmpty(this.CsfToken)) postData.Append(this.CsfToken);
            // HttpUtility.UrlEncode escapes characters such as "&" and "=" in the xml, so they
            // cannot start new form fields.
            postData.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));

            LoadBytes(postData.ToString());
            // The full body is logged as built.
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + postData.ToString(), LogMessageType.APIRequest, LogMessagePriority.Low);

        }

        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new folderTreeResponse(); }
        }
    }
}
