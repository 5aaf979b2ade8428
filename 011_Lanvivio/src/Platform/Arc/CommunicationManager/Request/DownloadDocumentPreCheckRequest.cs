/*
 * Builds the POST body that asks the server for the state of one document through
 * /workspaces/documents/state, ahead of a download, and loads it into the ARCRequest base. Callers
 * set WorkspaceId, DocumentId, OpenIn and, if they want, ViewAsPDF and VersionNumber, and only
 * then call downloadDocumentPreCheckRequest, which reads those properties. The constructor fixes
 * the verb as POST, and the flags are constants, so this request always sends provideContext=T,
 * httpStatus=F and method=GET.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DownloadDocumentPreCheckRequest:ARCRequest
    {
        private string DOWNLOAD_DOCUMENT_PRECHECK_URI = "/workspaces/documents/state";

        private string workspaceId;
        private string documentId;
        private bool viewAsPDF;
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=T";
        private string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        private string WRKSPC_ID = "workspaceId=";
        private string DOCUMENT_ID = "&documentId=";
        private string VIEW_AS_PDF = "&vap=y";
        private string VERSION_NUMBER = "&versionNumber=";
        private string OPEN_IN = "&openIn=";
        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string versionNumber = string.Empty;

        public DownloadDocumentPreCheckRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        public void downloadDocumentPreCheckRequest()
        {
            m_url = m_url + DOWNLOAD_DOCUMENT_PRECHECK_URI;
            // workspaceId comes first and has no leading ampersand; every later fragment supplies
            // its own &.
            data.Append(WRKSPC_ID + this.WorkspaceId);
            data.Append(DOCUMENT_ID + DocumentId);
            // Always sent: a null OpenIn becomes an empty openIn= field.
            data.Append(OPEN_IN + OpenIn);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT);
            data.Append(HTTP_STATUS);
            data.Append(METHOD);

            // vap=y is sent only when ViewAsPDF is true; false leaves the field out instead of
            // sending a negative value.
            if (this.ViewAsPDF)
                data.Append(VIEW_AS_PDF);
            // The field is sent only when a version was set; the default empty string leaves it
            // out.
            if (!string.IsNullOrEmpty(versionNumber))
                data.Append(VERSION_NUMBER + versionNumber);

            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);

            LoadBytes(data.ToString());
            // Logged after LoadBytes, with the CsfToken text replaced by nothing so the token is
            // not logged.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// Read once, inside downloadDocumentPreCheckRequest, so later changes do not alter a body
        /// that has already been loaded.
        /// </summary>
        public string OpenIn { get; set; }
        public String WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public String DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        public bool ViewAsPDF
        {
            get { return viewAsPDF; }
            set { viewAsPDF = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null; setting null or empty also leaves the
        /// versionNumber field out.
        /// </summary>
        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.DownloadDocumentPreCheckResponse(); }
        }
    }
}
