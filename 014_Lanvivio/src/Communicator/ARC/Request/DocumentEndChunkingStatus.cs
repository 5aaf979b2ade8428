/*
 * Builds the POST request that asks for the status of a chunked file's completion. The chunked
 * file id and the client go in the query of m_url, and the URL-encoded XML goes in the body as the
 * xml field. URI puts the service base URL from the connection parameters in front.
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
    public class DocumentEndChunkingStatus : ARCRequest
    {
        string CREATE_Package_URI = "/exchanges/document/file/status";
        string CHUNKED_FILE_ID = "chunkedFileId=";
        string CLIENT = "&client=";
        string m_url = String.Empty;
        System.Text.StringBuilder data = new System.Text.StringBuilder();

        #region " Internal Methods"

        ///<summary>
        ///Creates the request string.
        ///</summary>
        internal void prepareRequest(string chunkingFileID, string p_xml)
        {
            // Appended to m_url, so each instance takes one prepareRequest call; a second call
            // adds the path again.
            m_url += CREATE_Package_URI;

            this.Method = HTTPTransferMethod.POST.ToString();

            System.Text.StringBuilder s = new System.Text.StringBuilder();
            // ToString on a null chunkingFileID throws NullReferenceException before anything is
            // built.
            s.Append(CHUNKED_FILE_ID + chunkingFileID.ToString());
            s.Append(CLIENT + ConnectionParameters.GetClientId());

            m_url = m_url + "?" + s.ToString();
            // The log shows the raw XML, written before the encoded body is loaded.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + p_xml);
            LoadBytes("xml=" + System.Web.HttpUtility.UrlEncode(p_xml));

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
                return new Lanvivio.Communicator.ARC.Response.EndDocumentChunkingStatusResponse();
            }
        }
       
    }
}
