/*
 * Builds and loads a form body that asks the ARC folder items endpoint to delete items, with
 * httpStatus fixed at F and method=DELETE carried as a field. The body is sent by POST to
 * BaseAddress plus the path. Only the path is written to the log.
 */
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class DeleteFolderItemsRequest:ARCRequest
    {
        private string DELETE_FOLDER_ITEMS_URI = "/workspaces/folders/items";

        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string HTTPSTATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        internal void deleteFolderItems(string workspaceId, string xml)
        {
            // Both the path and the body field accumulate, so calling deleteFolderItems twice on
            // one instance appends a second path and a second set of fields.
            this.m_url += DELETE_FOLDER_ITEMS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // The workspace id and the xml are taken as given strings. A null xml is passed
            // straight to WebUtility.UrlEncode.
            data.Append(WRKSPC_ID + workspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Unlike the other delete requests, the status flag here is the literal F rather than
            // a caller value.
            data.Append(HTTPSTATUS + "F");
            if (!string.IsNullOrEmpty(this.CsfToken)) data.Append(this.CsfToken);
            // The XML is form-encoded and is left out of the log line.
            data.Append(XML_STRING + System.Net.WebUtility.UrlEncode(xml));
            data.Append(METHOD + HTTPTransferMethod.DELETE.ToString());

            LoadBytes(data.ToString());
            // Only the path is logged, so neither the token nor the xml reaches the log.
            ILCLogging.HandleLogging("API - " + this.m_url, LogMessageType.APIRequest, LogMessagePriority.Low);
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
