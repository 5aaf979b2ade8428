/*
 * Builds a form body for the ARC content notes endpoint that reads notes described by the caller's
 * xml, with method=GET as a field. The caller's status flag is forced to F unless it is T. The
 * body is loaded as the request bytes and logged, and URI is BaseAddress plus the path appended by
 * getDocumentNotesRequest.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for get document notes Request.
    /// </summary>

    internal class GetDocumentNotesRequest : ARCRequest
    {
        private string DOCUMENT_NOTES_URI = "/workspaces/contentNotes";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Request to get document notes in ARC
        /// </summary>

        internal void getDocumentNotesRequest(RequestProperty p_request)
        {
            // Appended, so one call per instance keeps the path single.
            this.m_url += DOCUMENT_NOTES_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            //Setting default values (temp fix)
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            // Field order: workspaceId, client, httpStatus, method, the token if any, then xml. No
            // provideContext field is sent.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The read verb rides in the body while the transport stays POST.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(this.CsfToken)) data.Append(this.CsfToken);
            // HttpUtility.UrlEncode keeps "&" and "=" inside the notes xml from breaking the form
            // fields.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));

            // The logged text is identical to the loaded body, token included when set.
            LoadBytes(data.ToString());
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + data.ToString(), LogMessageType.APIRequest, LogMessagePriority.Low);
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
            get { return new GetDocumentNotesResponse(); }
        }
    }
}
