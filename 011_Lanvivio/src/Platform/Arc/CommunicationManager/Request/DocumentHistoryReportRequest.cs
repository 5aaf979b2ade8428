/*
 * Builds the POST body that asks for the history report of one document in one workspace, loads it
 * into the ARCRequest base and logs it. The constructor fixes the HTTP verb, and
 * PrepareDocumentHistoryReport fills the body and sets the m_url that URI adds to BaseAddress. The
 * flags are constants, so this request always sends provideContext=T, httpStatus=F and method=GET.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DocumentHistoryReportRequest : ARCRequest
    {

        private string DOCUMENT_HISTORY_REPORT_URI = "/workspaces/documents/reports/documentHistoryReport";

        private string PROVIDECONTEXT = "provideContext=T";
        private string WORKSPACEID = "&workspaceId=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string CLIENT = "&client=";
        private string DOCUMENTID = "&documentId=";
        private string METHOD = "&method=GET";
        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;

        /// <summary>
        /// The verb is set at construction, so it is already POST before
        /// PrepareDocumentHistoryReport runs.
        /// </summary>
        public DocumentHistoryReportRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        public void PrepareDocumentHistoryReport(string workspaceId, string documentId)
        {
            m_url = m_url + DOCUMENT_HISTORY_REPORT_URI;
            // provideContext=T comes first because it is the only fragment without a leading
            // ampersand.
            data.Append(PROVIDECONTEXT);
            // A null workspaceId or documentId is sent as an empty field, since string
            // concatenation treats null as empty.
            data.Append(WORKSPACEID + workspaceId);
            data.Append(HTTPSTATUS);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(DOCUMENTID + documentId);
            // The report is a read, so the method field says GET even though the transport is
            // POST.
            data.Append(METHOD);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // Logged after LoadBytes; Replace removes the CsfToken text so the token is not
            // logged.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new DocumentHistoryReportResponse(); }
        }
    }
}
