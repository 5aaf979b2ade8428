/*
 * Prepares a document download. The constructor marks the request as a content download sent by
 * POST. downloadDocumentRequest builds and loads a form body from the workspace, document, version
 * and token properties, so those must be set first. URI puts the document name into the path
 * template and chooses the host. It uses a smart mount point's download URL when the workspace has
 * one, else BaseAddress. The log copy masks both tokens with asterisks.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DownloadDocumentRequest : ARCRequest
    {
        /// <summary>
        /// {0} is filled with the encoded document name when URI is first read.
        /// </summary>
        private string DOWNLOAD_DOCUMENT_URI = "/workspaces/documents/file/{0}";

        private string CLIENT = "&client=";
        /// <summary>
        /// Unlike the other fields, this one carries its value; the verb GET travels in the body of
        /// a POST.
        /// </summary>
        private string METHOD = "&method=GET";

        private string WRKSPC_ID = "&workspaceId=";
        private string UTF8_HEADER = "utf8Header=T";
        private string DOCUMENT_ID = "&documentId=";
        private string REQUEST_ID = "&requestId=";
        /// <summary>
        /// The value is already percent-encoded, so it is not passed through UrlEncode again.
        /// </summary>
        private string OPERATION_TYPE = "&operationType=Bulk%20Print";
        private string VIEW_AS_PDF = "&vap=y";
        private string VERSION_NUMBER = "&versionNumber=";
        private string TEMP_SESSION_TOKEN = "&tempSessionToken=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();


        private string versionNumber = string.Empty;

        private string workspaceId;
        private string documentId;
        private string documentName;
        private bool viewAsPDF = false;
        private bool isDownloadForView = false;

        public DownloadDocumentRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
            // Marks the request as one whose reply is file content.
            this.IsDownloadContentRequest = true;
        }

        internal void downloadDocumentRequest()
        {
            // Appended, so the template appears once only if this method runs once per instance.
            m_url += DOWNLOAD_DOCUMENT_URI;

            data.Append(UTF8_HEADER);
            data.Append(WRKSPC_ID + this.WorkspaceId);
            data.Append(DOCUMENT_ID + this.DocumentId);
            // A fresh GUID on each call gives the server a distinct request id, even for repeated
            // downloads of one document.
            data.Append(REQUEST_ID + System.Guid.NewGuid().ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());

            data.Append(METHOD);
            // The print operation type is sent only for a print action that is not a view.
            // ConnectionParameters.Action must be non-null, since Trim is called on it.
            if (!this.isDownloadForView && ConnectionParameters.Action.Trim().ToLower() == "print")
            {
                data.Append(OPERATION_TYPE);
            }
            if (this.viewAsPDF)
                data.Append(VIEW_AS_PDF);

            if (!string.IsNullOrEmpty(this.versionNumber))
            {
                data.Append(VERSION_NUMBER + this.versionNumber);
            }

            // The temporary session token is optional and is added under its own field name.
            if (!string.IsNullOrEmpty(this.TempSessionToken))
                data.Append(TEMP_SESSION_TOKEN + this.TempSessionToken);


            string seesionId = CsfToken;
            if (!string.IsNullOrEmpty(seesionId)) data.Append(seesionId);

            LoadBytes(data.ToString());
            string logData = data.ToString();
            // Each token is replaced by "****" in the log copy only; the bytes already loaded keep
            // the real values.
            if (!string.IsNullOrEmpty(this.TempSessionToken))
                logData = logData.Replace(this.TempSessionToken, "****");
            if (!string.IsNullOrEmpty(seesionId))
                logData = logData.Replace(seesionId, "****");
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine
                + "XML - " + logData, LogMessageType.APIRequest, LogMessagePriority.Low);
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

        public String VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public bool IsDownloadForView
        {
            get { return isDownloadForView; }
            set { isDownloadForView = value; }
        }

        public string TempSessionToken { get; set; }

        public override string URI
        {
            get {
                // With ViewAsPDF set, the extension is swapped for .pdf, so "report.docx" becomes
                // "report.pdf".
                if (viewAsPDF)
                {
                    documentName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(documentName) + ".pdf";
                }
                // UrlEncode turns a space into "+", and the next line rewrites "+" as "%20", so
                // "my file.pdf" becomes "my%20file.pdf".
                documentName = System.Web.HttpUtility.UrlEncode(documentName);
                documentName = documentName.Replace("+", "%20");
                // The getter overwrites documentName and m_url. After the first read no {0} is
                // left, so later reads return the same path, though documentName is encoded again
                // each time.
                m_url = string.Format(m_url, documentName);
                // The smart mount branch uses AssetDownloadURL, whereas the entity requests use
                // AssetAccessURL.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(WorkspaceId);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        string folderName = arcServerURL.Substring(arcServerURL.LastIndexOf("/"));
                        return assetLocationInfo.AssetDownloadURL + folderName + this.m_url;
                    }
                    else
                        return this.BaseAddress + this.m_url;
                }
                else
                    return this.BaseAddress + this.m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new DownloadDocumentResponse(); }
        }
    }
}
