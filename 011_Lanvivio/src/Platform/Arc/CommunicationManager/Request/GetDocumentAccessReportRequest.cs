/*
 * Builds the POST body for the document access report of one document in a workspace.
 * documentAccessReportRequest sets the path and turns the two flags into Y or N. It appends
 * workspace and document ids, the client id, a fixed GET method, the flags and any token, turns on
 * the XML text reader option, then loads and logs the body. URI combines BaseAddress with m_url
 * once that call has run.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class containing parameters and their values for GetDocumentAccessReportRequest
    /// </summary>
    internal class GetDocumentAccessReportRequest : ARCRequest 
    {
        private string DOC_ACCESS_REPORT_URI = "/workspaces/documents/reports/documentAccessReport";
        private string WRKSPC_ID = "workspaceId=";
        /// <summary>
        /// Unlike most requests here, this one also names a single document.
        /// </summary>
        private string DOC_ID = "&documentId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";   
        private string METHOD = "&method=GET";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        
        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void documentAccessReportRequest(RequestProperty p_request)
        {
            m_url = m_url + DOC_ACCESS_REPORT_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            if (p_request.ProvideContext != PROVIDECONTEXT.Y)
            {
                p_request.ProvideContext = PROVIDECONTEXT.N;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Y)
            {
                p_request.HttpStatus = HTTPSTATUS.N;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            // The document id is appended as given, with no encoding or empty check.
            data.Append(DOC_ID + p_request.DocumentId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());            

            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            // The option is switched on before LoadBytes, so it is already in place once the body
            // is loaded.
            UseXmlTextReader = true;

            LoadBytes(data.ToString());
            // Example log body for workspace 3 and document 9:
            // "workspaceId=3&documentId=9&client=...&method=GET&provideContext=N&httpStatus=N"
            // when the caller left both flags unset.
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
        /// Return the GetDocumentAccessReportResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetDocumentAccessReportResponse();
            }
        }
    }
}
