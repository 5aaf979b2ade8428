namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;
    using System.Web;
    /// <summary>
    /// Defines CreateInvestorContactRequest which is derived from ARCRequest.
    /// </summary>
    public class CreateInvestorContactRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string PROVIDE_CONTEXT = "&provideContext=";

        private const string METHOD = "&method=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        // Added for defect 247742
        private const string TRANCHE_ID = "&trancheId=";

        private const string XML_STRING = "&xml=";

        /// <summary>
        /// This string object is used to store the url of Investor Contact Request.
        /// </summary>
        private const string INVESTOR_CONTACT_REQUEST_URI = "/dms/trancheContacts";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// Defines the data of the Request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateInvestorContactRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request.</param>
        /// <param name="trancheId">Tranche Id for which the contact is being created.</param>
        public CreateInvestorContactRequest(RequestProperty request, string trancheId)
            : base()
        {
            // m_url starts empty, so this sets it to the service path that URI later appends to
            // BaseAddress.
            m_url += INVESTOR_CONTACT_REQUEST_URI;

            // The transport is always POST; the operation the service performs travels in the
            // method field of the body.
            this.Method = HTTPTransferMethod.POST.ToString();
            // Normalises the caller's flag so that only TRUE or FALSE is sent. This changes the
            // RequestProperty the caller passed in.
            if (request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                request.ProvideContext = PROVIDECONTEXT.FALSE;
            }

            // Same normalisation for HttpStatus: any value other than TRUE is sent as FALSE.
            if (request.HttpStatus != HTTPSTATUS.TRUE)
            {
                request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The client field opens the body without a leading '&'. Every later field carries its
            // own '&' prefix.
            this.data.Append(PROVIDE_CONTEXT + request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            this.data.Append(DEAL_GROUP_ID + request.DealGroupId);
            this.data.Append(TRANCHE_ID + trancheId);
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // Only the XML is URL-encoded, so an '&' or '=' inside it cannot split the body into
            // extra fields. The ids are appended unencoded.
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(request.Xml));
            this.data.Append("&method=CREATE");

            // The token is appended as is, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The bytes are already loaded, so stripping the token below affects only the trace
            // text, not what is sent.
            string logData = this.data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // Replace removes every occurrence of the token string from the logged copy.
                logData = logData.Replace(CsfToken, string.Empty);
            }

            // Only the relative path is logged, not BaseAddress.
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.TRACE, LogMessagePriority.MEDIUM);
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
                // The result is BaseAddress followed by "/dms/trancheContacts".
                return this.BaseAddress + this.m_url;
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
                return new CreateInvestorContactsResponse();
            }
        }
    }
}
