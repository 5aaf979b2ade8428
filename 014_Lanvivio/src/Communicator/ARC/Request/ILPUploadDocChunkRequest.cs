/*
 * Prepares one chunk of a chunked document upload as a multipart/form-data POST.
 * PrepareUploadChunkRequest puts the routing parameters into the query string of m_url and records
 * the chunk details. It then builds the multipart header and footer around a generated boundary,
 * opens the file stream for the chunk body and sets the content type. URI then picks the host: for
 * a workspace whose asset location is a smart mount point it uses that location's access URL plus
 * the last path segment of the configured ArcServerURL, and otherwise BaseAddress.
 * EmptyResponseObject returns an ILPUploadDocChunkRespose.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class ILPUploadDocChunkRequest : ARCRequest
    {
        private string m_url = string.Empty;
        private string workSpaceID = string.Empty;
        private const string METHOD = "method=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "&client=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string CHUNK_REQUEST_ID = "&chunkedRequestId=";
        private const string CHUNK_NUMBER = "&chunkNumber=";
        /// <summary>
        /// A fixed literal sent in the query string; the chunk bytes themselves travel in the
        /// multipart body.
        /// </summary>
        private const string CHUNK_DATA = "&chunkData=%5Bobject%20Blob%5D";
        private StringBuilder data = new StringBuilder();

        #region INTERNAL INTERFACE

        private const string END_CHUNK_DOC_REQUEST_URI = "/workspaces/documents/chunk";

        /// <summary>
        /// chunkInfo may be null, and then chunkNumber is left out of the query string. The method
        /// appends to m_url without resetting it, so calling it again on one instance would repeat
        /// the path and query.
        /// </summary>
        internal void PrepareUploadChunkRequest(string chunkingFileID, string p_xml, FileChunkDetail chunkInfo, string workspaceId, string fileName, string filePath)
        {
            // Stored for URI, which uses it to look up the asset location.
            this.workSpaceID = workspaceId;
            this.m_url = this.m_url + END_CHUNK_DOC_REQUEST_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            StringBuilder strBld_dataURL = new StringBuilder();
            // The query starts with method= and no '?'. The '?' is added when the query is joined
            // to m_url below.
            strBld_dataURL.Append(METHOD + Lanvivio.Platform.Arc.CommunicationManager.HTTPTransferMethod.POST);
            strBld_dataURL.Append(CHUNK_REQUEST_ID + chunkingFileID);
            strBld_dataURL.Append(WRKSPC_ID + workspaceId.ToString());
            if (chunkInfo != null)
                strBld_dataURL.Append(CHUNK_NUMBER + chunkInfo.ChunkNumber);
            strBld_dataURL.Append(CHUNK_DATA);
            strBld_dataURL.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            strBld_dataURL.Append(HTTP_STATUS + "F");

            // The result has the form
            // "/workspaces/documents/chunk?method=POST&chunkedRequestId=...&workspaceId=..."
            // ending in "&httpStatus=F"; no form body is loaded here as in the other requests.
            this.m_url = this.m_url + "?" + strBld_dataURL.ToString();

            // The log shows the full URL with its query string, followed by p_xml.
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + p_xml, LogMessageType.Information, LogMessagePriority.Medium);
            this.ChunkInfo = chunkInfo;
            this.hasAttachment = true;
            // The boundary is a run of dashes plus the current tick count in lowercase hex, so
            // calls made at different ticks get different boundaries.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            this.FileHeaderData = this.CreateBeforeFilePostDataString(chunkingFileID.ToString(), boundary, p_xml, workspaceId, fileName);
            this.FileFooterData = this.CreateAfterFilePostDataString(boundary);
            initFileStream(filePath);
            // The content type carries the same boundary string used in the header and footer, so
            // the parts in the body can be separated.
            this.ContentType = "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// Returns the multipart text that precedes the file bytes. First comes a Filename part
        /// holding the name without its extension. Then comes the opening of a chunkData part
        /// declared as application/octet-stream with filename "blob". It ends with the blank line
        /// after the part headers, so the file bytes follow directly. Example: "report.pdf" gives a
        /// Filename value of "report".
        /// </summary>
        protected string CreateBeforeFilePostDataString(string chunkingFileID, string boundary, string xmlParam, string workspaceId, string fileName)
        {
            StringBuilder strBld_dataBuilder = new StringBuilder();
            strBld_dataBuilder.Append("\r\n--" + boundary + "\r\n");

            fileName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(fileName);
            strBld_dataBuilder.Append(String.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "Filename", fileName));
            strBld_dataBuilder.Append("\r\n--" + boundary + "\r\n");
            strBld_dataBuilder.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "chunkData", "blob"));
            return strBld_dataBuilder.ToString();
        }

        /// <summary>
        /// The boundary followed by "--" marks the end of the whole multipart body.
        /// </summary>
        protected string CreateAfterFilePostDataString(string boundary)
        {
            StringBuilder strBld_dataBuilder = new StringBuilder();
            strBld_dataBuilder.Append("\r\n--" + boundary + "--");
            return strBld_dataBuilder.ToString();
        }
        #endregion

        #region PROPERTIES

        public override string URI
        {
            get
            {
                AssetLocationInfo info = null;
                // The asset location is looked up again on every read of URI.
                info = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (info != null)
                {
                    if (info.IsSmartMountPoint)
                    {
                        String arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // LastIndexOf keeps the slash, so a configured value ending in "/arc"
                        // yields "/arc". A value with no '/' makes LastIndexOf return -1, and then
                        // Substring throws.
                        String smPoint = arcServerURL.Substring(arcServerURL.LastIndexOf("/"));
                        return info.AssetAccessURL + smPoint + this.m_url;

                    }
                    else
                    {
                        return this.BaseAddress + this.m_url;
                    }
                }
                else
                {
                    return this.BaseAddress + this.m_url;
                }

               
            }
        }

        /// <summary>
        /// Returns a new, empty ILPUploadDocChunkRespose for the reply to be read into.
        /// </summary>
        public override Lanvivio.Platform.Arc.CommunicationManager.ARCResponse EmptyResponseObject
        {
            get
            {
                return new ILPUploadDocChunkRespose();
            }
        }
        #endregion
    }
}
