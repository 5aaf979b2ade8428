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
    /// Defines WorkingGroupMembers which is derived from ARCRequest.
    /// </summary>
    public class UpdateWorkingGroupMemberRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string PROVIDE_CONTEXT = "&provideContext=";

        private const string METHOD = "&method=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        // added dealId in place of trancheId
        private const string DEAL_ID = "&dealId=";

        private const string XML_STRING = "&xml=";

        /// <summary>
        /// This string object is used to store the url of WorkingGroupMembers Request.
        /// </summary>
        private const string WORKING_GROUP_MEMBERS_REQUEST_URI = "/dms/deals/workingGroupMembers";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// Defines the data of the Request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateWorkingGroupMemberRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request.</param>
        /// <param name="dealId">The unique dealId for AARC for which the contact is being Updated to the Deal Group.</param>
        public UpdateWorkingGroupMemberRequest(RequestProperty request, long dealId)
            : base()
        {
            // m_url starts empty, so this sets it to the deal working-group path. The method field
            // selects the update.
            m_url += WORKING_GROUP_MEMBERS_REQUEST_URI;

            // The transport is always POST; UPDATE is sent only as the method field value.
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext other than TRUE is sent as FALSE. This changes the caller's
            // RequestProperty.
            if (request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                request.ProvideContext = PROVIDECONTEXT.FALSE;
            }

            // HttpStatus is reduced to TRUE or FALSE on the caller's object.
            if (request.HttpStatus != HTTPSTATUS.TRUE)
            {
                request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            this.data.Append(PROVIDE_CONTEXT + request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            this.data.Append(DEAL_GROUP_ID + request.DealGroupId);
            this.data.Append(DEAL_ID + dealId.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());

            // Here the token goes in before the xml and method fields, so those two come after it
            // in the body.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // The XML is URL-encoded so its content cannot be read as further form fields.
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(request.Xml));
            this.data.Append("&method=UPDATE");

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The token is stripped from the logged text only, after LoadBytes.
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
                // The result is BaseAddress plus the working-group path.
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
                return new UpdateWorkingGroupMembersResponse();
            }
        }
    }
}
