using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Net;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// 
    /// This class is for creating a batch global ID..
    /// Batch ID is a mandatory parameter for creating documents, folders and groups..
    /// 
    /// Since: 4.4.5
    /// </summary>
    internal class CreateBatchRequest : ARCRequest
    {
        #region Local Variables
        private String CREATE_BATCH_URI = "/workspaces/batches";
        private String WRKSPC_ID = "workspaceId=";
        private String OPERATIONTYPE = "&operationType=";
        private String BATCHSIZE = "&batchSize=";
        private String INCALLDOCS = "&includeAllDocuments=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String CLIENT = "&client=";
        private String METHOD = "&method=";  
        private String XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for CreateBatch request
        /// </summary>
        public CreateBatchRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }
        #endregion

        #region Methods
        /// <summary>
        /// packaging create batch request
        /// </summary>
        /// <param name="p_request">The request properties holding the workspace id, operation type, batch size and xml</param>
        public void CreateBatchIDRequest(RequestProperty p_request)
        {
            // Appended, not assigned; reuse of an instance doubles the path.
            m_url += CREATE_BATCH_URI;

            // Non-Full values become Default, mutating the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(OPERATIONTYPE + p_request.OperationType.ToString());
            // BatchSize is sent as its ToString text, so its formatting follows the current
            // culture.
            data.Append(BATCHSIZE + p_request.BatchSize.ToString());            
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The server method is the literal create, not an enum name.
            data.Append(METHOD + "create");

            // The token is placed before xml so that xml stays the last pair.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }           

            // The xml is URL encoded here, as in folder and group creation, so an ampersand or
            // equals sign inside it does not split the form field.
            if (!string.IsNullOrEmpty(p_request.Xml))
            {
                data.Append(XML_STRING + WebUtility.UrlEncode(p_request.Xml));
            }
            else
            {
                // An empty or null xml still sends an empty batchItemRequest element, so the xml
                // pair is always present.
                data.Append(XML_STRING + "<batchItemRequest/>");
            }
             
            LoadBytes(data.ToString());
            // Only the URL is logged, not the body.
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
        }
        #endregion

        #region Override
        /// <summary>
        /// Gets the Uri of the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateBatchResponse();
            }
        }
        #endregion
    }
}
