/*
 * Builds a POST asking for the status of a chunked file. PrepareGetEndChunkingStatusRequest puts
 * the chunked file id, client id and optional CsfToken into the URL's query string. The body
 * carries only the URL-encoded XML. URI joins the relative URL to a service address made from the
 * connection's host name and scheme, not to BaseAddress.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetEndChunkingStatusRequest : ARCRequest
    {
        private string GET_END_CHUNKING_STATUS_URI = "/exchanges/document/file/status";
        private string CHUNKED_FILE_ID = "chunkedFileId=";
        /// <summary>
        /// Evaluated when the object is created, so it uses the client id that is current at that
        /// moment.
        /// </summary>
        private string CLIENT_ID = "&client=" + Common.BusinessObject.ConnectionParameters.GetClientId();
        private string DLP_ROUTE = "&route=DLP";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        internal void PrepareGetEndChunkingStatusRequest(string chunkingFileID, string p_xml)
        {
            m_url += GET_END_CHUNKING_STATUS_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder requestData = new StringBuilder();
            requestData.Append(CHUNKED_FILE_ID + chunkingFileID.ToString());
            requestData.Append(CLIENT_ID);
            if (!string.IsNullOrEmpty(CsfToken))
                requestData.Append(CsfToken);
            // A file id "abc" and client 42 give
            // "/exchanges/document/file/status?chunkedFileId=abc&client=42", followed by the token
            // when one is set.
            m_url = m_url + "?" + requestData.ToString();
            // The body holds only the XML under "xml=", and every other parameter is in the URL.
            LoadBytes("xml=" + HttpUtility.UrlEncode(p_xml));
            // The log shows the URL and the query text with the token removed, and the XML body is
            // not logged.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + requestData.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName,ConnectionParameters.UrlScheme) + m_url;
            }
        }
        /// <summary>
        /// Holds the null
        /// intializezed GetEndChunkingStatusResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new EndDocumentChunkingStatusResponse();
            }
        }
    }
}
