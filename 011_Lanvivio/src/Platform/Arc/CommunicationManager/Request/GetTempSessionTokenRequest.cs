namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;

    /// <summary>
    /// This class has no constructor of its own. getTempSessionTokenRequest must be called before
    /// the body, Method or URI are set.
    /// </summary>
    public class GetTempSessionTokenRequest : ARCRequest
    {
        /// <summary>
        /// This string object is used to store the url of Temp Session Token creation
        /// </summary>
        private string TEMP_SESION_TOKEN_URI = "/tempSessionToken";

        private string CLIENT = "&client=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string METHOD = "&method=";

        /// <summary>
        /// m_url private member
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The StringBuilder
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Each call appends to m_url and the body again, so it is meant to be called once per
        /// instance.
        /// </summary>
        internal void getTempSessionTokenRequest(RequestProperty p_request)
        {
            // After one call, URI is BaseAddress + "/tempSessionToken".
            m_url += TEMP_SESION_TOKEN_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Any ProvideContext other than TRUE is sent as FALSE. This changes the caller's
            // RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }

            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // CLIENT here has a leading '&', so this body starts with '&', unlike the other
            // requests.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The method field is the text "GET" from the enum, while the HTTP transport stays
            // POST.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            // The token is appended as is, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            LoadBytes(data.ToString());
            // The token is removed only from the logged copy; the loaded bytes keep it.
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }

            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.TRACE, LogMessagePriority.MEDIUM);
        }

        /// <summary>
        /// Gets the entire url for Uri being targeted during this request
        /// </summary>
        /// <value>
        /// This complete url is depicted as overall request url placed in the logs
        /// </value>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Gets the defalt response returned in case the Request has failed.
        /// </summary>
        /// <value>The empty response value when Request fails.</value>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetTempSessionTokenResponse();
            }
        }
    }
}
