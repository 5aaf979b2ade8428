/*
 * Builds a GET request for the status of a chunked document upload. Client, workspace id,
 * method=GET and the chunked request id all go in the query of m_url, and no body is loaded. URI
 * always uses BaseAddress, without the smart mount point lookup that the start, setup and end
 * requests make.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;
using HttpUtility = System.Web.HttpUtility;

namespace Lanvivio.Communicator.ARC.Request
{
    public class ILPGetDocChunkingStatusRequest : ARCRequest
    {
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string METHOD = "&method=";
        private const string CHUNK_REQUEST_ID = "&chunkedRequestId=";
        private const string GET_CHUNK_INFO_REQUEST_URI = "/workspaces/fileChunkRequestStatus";

        #region " Internal Methods"

        internal void PrepareGetChunkingInfoRequest(string workspaceId, string chunkRequestId)
        {            
            // Appended, so a second call on one instance would add the path and query again.
            m_url += GET_CHUNK_INFO_REQUEST_URI;
            // The only request here whose HTTP verb is GET, matching its method parameter.
            this.Method = HTTPTransferMethod.GET.ToString();

            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append("&httpStatus=F");            
            data.Append(WRKSPC_ID + workspaceId);
            data.Append("&method=GET");
            data.Append(CHUNK_REQUEST_ID + chunkRequestId);

            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "DATA - " + data.ToString());

            // Example: workspace W and request R give the path followed by
            // ?client=<id>&httpStatus=F&workspaceId=W&method=GET&chunkedRequestId=R.
            m_url = m_url + "?" + data.ToString();
        }
        #endregion " Internal Methods"

        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.ILPGetDocChunkingStatusResponse();
            }
        }

    }
}
