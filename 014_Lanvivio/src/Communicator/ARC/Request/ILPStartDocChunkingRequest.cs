/*
 * Builds the POST that starts a chunked document upload. Client, httpStatus=F, workspace id,
 * method=POST and an optional document id go in the query of m_url, and the body is the
 * URL-encoded XML as the single field xml. The stored workspace id lets URI send the request
 * through a smart mount point's access URL when the workspace's asset location is one, and through
 * BaseAddress otherwise.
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
    public class ILPStartDocChunkingRequest : ARCRequest
    {
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workSpaceID = string.Empty;
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string DOC_ID = "&documentId=";
        private const string METHOD = "&method=POST";
        private const string XML_STRING = "xml=";
        private const string START_CHUNK_DOC_REQUEST_URI = "/workspaces/documents/fileChunkRequest";

        #region " Internal Methods"

        /// <summary>
        /// documentId defaults to empty; a null or empty value leaves the documentId parameter out
        /// of the query.
        /// </summary>
        internal void PrepareStartChunkingRequest(string workspaceId, string xml, string documentId = "")
        {
            workSpaceID = workspaceId;
            // Appended, so a second call on one instance repeats the path and query.
            m_url += START_CHUNK_DOC_REQUEST_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            
            m_url = m_url + "?" + CLIENT + ConnectionParameters.GetClientId();
                       
            m_url += HTTP_STATUS + "F";
            m_url = m_url + WRKSPC_ID + workspaceId;
            m_url += METHOD;
            if (!string.IsNullOrEmpty(documentId))
            {
                // Example: workspace W and document D give the path followed by
                // ?client=<id>&httpStatus=F&workspaceId=W&method=POST&documentId=D.
                m_url = m_url + DOC_ID + documentId;             
            }

            // Encoding keeps & and = inside the XML from splitting the form field.
            data.Append(XML_STRING + HttpUtility.UrlEncode(xml));

            // The log shows the encoded body, not the raw XML.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + data.ToString());

            LoadBytes(data.ToString());       
        }       

        #endregion " Internal Methods"

        public override string URI
        {
            get
            {
                // Looked up on each read using the id stored by PrepareStartChunkingRequest.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Takes the configured URL's last segment with its leading slash and puts
                        // it between the access URL and the request path. Substring throws if the
                        // value contains no slash.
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
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.ILPStartDocChunkingResponse();
            }
        }
      
    }
}
