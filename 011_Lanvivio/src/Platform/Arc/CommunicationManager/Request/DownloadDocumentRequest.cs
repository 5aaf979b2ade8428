/*
 * Prepares a document file download: the body is POSTed to a path that ends with the encoded
 * document name. The constructor marks the request as a download-content request. Callers set
 * WorkspaceId, DocumentId, DocumentName and the optional flags and tokens, then call
 * downloadDocumentRequest to build and load the body. They then read URI, which fills the name
 * into the path. URI picks the smart mount point's asset server or the base address.
 * EmptyResponseObject supplies a DownloadDocumentResponse.
 */
#region

using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DownloadDocumentRequest : ARCRequest
    {
        private string workspaceId;
        private string documentId;
        private string documentName;
        private bool viewAsPDF = false;
        private bool isDownloadForView = false;
        /// <summary>
        /// The {0} placeholder is filled with the encoded document name when URI is read.
        /// </summary>
        private string DOWNLOAD_DOCUMENT_URI = "/workspaces/documents/file/{0}";
        private string CLIENT = "&client=";
        private string METHOD = "&method=GET";
        private string WRKSPC_ID = "&workspaceId=";
        private string UTF8_HEADER = "utf8Header=T";
        private string DOCUMENT_ID = "&documentId=";
        private string REQUEST_ID = "&requestId=";
        /// <summary>
        /// The value is already percent-encoded, so it arrives as Bulk Print.
        /// </summary>
        private string OPERATION_TYPE = "&operationType=Bulk%20Print";
        private string VIEW_AS_PDF = "&vap=y";
        private string VERSION_NUMBER = "&versionNumber=";
        private string TEMP_SESSION_TOKEN = "&tempSessionToken=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string versionNumber = string.Empty;

        /// <summary>
        /// Transport is always POST; the GET sent in the body names the intended operation.
        /// </summary>
        public DownloadDocumentRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
            IsDownloadContentRequest = true;
        }

        /// <summary>
        /// Prepare HTTP request for download document
        /// </summary>
        internal void downloadDocumentRequest()
        {
            m_url = m_url + DOWNLOAD_DOCUMENT_URI;
            // utf8Header=T carries no leading &, so it must stay the first field.
            data.Append(UTF8_HEADER);
            data.Append(WRKSPC_ID + WorkspaceId);
            data.Append(DOCUMENT_ID + DocumentId);
            // A new GUID each build, so every prepared download carries its own request id.
            data.Append(REQUEST_ID + Guid.NewGuid().ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            // The bulk print type is added only when the download is not for viewing and the
            // connection action reads print after trimming and lowering, so " Print " matches. A
            // null Action throws here.
            if (!isDownloadForView && ConnectionParameters.Action.Trim().ToLower() == "print")
            {
                data.Append(OPERATION_TYPE);
            }

            if (viewAsPDF)
            {
                data.Append(VIEW_AS_PDF);
            }

            // Null or empty versionNumber omits the field entirely.
            if (!string.IsNullOrEmpty(versionNumber))
            {
                data.Append(VERSION_NUMBER + versionNumber);
            }

            if (!string.IsNullOrEmpty(TempSessionToken))
            {
                data.Append(TEMP_SESSION_TOKEN + TempSessionToken);
            }

            string strCSFToken = CsfToken;
            if (!string.IsNullOrEmpty(strCSFToken))
            {
                data.Append(strCSFToken);
            }
            LoadBytes(data.ToString());
            string logData = data.ToString();
            // Both secrets leave the logged copy: the temp session token together with its field
            // name, and the CSF token as raw text.
            if (!string.IsNullOrEmpty(TempSessionToken))
            {
                logData = logData.Replace(TEMP_SESSION_TOKEN + TempSessionToken, string.Empty);
            }
            if (!string.IsNullOrEmpty(strCSFToken))
            {
                logData = logData.Replace(strCSFToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }

        #region Properties

        public string WorkspaceId
        {
            get { return this.workspaceId; }
            set { this.workspaceId = value; }
        }

        public string DocumentId
        {
            get { return this.documentId; }
            set { this.documentId = value; }
        }

        public string DocumentName
        {
            get { return this.documentName; }
            set { this.documentName = value; }
        }

        public bool ViewAsPDF
        {
            get { return this.viewAsPDF; }
            set { this.viewAsPDF = value; }
        }

        public string VersionNumber
        {
            get { return this.versionNumber; }
            set { this.versionNumber = value; }
        }

        public bool IsDownloadForView
        {
            get { return this.isDownloadForView; }
            set { this.isDownloadForView = value; }
        }

        public string TempSessionToken { get; set; }

        /// <summary>
        /// Each read rewrites documentName and m_url in place. Read it after
        /// downloadDocumentRequest has set the path with {0}; before that m_url is empty and only
        /// the host part comes back.
        /// </summary>
        public override string URI
        {
            get
            {
                // With ViewAsPDF the name goes through Path.GetFileNameWithoutExtension and gets
                // .pdf appended, matching the vap=y field in the body.
                if(this.viewAsPDF)
                    this.documentName = Path.GetFileNameWithoutExtension(documentName) + ".pdf";
                // HttpUtility.UrlEncode writes a space as + and a literal + as %2B, so the next
                // replace only touches spaces: "Q1 plan.docx" becomes "Q1+plan.docx", then
                // "Q1%20plan.docx".
                this.documentName = HttpUtility.UrlEncode(this.documentName);
	            this.documentName = this.documentName.Replace("+", "%20");
	            m_url = string.Format(m_url, this.documentName);
                AssetLocationInfo assetInfo = CommonUtilities.GetAsssetLocation(WorkspaceId);
                if (assetInfo != null)
                {
                    if (assetInfo.IsSmartMountPoint)
                    {
                        string arcServerUrl = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        string arcDNS = arcServerUrl.Substring(arcServerUrl.LastIndexOf("/"));
                        return assetInfo.AssetDownloadURL + arcDNS + m_url;
                    }
                    else
                    {
                        // Assets that are not smart mount points use the regular base address.
                        return BaseAddress + m_url;
                    }
                }
                else
                {
                    // No asset location for the workspace also falls back to the base address.
                    return BaseAddress + m_url;
                }
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new DownloadDocumentResponse();
            }
        }

       
        #endregion
    }

}
