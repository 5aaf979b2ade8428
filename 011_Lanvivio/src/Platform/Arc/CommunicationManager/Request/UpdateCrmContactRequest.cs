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
    /// Defines UpdateCrmContactRequest which is derived from ARCRequest.
    /// </summary>
    public class UpdateCrmContactRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string PROVIDE_CONTEXT = "&provideContext=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        private const string METHOD = "&method=";

        private const string XML_STRING = "&xml=";

        /// <summary>
        /// This string object is used to store the url of CRM Contact Request.
        /// </summary>
        private const string CRM_CONTACT_REQUEST_URI = "/dms/crmContacts";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// Defines the data of the Request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateCrmContactRequest" /> class.
        /// </summary>
        /// <param name="dealGroupId">DealGroupId for which the contact is being updated.</param>
        /// <param name="p_request">Request properties as obtained from the users Primary ARC request.</param>
        public UpdateCrmContactRequest(string dealGroupId, RequestProperty p_request)
            : base()
        {
            // m_url starts empty, so this sets it to the CRM contacts path. The method field
            // selects the update.
            m_url += CRM_CONTACT_REQUEST_URI;

            // The transport is always POST; UPDATE is sent only as the method field value.
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext other than TRUE is sent as FALSE. This changes the caller's
            // RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }

            // HttpStatus is reduced to TRUE or FALSE on the caller's object.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The dealGroupId parameter is sent unencoded, so it must not contain '&' or '='.
            this.data.Append(DEAL_GROUP_ID + dealGroupId);
            this.data.Append("&method=UPDATE");

            // The token is placed before the XML, so the encoded XML is the last field in the
            // body.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The body is complete only at this point; any field appended after LoadBytes would
            // not be sent.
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
                return new UpdateCrmContactResponse();
            }
        }
    }
}
