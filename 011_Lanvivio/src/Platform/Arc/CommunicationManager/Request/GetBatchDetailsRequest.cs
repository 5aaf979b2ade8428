/*
 * Requests the items of one batch in a workspace. Callers set WorkspaceId and BatchId through the
 * properties and then call getBatchDetailsRequest. It builds a body with fixed provideContext=T,
 * httpStatus=F and method=GET, loads it and logs it without the CSF token. The constructor fixes
 * POST transport. EmptyResponseObject supplies a GetDocumentResponse for parsing the reply.
 */
#region

using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetBatchDetailsRequest : ARCRequest
    {
        private string GET_BATCH_DETAILS_URI = "/workspaces/batches/items";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=T";
        private string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        private string WRKSPC_ID = "workspaceId=";
        private string BATCH_ID = "&batchId=";
        private String m_url = string.Empty;
        private string workspaceId = string.Empty;
        private string batchId = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetBatchDetailsRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        public string WorkspaceId
        {
            get { return this.workspaceId; }
            set { this.workspaceId = value; }
        }
        public string BatchId
        {
            get { return this.batchId; }
            set { this.batchId = value; }
        }

        /// <summary>
        /// Set both properties first; values are appended unencoded, and the empty defaults still
        /// produce workspaceId= and batchId= with no value. Instance data accumulates, so a second
        /// call repeats every field and the path.
        /// </summary>
        public void getBatchDetailsRequest()
        {
            m_url = m_url + GET_BATCH_DETAILS_URI;
            data.Append(WRKSPC_ID + WorkspaceId);
            data.Append(BATCH_ID + BatchId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The flags are fixed strings here, so unlike the RequestProperty-based requests
            // callers cannot change context or status.
            data.Append(PROVIDE_CONTEXT);
            data.Append(HTTP_STATUS);
            data.Append(METHOD);
            // The token is appended raw after the method field and removed again from the logged
            // copy below.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }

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
                return new GetDocumentResponse();
            }
        }
    }
}
