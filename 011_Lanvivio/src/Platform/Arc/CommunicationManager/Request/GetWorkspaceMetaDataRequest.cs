namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    /// <summary>
    /// The get workspace meta data request.
    /// </summary>
    public class GetWorkspaceMetaDataRequest : ARCRequest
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
        /// The m_url.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data.
        /// </summary>
        StringBuilder data = new StringBuilder();
                
        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkspaceMetaDataRequest"/> class.
        /// </summary>
        public GetWorkspaceMetaDataRequest()
        {
        }

        /// <summary>
        /// Prepares the workspace meta data request.
        /// </summary>
        internal void getWorkspaceMetaData(RequestProperty p_request)
        {
            // The URL is assigned, not appended; only the body builds up across calls.
            m_url = GET_WORKSPACE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();            
            // Only HttpStatus is normalised; provideContext is never sent.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // workspaceId is the first field because its name has no leading ampersand.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());            
            // Actions are always requested, so the response carries the allowed actions along with
            // the metadata.
            data.Append("&includeActions=T");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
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
                return new WorkspaceMetaDataResponse();
            }
        }
    }
}
