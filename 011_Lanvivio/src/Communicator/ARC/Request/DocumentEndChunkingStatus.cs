/*
 * Builds the POST request that polls the status of creating a document from chunked files.
 * prepareRequest puts the chunked file id and client id in the query string and sends the caller's
 * XML, URL-encoded, as the xml form field. URI adds the service base URL, and EmptyResponseObject
 * supplies the status response type.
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
    public class DocumentEndChunkingStatus : ARCRequest
    {
        private string CREATE_Package_URI = "/exchanges/document/file/status";
        private string CHUNKED_FILE_ID = "chunkedFileId=";
        private string CLIENT = "&client=";
        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        internal void prepareRequest(string chunkingFileID, string p_xml)
        {
            // m_url is appended to here, so each instance is prepared once.
            m_url += CREATE_Package_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder parameters = new StringBuilder();
            // For id C1 the path becomes
            // /exchanges/document/file/status?chunkedFileId=C1&client=<client id>.
            parameters.Append(CHUNKED_FILE_ID + chunkingFileID.ToString());
            parameters.Append(CLIENT + ConnectionParameters.GetClientId());

            m_url = m_url + "?" + parameters.ToString();
            // The log entry is written before the body is loaded and shows the XML unencoded.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + p_xml, LogMessageType.REQUEST, LogMessagePriority.DEBUG);
            LoadBytes("xml=" + HttpUtility.UrlEncode(p_xml));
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
            get { return new EndDocumentChunkingStatusResponse(); }
        }
    }
}
