/*
 * Requests content notes for a workspace from the contentNotes endpoint, sent over POST with GET
 * in the method field. getDocumentNotesRequest takes the workspace, status flag and xml from a
 * RequestProperty and adds the client id and any CSF token. It loads the body and logs it without
 * the token. The reply is parsed through a GetDocumentNotesResponse.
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
    internal class GetDocumentNotesRequest : ARCRequest
    {
        private string DOCUMENT_NOTES_URI = "/workspaces/contentNotes";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Post DocumentNotes request API
        /// </summary>
        internal void getDocumentNotesRequest(RequestProperty p_request)
        {
            m_url = m_url + DOCUMENT_NOTES_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The CSF token is appended raw, ahead of the xml field.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The xml goes last, encoded with HttpUtility.UrlEncode so spaces become + and & or =
            // become percent escapes.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // The logged copy has the token removed; the loaded bytes keep it.
            string logData = data.ToString();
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
                return new GetDocumentNotesResponse();
            }
        }
    }
}
