/*
 * Builds a GET that downloads a document's file, either whole, as a PDF or as one byte range. The
 * caller sets the properties, calls downloadDocumentRequest to build the relative URL and its
 * query string, and then reads URI. URI fills the file-name placeholder in the path and picks the
 * host. No body is built, so every parameter rides in the URL. When UseByteRangeHeader is set, the
 * range bounds are copied onto the base request's byte-range properties.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.LongPaths;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
	/// <summary>
    /// Class to handle requests to download the document
    /// </summary>
    public class DownloadDocumentByteRangeRequest : ARCRequest
    {
        private bool useByteRangeHeader;
        private long byteRangeStart;
        private long byteRangeEnd;
        private string workspaceId;
        private string documentId;
        private string documentName;
        private bool viewAsPDF;
        /// <summary>
        /// The URI getter fills "{0}" with the encoded document name. The trailing "?" opens the
        /// query string, which is why CLIENT has no leading ampersand.
        /// </summary>
        private const string DOWNLOAD_DOCUMENT_URI = "/workspaces/documents/file/{0}?";
        private bool isDownloadForView;
        private const string CLIENT = "client=";
        private const string METHOD = "&method=GET";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string UTF8_HEADER = "&utf8Header=T";
        private const string DOCUMENT_ID = "&documentId=";
        private const string REQUEST_ID = "&requestId=";
        private const string OPERATION_TYPE = "&operationType=Bulk%20Print";
        private const string VIEW_AS_PDF = "&vap=y";
        private const string VERSION_NUMBER = "&versionNumber=";
        private const string TEMP_SESSION_TOKEN = "&tempSessionToken=";
        private const string BYTE_RANGE = "&byteRange=T";
        /// <summary>
        /// Relative URL, built by downloadDocumentRequest and later rewritten in place by the URI
        /// getter.
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string versionNumber = string.Empty;
        /// <summary>
        /// Marks the request as a GET whose reply is file content.
        /// </summary>
        public DownloadDocumentByteRangeRequest()
            : base()
        {
            Method = HTTPTransferMethod.GET.ToString();
            IsDownloadContentRequest = true;
        }
        /// <summary>
        /// Prepares a string for the Uri to download the document
        /// </summary>
        internal void downloadDocumentRequest()
        {
            m_url += DOWNLOAD_DOCUMENT_URI;
            m_url += CLIENT + ConnectionParameters.GetClientId();
            m_url += UTF8_HEADER;
            m_url += WRKSPC_ID + this.WorkspaceId;
            m_url += DOCUMENT_ID + this.DocumentId;
            // A fresh GUID is sent as the request id on every build.
            m_url += REQUEST_ID + Guid.NewGuid().ToString();
            m_url += METHOD;
            // The print operation type is added only when the download is not for viewing and the
            // connection's action is "print". The action is trimmed and lowercased first, so "
            // Print " also matches.
            if (!isDownloadForView)
            {
                if (ConnectionParameters.Action.Trim().ToLower() == "print")
                {
                    m_url += OPERATION_TYPE;
                }
            }
            if (viewAsPDF)
            {
                m_url += VIEW_AS_PDF;
            }
            if (!string.IsNullOrEmpty(versionNumber))
            {
                m_url = m_url + VERSION_NUMBER + versionNumber;
            }
            if (!string.IsNullOrEmpty(TempSessionToken))
            {
                m_url = m_url + TEMP_SESSION_TOKEN + TempSessionToken;
            }
            // Get a Byte-Range
            if (this.UseByteRangeHeader == true)
            {
                m_url += BYTE_RANGE;
                this.IsDownloadByteRangeRequest = true;
                this.RequestByteRangeStart = ByteRangeStart;
                this.RequestByteRangeEnd = ByteRangeEnd;
            }
            //Implementation for CSF flow 
            string aiToken = CsfToken;
            if (!string.IsNullOrEmpty(aiToken))
            {
                m_url += aiToken;                
            }

            // Do the standard logging...
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            if (!string.IsNullOrEmpty(aiToken))
                msg = msg.Replace(aiToken, string.Empty);
            if (!string.IsNullOrEmpty(TempSessionToken))
                msg = msg.Replace(TempSessionToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);

        }
        #region Properties
        /// <summary>
        /// Whether to use Byte-Range for download
        /// </summary>
        public bool UseByteRangeHeader
        {
            get { return useByteRangeHeader; }
            set { useByteRangeHeader = value; }
        }
        /// <summary>
        /// Starting point, if Byte-Range is being used.
        /// </summary>
        public long ByteRangeStart
        {
            get { return byteRangeStart; }
            set { byteRangeStart = value; }
        }
        /// <summary>
        /// Ending point, if Byte-Range is being used.
        /// </summary>
        public long ByteRangeEnd
        {
            get { return byteRangeEnd; }
            set { byteRangeEnd = value; }
        }
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        public string DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }
        public bool ViewAsPDF
        {
            get { return viewAsPDF; }
            set { viewAsPDF = value; }
        }
        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }
        public bool IsDownloadForView
        {
            get { return isDownloadForView;}
            set { isDownloadForView = value; }
        }
        public string TempSessionToken { get; set; }
        public override string URI
        {
            get
            {
                // The getter writes its results back into documentName and m_url, so it relies on
                // downloadDocumentRequest having left the "{0}" placeholder there. With ViewAsPDF
                // set, "Q3 report.docx" becomes "Q3 report.pdf" before encoding.
                if (viewAsPDF)
                    documentName = Path.GetFileNameWithoutExtension(documentName) + ".pdf";
                documentName = HttpUtility.UrlEncode(documentName);
                // UrlEncode turns spaces into "+", which is swapped for "%20" so the name is valid
                // as a path segment: "Q3 report.pdf" ends up as "Q3%20report.pdf".
                documentName = documentName.Replace("+", "%20");
                m_url = String.Format(m_url, documentName);

                // The workspace's asset location decides the host. A smart mount point uses its
                // own download URL, and any other or missing location falls back to BaseAddress.
                AssetLocationInfo assetInfo = CommonUtilities.GetAsssetLocation(workspaceId);
                if (assetInfo != null)
                {
                    if (assetInfo.IsSmartMountPoint)
                    {
                        string serverUrl = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Takes the configured server URL from its last "/" onward, so a setting
                        // ending in "/arc" puts "/arc" between the asset download URL and the
                        // relative path.
                        string smartUri = serverUrl.Substring(serverUrl.LastIndexOf("/"));
                        return assetInfo.AssetDownloadURL + smartUri + m_url;
                    }
                    else
                        return BaseAddress + m_url;
                }
                else
                    return BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Replies to this request are read into a DownloadDocumentResponse.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new DownloadDocumentResponse();
            }
        }
        #endregion Properties
    }
}
