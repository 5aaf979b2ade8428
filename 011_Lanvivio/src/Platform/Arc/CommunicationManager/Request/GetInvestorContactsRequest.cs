namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;

    /// <summary>
    /// Defines GetInvestorContactsRequest which is derived from ARCRequest.
    /// </summary>
    public class GetInvestorContactsRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string METHOD = "&method=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        // Added for defect 247742
        private const string TRANCHE_ID = "&trancheId=";

        private const string ORGANIZATION_ID = "&organizationId=";

        private const string ITEMS_PER_PAGE = "&itemsPerPage=4000";

        /// <summary>
        /// This string object is used to store the url of Investor Contacts Request.
        /// </summary>
        private const string TRANCHE_CONTACTS_REQUEST_URI = "/dms/trancheContacts";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// Defines the data of the Request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInvestorContactsRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request.</param>
        /// <param name="trancheId">Tranche Id for which the contact is being fetched.</param>
        /// <param name="organizationId">Organization Id for which the contact is being fetched.</param>
        public GetInvestorContactsRequest(RequestProperty request, string trancheId, string organizationId)
            : base()
        {
            // m_url starts empty, so this sets it to the same tranche-contacts path the create and
            // delete requests use. The method field selects the read.
            m_url += TRANCHE_CONTACTS_REQUEST_URI;

            // The transport is always POST; the read is requested by "&method=GET" in the body.
            this.Method = HTTPTransferMethod.POST.ToString();
            // Only HttpStatus is normalised. ProvideContext is not sent by this request at all.
            if (request.HttpStatus != HTTPSTATUS.TRUE)
            {
                request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            this.data.Append(DEAL_GROUP_ID + request.DealGroupId);
            // trancheId and organizationId are sent unencoded, so they must not contain '&' or
            // '='.
            this.data.Append(TRANCHE_ID + trancheId);
            this.data.Append(ORGANIZATION_ID + organizationId);
            // The page size is fixed at 4000 items per call. No paging beyond that is requested
            // here.
            this.data.Append(ITEMS_PER_PAGE);
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            this.data.Append("&method=GET");

            // The token is appended unchanged, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The token is stripped from the trace text only, after the bytes were loaded.
            string logData = this.data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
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
                return new GetInvestorContactsResponse();
            }
        }
    }
}
