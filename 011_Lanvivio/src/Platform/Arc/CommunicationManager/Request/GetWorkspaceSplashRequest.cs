namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    /// <summary>
    /// The get workspace splash request.
    /// </summary>
    internal class GetWorkspaceSplashRequest : ARCRequest
    {
        /// <summary>
        /// The get_ workspac e_ uri.
        /// </summary>
        private string GET_WORKSPACE_URI = "/workspaces/splash";

        /// <summary>
        /// The wr k s p c_ id.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        /// <summary>
        /// The client.
        /// </summary>
        private string CLIENT = "&client=";

        /// <summary>
        /// The provid e_ context.
        /// </summary>
        private string PROVIDE_CONTEXT = "&provideContext=";

        /// <summary>
        /// The http status.
        /// </summary>
        private string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// The metho d_.
        /// </summary>
        private string METHOD = "&method=";

        /// <summary>
        /// The encod e_ text.
        /// </summary>
        private string ENCODE_TEXT = "&encodeText=F";

        /// <summary>
        /// The m_url.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data.
        /// </summary>
        StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkspaceSplashRequest"/> class.
        /// </summary>
        public GetWorkspaceSplashRequest()
        {
        }

        /// <summary>
        /// The get workspace splash.
        /// </summary>
        /// <param name="p_request">
        /// The p_request.
        /// </param>
        internal void getWorkspaceSplash(RequestProperty p_request)
        {
            // The URL is assigned, not appended. The form body still builds up if this method is
            // called more than once.
            m_url = GET_WORKSPACE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // Normalises the caller's flags: anything other than TRUE becomes FALSE, and that
            // change stays visible to the caller afterwards.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // workspaceId has no leading separator, so it must remain the first field.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // encodeText=F is appended after the CSF token, so it is always the last field in the
            // body.
            data.Append(ENCODE_TEXT);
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
                return new GetWorkspaceSplashResponse();
            }
        }
    }
}
