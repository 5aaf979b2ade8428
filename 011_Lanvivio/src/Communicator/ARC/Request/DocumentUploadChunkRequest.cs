/*
 * Builds the multipart POST that uploads one chunk of a chunked file. prepareRequest sets the
 * query string and stores the chunk detail, and it flags the request as carrying an attachment. It
 * then builds the multipart text placed before and after the file bytes, which are read from a
 * stream opened on filePath. The header text carries the xml, client and workspaceId form fields
 * and opens the chunkData file part. The footer adds an Upload field and closes the body. One
 * boundary value must be shared by both texts and by ContentType.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Logging;
using System.Web;

namespace Lanvivio.Communicator.ARC.Request
{
    public class DocumentUploadChunkRequest : ARCRequest
    {
        private string CREATE_Package_URI = "/exchanges/document/chunkedFile/chunk";
        private string CHUNKED_FILE_ID = "chunkedFileId=";
        private string METHOD = "&method=";
        private const string HTTP_STATUS = "&httpStatus=F";
        private string CLIENT = "&client=";
        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        internal void prepareRequest(string chunkingFileID, string p_xml, FileChunkDetail chunkInfo, string workspaceId, string fileName, string filePath)
        {
            m_url += CREATE_Package_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder parameters = new StringBuilder();
            parameters.Append(CHUNKED_FILE_ID + chunkingFileID);
            parameters.Append(HTTP_STATUS);
            parameters.Append(METHOD + "POST");
            parameters.Append(CLIENT + ConnectionParameters.GetClientId());
            // workspaceId goes into the query string here and is also sent as a form field in the
            // multipart body.
            parameters.Append("&workspaceId=" + workspaceId.ToString());
            m_url = m_url + "?" + parameters.ToString();
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + p_xml, LogMessageType.REQUEST, LogMessagePriority.DEBUG);
            this.ChunkInfo = chunkInfo;
            hasAttachment = true;
            // The boundary is a fixed run of dashes followed by the current tick count in hex,
            // which makes it unlikely to occur inside the chunk bytes.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            FileHeaderData = CreateBeforeFilePostDataString(chunkingFileID.ToString(), boundary, p_xml, workspaceId, fileName);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            // The stream is opened only after the header and footer are built. The header ends by
            // opening the chunkData part, so the file bytes belong between the two texts.
            initFileStream(filePath);
            // The boundary named in ContentType must match the one written into the header and
            // footer, or the server cannot split the parts.
            ContentType = "multipart/form-data; boundary=" + boundary;
        }
        /// <summary>
        /// Function to create before file post data string for multipart boundary
        /// </summary>
        /// <param name="boundary"></param>
        /// <param name="xmlParam"></param>
        /// <returns></returns>
        protected string CreateBeforeFilePostDataString(string chunkingFileID, string boundary, string xmlParam, string workspaceId, string fileName)
        {
            // Each field is written as CRLF, two dashes and the boundary, then CRLF, a
            // Content-Disposition line, a blank line and the value. The last part declares
            // chunkData with the given filename and application/octet-stream and ends on the blank
            // line, so the raw chunk bytes follow directly.
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n--" + boundary + "\r\n");
            // The XML is inserted as is. Multipart parts are not URL-encoded, unlike the form
            // bodies in the other requests.
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "xml", xmlParam));
            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "client", ConnectionParameters.GetClientId()));


            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "workspaceId", workspaceId));

            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "chunkData", fileName));
            return sb.ToString();
        }

        /// <summary>
        /// Function to create after file post data string for multipart boundary
        /// </summary>
        /// <param name="boundary"></param>
        /// <returns></returns>
        protected string CreateAfterFilePostDataString(string boundary)
        {
            // Opens with a fresh boundary line, which also ends the chunkData part. It then adds
            // an Upload field and writes the closing boundary with its trailing two dashes to end
            // the body.
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n--" + boundary + "\r\n");
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "Upload", "Submit Query"));
            sb.Append("\r\n--" + boundary + "--\r\n");
            return sb.ToString();
        }

        public override string URI
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new ChunkCreateDetailResponse(); }
        }
    }
}
