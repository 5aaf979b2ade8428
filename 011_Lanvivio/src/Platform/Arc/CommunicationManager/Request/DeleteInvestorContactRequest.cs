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
    /// Defines DeleteInvestorContactRequest which is derived from ARCRequest.
    /// </summary>
    public class DeleteInvestorContactRequest : ARCRequest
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
        /// Initializes a new instance of the <see cref="DeleteInvestorContactRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request.</param>
        /// <param name="trancheId">Tranche Id for which the contact is being Deleted</param>
        public DeleteInvestorContactRequest(RequestProperty request, string trancheId)
            : base()
        {
            // m_url starts empty, so this sets it to the same tranche-contacts path used by the
            // create request. The method field selects the delete.
            m_url += INVESTOR_CONTACT_REQUEST_URI;

            // The transport is always POST; DELETE is sent only as the method field value.
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext other than TRUE is sent as FALSE. This changes the caller's
            // RequestProperty.
            if (request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                request.ProvideContext = PROVIDECONTEXT.FALSE;
            }

            // HttpStatus is likewise reduced to TRUE or FALSE on the caller's object.
            if (request.HttpStatus != HTTPSTATUS.TRUE)
            {
                request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The body begins with "client=" with no '&'. Every later field starts with '&'.
            this.data.Append(PROVIDE_CONTEXT + request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            this.data.Append(DEAL_GROUP_ID + request.DealGroupId);
            this.data.Append(TRANCHE_ID + trancheId);
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // The XML is URL-encoded so characters in it cannot break the form fields. trancheId
            // and DealGroupId are sent unencoded.
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(request.Xml));
            this.data.Append("&method=DELETE");

            // The token is appended unchanged, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The log copy is built after LoadBytes, so the token is still sent but kept out of
            // the trace.
            string logData = this.data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // Every occurrence of the token is removed from the logged text only.
                logData = logData.Replace(CsfToken, string.Empty);
            }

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
                // The result is BaseAddress plus the tranche-contacts path.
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
                return new DeleteInvestorContactsResponse();
            }
        }
    }
}
