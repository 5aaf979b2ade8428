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
    /// This class is marked serializable, so its fields, including the built body, are part of its
    /// serialized form.
    /// </summary>
    [Serializable()]
    public class CreateCommentaryRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";

        private const string CLIENT = "client=";

        private const string PROVIDE_CONTEXT = "&provideContext=";

        private const string METHOD = "&method=";

        private const string DEAL_GROUP_ID = "&dealGroupId=";

        private const string XML_STRING = "&xml=";

        /// <summary>
        /// This string object is used to store the url of the Create Commentary Request
        /// </summary>
        private const string COMMENTARY_CREATE_URI = "/dms/commentary";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// the StringBuilder member
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateCommentaryRequest" /> class.
        /// </summary>
        /// <param name="p_request">Request properties as obtained from the users Primary ARC request</param>
        public CreateCommentaryRequest(RequestProperty p_request)
            : base()
        {
            // m_url starts empty, so this sets it to "/dms/commentary".
            m_url += COMMENTARY_CREATE_URI;

            // The transport is always POST; the operation is sent as "&method=CREATE".
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any HttpStatus other than TRUE is sent as FALSE. This changes the caller's
            // RequestProperty.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // The body starts "client=" with no '&'. Each later field carries its own '&'.
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            // ProvideContext is sent as the caller set it, without the TRUE/FALSE normalisation
            // the contact requests apply.
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // DealGroupId is appended unencoded.
            this.data.Append(DEAL_GROUP_ID + p_request.DealGroupId);
            this.data.Append("&method=CREATE");

            // The token is placed before the XML, so the encoded XML ends the body.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // Added CsfToken when add into Post Data
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The body is complete only at this point; any field appended after LoadBytes would
            // not be sent.
            this.LoadBytes(this.data.ToString());
            // The token is removed from the logged copy only.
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
                // The result is BaseAddress + "/dms/commentary".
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
                return new CreateCommentaryResponse();
            }
        }
    }
}
