/*
 * Builds the POST body that creates a Q&A category in a workspace from caller-supplied XML.
 * createQnACategoryRequest normalises the context and status flags, writes the parameters and the
 * URL-encoded XML, loads the bytes and logs them without the CSF token. URI then yields
 * BaseAddress plus /qa/category, and QnACategoryCreateResponse reads the reply.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;
    using System.Web;

    internal class QnACategoryCreateRequest : ARCRequest
    {
        private string COPY_DOCUMENT_URI = "/qa/category";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=Create";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();
        public QnACategoryCreateRequest()
        {
        }

        internal void createQnACategoryRequest(RequestProperty p_request)
        {
            m_url = m_url + COPY_DOCUMENT_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any flag value other than TRUE is stored back as FALSE on the caller's
            // RequestProperty before its name is sent.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            
            // The XML comes last and is URL-encoded, so an & or = inside it cannot split the form
            // fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));            
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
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
                return new QnACategoryCreateResponse();
            }
        }
    }
}
