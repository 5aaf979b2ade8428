/*
 * Sends the POST that reports a finished Aspera file transfer for a batch to the CGL service. The
 * constructor fixes the POST method. createDocumentRequestCompletedAspera then appends batch,
 * workspace, user, a create operation, client and the encoded XML, loads the text and logs the raw
 * XML. BaseAddress is overridden to CommonUtilities.GetCGLServiceURL with the configured ARC host
 * name and URL scheme, and URI appends the stored path to it.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using System.Net.Sockets;
using Lanvivio.Common.Utilities.Logging;


namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateDocumentAsperaCompletedRequest : ARCRequest
    {
        //Local Vars that don't change per session
        private string CREATE_DOCUMENT_URI = "/exchanges/document/asperaFileTransfer";

        /// <summary>
        /// Every key here starts with an ampersand, including batchId, which is written first, so
        /// the body itself begins with an ampersand.
        /// </summary>
        private string WRKSPC_ID = "&workspaceId=";

        private string BATCHID = "&batchId=";

        private string USERID = "&userId=";
        private string CLIENT = "&client=";

        private string METHOD = "&method=";

        private string m_url = string.Empty;

        /// <summary>
        /// Grows with each call and is never cleared.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        public CreateDocumentAsperaCompletedRequest()
        {
            // Set at construction, so the method is in place before any builder call.
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Converts userId with Convert.ToString, so 42 is sent as userId=42. No token is added and
        /// the request flags are not normalised.
        /// </summary>
        internal void createDocumentRequestCompletedAspera(RequestProperty p_request, int userId)
        {
        
            // Appends to m_url, so a second call would double the path.
            m_url += CREATE_DOCUMENT_URI;

            data.Append(BATCHID + p_request.BatchID);
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(USERID + Convert.ToString(userId));
            // The operation is the lower-case literal create, not taken from HTTPTransferMethod.
            data.Append(METHOD + "create");
            // Only the XML that follows is URL-encoded; batch, workspace and client values go in
            // as given.
            data.Append(CLIENT + ConnectionParameters.GetClientId());           
            
            /*Create XML Start*/
            data.Append("&xml=" + HttpUtility.UrlEncode(p_request.Xml));
            /** Create XML End */

            LoadBytes(data.ToString());

            // Logs p_request.Xml before encoding, not the assembled body.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.Info, LogMessagePriority.Medium); 
        }

        internal void createDocumentWithAttRequest(RequestProperty p_request, bool blnBatchID)
        {
            string sessionId = Context.currentContext.ClientSession.getGlobalSessionID();
            string tokenId = Context.currentContext.ClientSession.getIAMToken();
            string connectSID = Context.currentContext.ClientSession.getConnectSid();
            m_url += CREATE_DOCUMENT_URI;

            Method = HTTPTransferMethod.POST.ToString();
        }
      

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Replaces the inherited address, so URI points at the CGL service host for this request.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL (ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }

        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.CreateDocumentAsperaCompletedResponse(); }
        }
        
    }
}
