/*
 * Requests the items of one batch in a workspace. The constructor sets POST. The caller fills
 * WorkspaceId and BatchId, then calls getBatchDetailsRequest to build, load and log the body. URI
 * joins BaseAddress to the path that call appends, and the reply object is a GetDocumentResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for get batch detail Request...
    /// </summary>
    
    class GetBatchDetailsRequest : ARCRequest
    {
        private string GET_BATCH_DETAILS_URI = "/workspaces/batches/items";

        private string CLIENT = "&client=";
        /// <summary>
        /// provideContext, httpStatus and method carry fixed values here rather than caller
        /// choices.
        /// </summary>
        private string PROVIDE_CONTEXT = "&provideContext=T";
        private string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";

        private string WRKSPC_ID = "workspaceId=";
        private string BATCH_ID = "&batchId=";

        private string m_url = string.Empty;
        private string workspaceId = string.Empty;
        private string batchId = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Starts empty; it must be set before getBatchDetailsRequest runs, or the body carries an
        /// empty workspaceId.
        /// </summary>
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public string BatchId
        {
            get { return batchId; }
            set { batchId = value; }
        }

        public GetBatchDetailsRequest()
        {
            // The verb is fixed at construction, and GET is sent only as the body field.
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Both properties are read at call time, so setting them after this call has no effect on
        /// the loaded body.
        /// </summary>
        public void getBatchDetailsRequest()
        {             
            this.m_url += GET_BATCH_DETAILS_URI;
            // For workspace 5 and batch 9 the body begins "workspaceId=5&batchId=9&client="
            // followed by the client id and the fixed flags.
            data.Append(WRKSPC_ID + this.WorkspaceId);
            data.Append(BATCH_ID + this.BatchId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT);
            data.Append(HTTP_STATUS);
            data.Append(METHOD);
            if (!string.IsNullOrEmpty(CsfToken)) 
                data.Append(CsfToken);

            // The same text is loaded and logged, including the token when present.
            LoadBytes(data.ToString());
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine
             + "XML - " + data.ToString(), LogMessageType.APIRequest, LogMessagePriority.Low);
        }

        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDocumentResponse(); 
            }
        }
    }
}
