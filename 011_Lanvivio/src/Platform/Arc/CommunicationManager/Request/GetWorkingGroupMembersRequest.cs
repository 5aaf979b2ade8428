namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;

    /// <summary>
    /// Defines Get WorkingGroupMembers Request
    /// </summary>
    public class GetWorkingGroupMembersRequest : ARCRequest
    {
        /// <summary>
        /// This string object is used to store the url of  GetWorkingGroupMembers Request
        /// </summary>
        private const string WORKING_GROUP_MEMBERS_REQUEST_URI = "/dms/deals/workingGroupMembers";

        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string METHOD = "&method=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        private const string DEAL_ID = "&dealId=";

        private const string ITEMS_PER_PAGE = "&itemsPerPage=4000";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The StringBuilder
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkingGroupMembersRequest" /> class.
        /// </summary>
        /// <param name="request">Request properties as obtained from the users Primary ARC request</param>
        /// <param name="dealgroupid">DealgroupId for which the working group member is getting fetched.</param>
        /// <param name="dealId">dealId for which the working group member is getting fetched.</param>
        public GetWorkingGroupMembersRequest(RequestProperty request, long dealgroupid, long dealId)
            : base()
        {
            // m_url starts empty, so this sets it to the working-group path that create, update
            // and delete use. The method field selects the read.
            m_url += WORKING_GROUP_MEMBERS_REQUEST_URI;

            // The transport is always POST; the read is requested by "&method=GET".
            this.Method = HTTPTransferMethod.POST.ToString();
            // Only HttpStatus is normalised. ProvideContext and XML are not sent for a read.
            if (request.HttpStatus != HTTPSTATUS.TRUE)
            {
                request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The deal group id comes from the parameter, not from request.DealGroupId.
            this.data.Append(DEAL_GROUP_ID + dealgroupid.ToString());
            this.data.Append(DEAL_ID + dealId.ToString());
            // The page size is fixed at 4000 members per call.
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
            // The token is removed from the logged copy only, after the bytes are loaded.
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
                return new GetWorkingGroupMembersResponse();
            }
        }
    }
}
