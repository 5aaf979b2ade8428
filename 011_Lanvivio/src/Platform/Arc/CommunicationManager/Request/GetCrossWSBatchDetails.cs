using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// The class defines the XML node for Web Service API URL and response data.
    /// </summary>
    internal class GetCrossWSBatchDetails : ARCRequest
    {
        private string GET_BATCH_DETAILS_URI = "/batches/items";
        /// <summary>
        /// This body starts with provideContext, which is always T here, and httpStatus is always
        /// F, so the caller cannot change them.
        /// </summary>
        private string PROVIDECONTEXT = "provideContext=T";
        private string CLIENT = "&client=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string BATCHID = "&batchId=";
        private string METHOD = "&method=GET";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Sets the request method
        /// </summary>
        public GetCrossWSBatchDetails()
        {
           // The method is set in the constructor because PrepareBatchRequest does not set it.
           this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// This function will retrieve the request parameters
        /// </summary>
        public void PrepareBatchRequest(string batchId)
        {
            // Appended, so calling PrepareBatchRequest twice repeats both the path and the body.
            m_url = m_url + GET_BATCH_DETAILS_URI;
            data.Append(PROVIDECONTEXT);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTPSTATUS);
            // The batch id is inserted unencoded.
            data.Append(BATCHID + batchId);
            data.Append(METHOD);
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (String.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Return the GetDocumentResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            // The batch items response is parsed as a document response.
            get
            {
                return new Response.GetDocumentResponse();
            }
        }
    }
}
