/*
 * Builds a form body that asks the ARC folders endpoint to delete a folder, defaulting the
 * caller's context and status flags to F unless they are T. The body is loaded as the request
 * bytes and logged with the token removed. deleteFolderRequest must run before URI is read,
 * because it supplies the path. URI always uses BaseAddress, with no smart mount lookup.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for delete folder Request.
    /// </summary>
    internal class DeleteFolderRequest : ARCRequest
    {
        private string DELETE_FOLDER_URI = "/workspaces/folders";

        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        private string DELETEFOLDERCONTENTS = "&deleteFolderContents=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Request to delete folder in ARC
        /// </summary>
        internal void deleteFolderRequest(RequestProperty p_request)
        {
            // Appended, not assigned; one call per instance keeps the path single.
            this.m_url += DELETE_FOLDER_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            System.Text.StringBuilder postData = new System.Text.StringBuilder();

            //Setting default values (temp fix)
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            // The body starts "workspaceId=…&client=…&provideContext=…&httpStatus=…", followed by
            // the xml and then method=DELETE.
            postData.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            postData.Append(CLIENT + ConnectionParameters.GetClientId());
            postData.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            postData.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The XML is form-encoded so that characters such as ampersands in it do not
            // split the form fields.
            postData.Append(XML_STRING + System.Net.WebUtility.UrlEncode(p_request.Xml));
            postData.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            // Here the token comes after the method field and before deleteFolderContents, unlike
            // the document delete, where it precedes the xml.
            if (!string.IsNullOrEmpty(this.CsfToken)) postData.Append(this.CsfToken);
            // DeleteFolderContents is appended in its default string form, with no defaulting, so
            // the server receives whatever the caller set.
            postData.Append(DELETEFOLDERCONTENTS + p_request.DeleteFolderContents);

            LoadBytes(postData.ToString());
            // The conditional avoids calling Replace with an empty search string, which throws.
            // With no token, the body is logged unchanged.
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? postData.ToString() : postData.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.APIRequest, LogMessagePriority.Low);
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
            get { return new ContentDeleteResponse(); }
        }
    }
}
