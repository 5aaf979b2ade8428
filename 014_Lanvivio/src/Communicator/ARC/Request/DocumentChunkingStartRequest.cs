/*
 * Builds the POST request that opens a chunked-file upload for a workspace. prepareRequest sets
 * the path and query string in m_url and loads the URL-encoded XML as the body. The URI property
 * later puts the service base URL from the connection parameters in front of m_url, and
 * EmptyResponseObject supplies the object the reply is read into.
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
    public class DocumentChunkingStartRequest : ARCRequest
    {
        string CREATE_Package_URI = "/exchanges/document/chunkedFile";
        string WRKSPC_ID = "workspaceId=";
        private const string HTTP_STATUS = "&httpStatus=F";
        
        string METHOD = "&method=";
        string CLIENT = "&client=";
             
        string m_url = String.Empty;
              
        System.Text.StringBuilder data = new System.Text.StringBuilder();
     
        #region " Internal Methods"

        ///<summary>
        ///Creates the request string.
        ///</summary>
        internal void prepareRequest(long p_workspaceID, string p_xml)
        {
            // Assigned rather than appended, so a second prepareRequest call on the same instance
            // starts again from the bare path instead of stacking a second path and query.
            m_url = CREATE_Package_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append(WRKSPC_ID + p_workspaceID.ToString()); 
            s.Append(HTTP_STATUS);
            s.Append(CLIENT + ConnectionParameters.GetClientId());
            s.Append(METHOD + "POST");

            // Example: workspace 42 gives a query starting workspaceId=42&httpStatus=F&client=
            // followed by the client id and &method=POST.
            m_url = m_url + "?" + s.ToString();

            // The XML is sent as the single body field xml; URL-encoding stops characters such as
            // & and = inside it from being read as field separators.
            LoadBytes("xml=" + System.Web.HttpUtility.UrlEncode(p_xml));

            // The log carries the raw XML, not the encoded body.
            ILCLogging.HandleLogging("URI - " + m_url + Environment.NewLine + "XML - " + p_xml);
        }

        #endregion " Internal Methods"

        public override string URI
        {
            get 
            { 
                // Built on each read from the current connection parameters.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; 
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Platform.Arc.CommunicationManager.Response.CreatDocumentChunkingResponse();
            }
        }
       
    }
}
