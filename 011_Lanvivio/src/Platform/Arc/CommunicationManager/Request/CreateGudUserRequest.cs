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
    public class CreateGudUserRequest : ARCRequest
    {
        /// <summary>
        /// This string object is used to store the url of the user creation Request
        /// </summary>
        private const string CRM_USER_CREATE_URI = "/users";

        private const string CLIENT = "client=";

        private const string HTTP_STATUS = "&httpStatus=";

        private const string METHOD = "&method=";

        private const string XML_STRING = "&xml=";

        /// <summary>
        /// Store the url part obtained from the primary ARC Request made by the user
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// the StringBuilder member
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGudUserRequest" /> class.
        /// </summary>
        /// <param name="p_request">Request properties as obtained from the users Primary ARC request</param>
        public CreateGudUserRequest(RequestProperty p_request)
            : base()
        {
            // m_url starts empty, so this sets it to "/users", a path outside "/dms".
            m_url += CRM_USER_CREATE_URI;

            // The transport is always POST; the operation is sent as "&method=CREATE".
            this.Method = HTTPTransferMethod.POST.ToString();
            // Only HttpStatus is normalised. No ProvideContext or deal ids are sent for a user.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Data for Http Post...
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            // The token sits before the method field, so "&method=CREATE" is the last field sent.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                this.data.Append(CsfToken);
            }

            // This is appended after the token, so the token text must not absorb it.
            this.data.Append("&method=CREATE");

            // Added CsfToken when add into Post Data
            this.LoadBytes(this.data.ToString());
            // The token is removed from the trace copy only; the sent bytes keep it.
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
                // The result is BaseAddress + "/users".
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
                return new CreateGudUserResponse();
            }
        }
    }
}
