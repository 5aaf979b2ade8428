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
    public class DeleteWorkingGroupMemberRequest : ARCRequest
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
        /// Initializes a new instance of the <see cref="DeleteWorkingGroupMemberRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request.</param>
        /// <param name="dealId">The unique dealId for AARC for which the contact is being Deleted to the Deal Group.</param>
        public DeleteWorkingGroupMemberRequest(RequestProperty request, long dealId)
            : base()
        {
            // m_url starts empty, so this sets it to the deal working-group path shared by create,
            // update, delete and get.
            m_url += WORKING_GROUP_MEMBERS_REQUEST_URI;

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
            this.data.Append(PROVIDE_CONTEXT + request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            this.data.Append(DEAL_GROUP_ID + request.DealGroupId);
            // dealId is a long, so its ToString() holds only digits and an optional minus sign and
            // needs no encoding.
            this.data.Append(DEAL_ID + dealId.ToString());
            this.data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // Only the XML is URL-encoded, so its markup cannot split the form fields.
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(request.Xml));
            this.data.Append("&method=DELETE");

            // The token is appended as is, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The token is removed only from the logged copy; the sent bytes keep it.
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
                return new DeleteWorkingGroupMembersResponse();
            }
        }
    }
}
