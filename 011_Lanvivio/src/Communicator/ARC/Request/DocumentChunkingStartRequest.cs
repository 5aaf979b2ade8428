/*
 * Builds the request that opens a chunked document upload. prepareRequest sets POST as the method,
 * builds a query string naming the workspace and client, and loads the caller's XML as a
 * form-encoded body. URI then joins that path to the service base URL. EmptyResponseObject hands
 * back a new response object of the matching type on each read. prepareRequest must run before URI
 * is read, since m_url is empty until then.
 */
using Lanvivio.Communicator.ARC.Request;

namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Linq;
    using System.Text;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System.Web;

    public class DocumentChunkingStartRequest :ARCRequest
    {
        private string CREATE_Package_URI = "/exchanges/document/chunkedFile";
        private string WRKSPC_ID = "workspaceId=";
        private const string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=";
        private string CLIENT = "&client=";
        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        internal void prepareRequest(long p_workspaceID, string p_xml)
        {
            m_url = CREATE_Package_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder parameters = new StringBuilder();
            parameters.Append(WRKSPC_ID + p_workspaceID.ToString());
            parameters.Append(HTTP_STATUS);
            parameters.Append(CLIENT + ConnectionParameters.GetClientId());
            parameters.Append(METHOD + "POST");

            // For workspace 42 the path becomes
            // /exchanges/document/chunkedFile?workspaceId=42&httpStatus=F&client=<client
            // id>&method=POST. m_url is assigned here rather than appended, so calling
            // prepareRequest again replaces the earlier path.
            m_url = m_url + "?" + parameters.ToString();
            // The XML is URL-encoded so that characters such as & and = inside it cannot split or
            // end the xml form field.
            LoadBytes("xml=" + HttpUtility.UrlEncode(p_xml));

            ILCLogging.HandleLogging("URI - " + m_url + Environment.NewLine + "XML - " + p_xml, LogMessageType.REQUEST, LogMessagePriority.DEBUG);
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
            get { return new CreatDocumentChunkingResponse(); }
        }
    }
}
