/*
 * Builds the POST request that finishes a chunked upload by asking for a document to be created
 * from the chunked file. prepareRequest writes one parameter string into both the query of m_url
 * and the request body. Optional flags ask for the size and hash to be returned. URI joins m_url
 * to the service base URL.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Communicator.ARC.Request
{
    public class DocumentEndChunkingRequest : ARCRequest
    {
        string CREATE_Package_URI = "/exchanges/document/file";
        string CHUNKED_FILE_ID = "chunkedFileId=";
        string WORKSPACE_ID = "&workspaceId=";
        string METHOD = "&method=";
        string RETURN_SIZE = "&returnSize=";
        string RETURN_HASH = "&returnHash=";
        string CLIENT = "&client=";
        string m_url = String.Empty;
        System.Text.StringBuilder data = new System.Text.StringBuilder();
     
        #region " Internal Methods"

        ///<summary>
        ///Creates the request string.
        ///</summary>
        internal void prepareRequest(string chunkingFileID, string workspaceId, bool returnSize, bool returnHash)
        {
            // Appended, not assigned: a second prepareRequest call on one instance would repeat
            // the path and add a second query.
            m_url += CREATE_Package_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            // Ids are concatenated as given, without URL-encoding.
            s.Append(CHUNKED_FILE_ID + chunkingFileID);
            s.Append(WORKSPACE_ID + workspaceId);
            s.Append(METHOD + "create");
            s.Append("&applyDefaultCF=T");
            s.Append("&createInAsyncMode=T");
            s.Append(CLIENT + ConnectionParameters.GetClientId());
            // Example: returnSize true and returnHash false end the string with
            // &client=<id>&returnSize=T. When a flag is false its parameter is left out entirely
            // rather than sent as F.
            if (returnSize)
            {
                s.Append(RETURN_SIZE + "T");
            }

            if (returnHash)
            {
                s.Append(RETURN_HASH + "T");
            }
            m_url = m_url + "?" + s.ToString();
            ILCLogging.HandleLogging("API - " + m_url);
            // The body gets the same parameter string as the query, without the path or the
            // leading question mark.
            LoadBytes(s.ToString());
        }

        #endregion " Internal Methods"

        public override string URI
        {
            get 
            { 
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; 
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Communicator.ARC.Response.EndDocumentChunkingResponse();
            }
        }
       
    }
}
