/*
 * Builds the form-encoded POST that asks the server to create a batch in a workspace. The
 * constructor does all the work: it normalises the caller's flags, appends the fields in a fixed
 * order, logs the body with the CsfToken stripped and loads it with LoadBytes. URI then joins
 * BaseAddress with the batches path, and replies are read through CreateBatchResponse.
 */
using System;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateBatchIdRequest : ARCRequest
    {
        #region private member variables
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string OPERATIONTYPE = "&operationType=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        private const string INCLUDE_ALL_DOCUMENTS = "&includeAllDocuments=T";
        private const string CREATE_BATCH_ID_REQUEST_URI = "/workspaces/batches";

        /// <summary>
        /// URL to be hit 
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor 
        /// <summary>
        /// Build a create batch id request.
        /// </summary>
        /// <param name="p_request">the request properties</param>
        public CreateBatchIdRequest(RequestProperty p_request, bool isIncludeAllDocuments)
        {
            m_url += CREATE_BATCH_ID_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any value other than TRUE becomes FALSE. This writes back into the caller's
            // RequestProperty, so the caller sees the normalised value afterwards.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }
            // The body starts with client= and no leading &, and every later constant carries its
            // own & separator.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(OPERATIONTYPE + p_request.OperationType);
            // includeAllDocuments is sent only as T; when the flag is false the parameter is
            // omitted rather than sent as F.
            if (isIncludeAllDocuments)
            {
                data.Append(INCLUDE_ALL_DOCUMENTS);
            }
            data.Append(METHOD + "CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Only the XML is URL-encoded, and the other values are appended as they are. The xml
            // parameter comes last.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));


            // Creating the request
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // The token text is removed from the logged copy only, and the loaded body still
                // contains it.
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Debug, LogMessagePriority.Essential);
            LoadBytes(data.ToString());
        }
        #endregion

        #region Public member functions
        /// <summary>
        /// Build the create batch request URL
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Get a new Create Batch Response object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CreateBatchResponse(); }
        }
        #endregion
    }
}
