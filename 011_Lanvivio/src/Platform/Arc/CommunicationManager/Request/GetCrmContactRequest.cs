namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;

    /// <summary>
    /// Defines GetCrmContactRequest.
    /// </summary>
    [Serializable()]
    public class GetCrmContactRequest : ARCRequest
    {
        private const string CLIENT = "client=";

        private const string HTTP_STATUS = "&httpStatus=";

        private const string METHOD = "&method=";

        private const string ITEMS_PER_PAGE = "&itemsPerPage=4000";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        private const string ORGANIZATION_ID = "&organizationId=";

        private const string RETURN_ALL_CONTACTS = "&returnAllContacts=true";

        /// <summary>
        /// This string object is used to store the url of the CRM Contact Request
        /// </summary>
        private const string CRM_CONTACT_REQUEST_URI = "/dms/crmContacts";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The StringBulider member
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCrmContactRequest" /> class.
        /// </summary>
        /// <param name="dealGroupId">DealGroupId for which the contact is being fetched.</param>
        /// <param name="organizationId">Organization Id for which the contact is being fetched.</param>
        /// <param name="p_request">Request properties as obtained from the users Primary ARC request.</param>
        public GetCrmContactRequest(long dealGroupId, string organizationId, RequestProperty p_request)
            : base()
        {
            // m_url starts empty, so this sets it to the CRM contacts path shared with create and
            // update. The method field selects the read.
            m_url += CRM_CONTACT_REQUEST_URI;

            // The transport is always POST; the read is requested by "&method=GET".
            this.Method = HTTPTransferMethod.POST.ToString();
            // Only HttpStatus is normalised. ProvideContext and XML are not sent for this read.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            this.data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            // organizationId is sent unencoded, so it must not contain '&' or '='.
            this.data.Append(ORGANIZATION_ID + organizationId);
            // This asks for all contacts, capped at 4000 per call by the next field.
            this.data.Append(RETURN_ALL_CONTACTS);
            this.data.Append(ITEMS_PER_PAGE);
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            this.data.Append("&method=GET");

            // The token is appended unchanged, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The token is stripped from the trace copy only.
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
                // The result is BaseAddress + "/dms/crmContacts".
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
                return new GetCrmContactResponse();
            }
        }
    }
}
