/*
 * Builds the POST to the Aspera file-transfer path whose body names a GET operation for a batch in
 * a workspace. The constructor fixes the POST method. createDocumentRequestAspera then writes
 * workspace, batch, client and the operation into the buffer, loads it and logs it. No XML or
 * token is added and the request flags are not touched. BaseAddress comes from the CGL service URL
 * built from the ARC host name and URL scheme.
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
    class CreateDocumentRequestAspera : ARCRequest
    {
        //Local Vars that don't change per session
        private string CREATE_DOCUMENT_URI = "/exchanges/document/asperaFileTransfer";

        /// <summary>
        /// Opens the body, so it has no ampersand.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
      
        private string m_url = string.Empty;

        /// <summary>
        /// Never cleared, so each instance builds one body.
        /// </summary>
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// Written second, right after the workspace id.
        /// </summary>
        private string BATCHID = "&batchId=";
        public CreateDocumentRequestAspera()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Both m_url and data accumulate, so call this once per instance. The body reads
        /// workspaceId=W&amp;batchId=B&amp;client=C&amp;method=GET.
        /// </summary>
        internal void createDocumentRequestAspera(RequestProperty p_request, bool blnBatchID)
        {
            
            m_url += CREATE_DOCUMENT_URI;

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(BATCHID + p_request.BatchID);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // GET is an operation name inside the body; the transport method set in the
            // constructor stays POST.
            data.Append(METHOD + "GET");
            
          
            LoadBytes(data.ToString());

            // The body holds no token, so it is logged whole.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + data.ToString(), LogMessageType.Info, LogMessagePriority.Medium); 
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
        /// Overrides the inherited address so URI targets the CGL service host.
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
            get { return new Response.CreateDocumentAsperaResponse(); }
        }

    }
}
