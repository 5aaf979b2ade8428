/*
 * Requests the items of one folder in a workspace. The body is a form string with method=GET,
 * includeActions=T and the caller's context, status and client values, loaded as bytes for a POST
 * and logged. getFolderEntityData must run before URI is read, since it appends the path that URI
 * joins to BaseAddress. EmptyResponseObject returns a new GetFolderEntityResponce.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for get folder entity Request.
    /// </summary>
    public class GetFolderEntityRequest : ARCRequest
    {
        private string GET_FOLDER_URI = "/workspaces/folders/items";

        private string WRKSPC_ID = "workspaceId=";
        private string METHOD = "&method=";
        private string FOLDER_ID = "&folderId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// p_includeActions is not read, since includeActions is always sent as T. The flag and
        /// client strings are passed through with no defaulting, and each must be non-null because
        /// ToString is called on it.
        /// </summary>
        internal void getFolderEntityData(long p_workspaceID, long p_folderID, string p_includeActions,
            string p_provideContext, string p_httpStatus, string p_client)
        {
            this.m_url += GET_FOLDER_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            StringBuilder postData = new StringBuilder();
            // For workspace 4 and folder 11 the body begins
            // "workspaceId=4&method=GET&folderId=11&client=…".
            postData.Append(WRKSPC_ID + p_workspaceID.ToString());
            postData.Append(METHOD + HTTPTransferMethod.GET.ToString());
            postData.Append(FOLDER_ID + p_folderID.ToString());
            postData.Append(CLIENT + p_client.ToString());
            postData.Append(PROVIDE_CONTEXT + p_provideContext.ToString());
            postData.Append(HTTP_STATUS + p_httpStatus.ToString());
            // Written as a literal, so every request from this class asks for actions.
            postData.Append("&includeActions=T");
            if (!string.IsNullOrEmpty(this.CsfToken)) postData.Append(this.CsfToken);

            // The logged text matches the loaded body, token included when set.
            LoadBytes(postData.ToString());
            this.Method = HTTPTransferMethod.POST.ToString();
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
            get { return new GetFolderEntityResponce(); }
        }
    }
}
