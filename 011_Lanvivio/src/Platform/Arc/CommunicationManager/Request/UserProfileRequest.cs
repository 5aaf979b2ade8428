namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    /// <summary>
    /// Fetches the profile of one user, sent as a POST.
    /// </summary>
    public class UserProfileRequest : ARCRequest
    {
        /// <summary>
        /// The get_ user profile_ uri.
        /// </summary>
        private const string USER_PROFILE_URI = "/users/profile";

        /// <summary>
        /// The cleint.
        /// </summary>
        private const string CLIENT = "client=";

        /// <summary>
        /// The user id.
        /// </summary>
        private const string USER_ID = "&userId=";

        /// <summary>
        /// The http status.
        /// </summary>
        private const string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// The metho d_.
        /// </summary>
        private const string METHOD = "&method=";
        
        /// <summary>
        /// The m_url.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data.
        /// </summary>
        StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="UserProfileRequest"/> class.
        /// </summary>
        public UserProfileRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Prepares the user profile request.
        /// </summary>
        /// <param name="userId">The user id.</param>
        public void PrepareUserProfileRequest(string userId)
        {
            m_url = m_url + USER_PROFILE_URI;
            // client has no leading ampersand and is the first field.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // userId is inserted unencoded, so a value containing & or = would break the form
            // fields.
            data.Append(USER_ID + userId );
            data.Append(HTTP_STATUS + "F");
            data.Append(METHOD + "GET");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // Fields are appended to the same buffer, so call this once per instance.
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new MyUserProfileResponse();
            }
        }
    }
}
