namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;
    using System.Web;

    /// <summary>
    /// The get workspace update request.
    /// </summary>
    public class GetWorkspaceUpdateRequest : ARCRequest
    {
        /// <summary>
        /// The get_ workspac e_ uri.
        /// </summary>
        private string GET_WORKSPACE_URI = "/workspaces";

        /// <summary>
        /// The wr k s p c_ id.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        /// <summary>
        /// The client.
        /// </summary>
        private string CLIENT = "&client=";                

        /// <summary>
        /// The http status.
        /// </summary>
        private string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// The metho d_.
        /// </summary>
        private string METHOD = "&method=";

        /// <summary>
        /// The xm l_ string.
        /// </summary>
        private string XML_STRING = "&xml=";
          
        /// <summary>
        /// The m_url.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data.
        /// </summary>
        StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkspaceUpdateRequest"/> class.
        /// </summary>
        public GetWorkspaceUpdateRequest()
        {
        }

        /// <summary>
        /// The get workspace update request.
        /// </summary>
        /// <param name="p_request">
        /// The p_request.
        /// </param>
        internal void getWorkspaceUpdateRequest(RequestProperty p_request)
        {
            // Sends an update to the same /workspaces path used for reading metadata; only
            // method=UPDATE in the body tells the two apart.
            m_url = GET_WORKSPACE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();            
            // Only HttpStatus is normalised here, and provideContext is not sent at all.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.UPDATE.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is URL-encoded so that characters such as & and = inside it cannot split the
            // form fields. The log records the encoded body, which includes the full XML.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetWorkspaceUpdateResponse();
            }
        }
    }
}
