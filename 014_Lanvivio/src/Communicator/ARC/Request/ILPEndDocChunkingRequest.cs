/*
 * Builds the request that ends a chunked document upload. Every parameter goes into the query of
 * m_url, including method=PUT, and no body is loaded while the HTTP verb is POST. The workspace id
 * kept in workSpaceID lets URI pick the host. A workspace whose asset location is a smart mount
 * point is reached through that location's access URL; any other workspace is reached through
 * BaseAddress.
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
    public class ILPEndDocChunkingRequest : ARCRequest
    {
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workSpaceID = string.Empty;
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string METHOD = "&method=";
        private const string CHUNK_REQUEST_ID = "&chunkedRequestId=";
        private const string END_CHUNK_DOC_REQUEST_URI = "/workspaces/documents/fileChunkRequest";

        #region " Internal Methods"

        internal void PrepareEndChunkingRequest(string workspaceId,  string chunkRequestId)
        {
            // Stored for URI, which looks up the asset location by this id.
            workSpaceID = workspaceId;
            m_url += END_CHUNK_DOC_REQUEST_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // client comes first, so its prefix has no &.
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append("&httpStatus=F");
            data.Append("&provideContext=F");
            data.Append(WRKSPC_ID + workspaceId);            
            data.Append("&method=PUT");                        
            data.Append(CHUNK_REQUEST_ID + chunkRequestId);            


            // Logged before the query is joined, so the log shows the path and the parameters
            // separately.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "DATA - " + data.ToString());

            // Example: workspace W and request R give the path followed by
            // ?client=<id>&httpStatus=F&provideContext=F&workspaceId=W&method=PUT&chunkedRequestId=R.
            m_url = m_url + "?" + data.ToString();            
        }        

        #endregion " Internal Methods"

        public override string URI
        {
            get
            {
                // Looked up on each read of URI. Before PrepareEndChunkingRequest runs, the stored
                // id is empty.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Keeps the configured URL's last path segment together with its slash; a
                        // value ending in /svc gives /svc, which sits between the access URL and
                        // the request path. A value with no slash makes LastIndexOf return -1, and
                        // Substring then throws.
                        string removePath = arcServerURL.Substring(arcServerURL.LastIndexOf("/"));
                        return assetLocationInfo.AssetAccessURL + removePath + m_url;
                    }
                    else
                        return BaseAddress + m_url;
                }
                else
                    return BaseAddress + m_url;                
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.ILPEndDocChunkingResponse();
            }
        }
       
    }
}
