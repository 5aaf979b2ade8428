/*
 * Builds the POST body that asks about an uploaded file's chunks at
 * /exchanges/document/chunkedFile. prepareRequest writes workspace id, chunked file id,
 * method=GET, client and the token into data, then hands the string to LoadBytes. Its URI is built
 * from the service URL that CommonUtilities.GetCGLServiceURL returns for the ARC host and scheme,
 * not from BaseAddress.
 */
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Web;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;

namespace Lanvivio.Communicator.ARC.Request
{
    public class UploadedDocumentChunksInfoRequest : ARCRequest
    {
        private string CREATE_Package_URI = "/exchanges/document/chunkedFile";
        private string WRKSPC_ID = "workspaceId=";
        private string CHUNKED_FILE_ID = "&chunkedFileId=";
        private string METHOD = "&method=";
        private string CLIENT = "&client=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public UploadedDocumentChunksInfoRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }
        /// <summary>
        /// Build Request
        /// </summary>
        internal void prepareRequest(string p_workspaceID, string chunkedFileID)
        {
            // Call this once per instance, because m_url and data accumulate. Both ids must be
            // non-null, since ToString on a null string throws NullReferenceException.
            m_url += CREATE_Package_URI;            

            data.Append(WRKSPC_ID + p_workspaceID.ToString());
            data.Append(CHUNKED_FILE_ID + chunkedFileID.ToString());
            data.Append(METHOD + "GET");
            data.Append(CLIENT + ConnectionParameters.GetClientId());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());

            // Only the path is logged, so the ids and CsfToken stay out of the log.
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            // Before prepareRequest runs, m_url is empty and this returns only the service URL.
            get { return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new UploadedDocumentChunksInfoResponse(); }
        }
    }
}
