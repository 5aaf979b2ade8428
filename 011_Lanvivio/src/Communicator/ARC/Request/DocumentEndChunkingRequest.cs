/*
 * Builds the POST request that ends a chunked upload and asks the service to create the document
 * from the uploaded chunks. prepareRequest builds a query string from the chunked file id and
 * workspace id, the fixed applyDefaultCF and createInAsyncMode flags, and optional returnSize and
 * returnHash flags. URI then prefixes the service base URL. The same parameter string is also
 * loaded as the request body. EmptyResponseObject supplies the matching response type.
 */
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
    public class DocumentEndChunkingRequest : ARCRequest
    {
        private string CREATE_Package_URI = "/exchanges/document/file";
        private string CHUNKED_FILE_ID = "chunkedFileId=";
        private string WORKSPACE_ID = "&workspaceId=";
        private string METHOD = "&method=";
        private string RETURN_SIZE = "&returnSize=";
        private string RETURN_HASH = "&returnHash=";
        private string CLIENT = "&client=";
        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        internal void prepareRequest(string chunkingFileID, string workspaceId, bool returnSize, bool returnHash)
        {
            // m_url is appended to, not assigned, so each instance is prepared once. A second call
            // would place a second path after the first query string.
            m_url += CREATE_Package_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder parameters = new StringBuilder();
            // Both ids are appended as given, without URL encoding.
            parameters.Append(CHUNKED_FILE_ID + chunkingFileID);
            parameters.Append(WORKSPACE_ID + workspaceId);
            parameters.Append(METHOD + "create");
            parameters.Append("&applyDefaultCF=T");
            parameters.Append("&createInAsyncMode=T");
            parameters.Append(CLIENT + ConnectionParameters.GetClientId());
            // Each optional flag is added only when true, so with both false neither returnSize
            // nor returnHash appears. For example, id C1, workspace 7 and size only give
            // chunkedFileId=C1&workspaceId=7&method=create&applyDefaultCF=T&createInAsyncMode=T&client=<client
            // id>&returnSize=T.
            if (returnSize)
            {
                parameters.Append(RETURN_SIZE + "T");
            }
            if (returnHash)
            {
                parameters.Append(RETURN_HASH + "T");
            }
            m_url = m_url + "?" + parameters.ToString();
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.REQUEST, LogMessagePriority.DEBUG);
            //we are not passing rest of the details as this is not required to be passed by the user and there is no need.
            //to take that input from the user.
            LoadBytes(parameters.ToString());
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
            get { return new EndDocumentChunkingResponse(); }
        }
    }
}
