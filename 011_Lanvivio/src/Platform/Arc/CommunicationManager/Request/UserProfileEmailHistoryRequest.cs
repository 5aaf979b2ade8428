namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using System.Text;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System;
    using System.Web;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;

    /// <summary>
    /// The user profile email history request.
    /// </summary>
    internal class UserProfileEmailHistoryRequest : ARCRequest
    {
        /// <summary>
        /// The get_ user_ uri.
        /// </summary>
        private string USER_MANAGER_URI = "/users/userProfileUpdateHistory?method=CREATE&httpStatus=F&client={0}";

        /// <summary>
        /// The xm l_ string.
        /// </summary>
        private string XML_STRING = "&xml=";

        /// <summary>
        /// The m_url.
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data.
        /// </summary>
        StringBuilder data = new StringBuilder();

        /// <summary>
        ///  Initializes a new instance of the <see cref="UserProfileEmailHistoryRequest"/> class.
        /// </summary>
        public UserProfileEmailHistoryRequest()
        {
        }

        /// <summary>
        /// Prepares the user profile email history request.
        /// </summary>
        /// <param name="p_request">
        /// The p_request.
        /// </param>
        internal void userProfileEmailHistoryRequest(RequestProperty p_request)
        {
            // The format result overwrites the template field, so a second call would have no {0}
            // left to fill and would keep the first client id.
            USER_MANAGER_URI = string.Format(USER_MANAGER_URI, ConnectionParameters.GetClientId());
            // method, httpStatus and client travel in the query string, so the body holds only the
            // xml field.
            m_url = m_url + USER_MANAGER_URI;
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // The CSF token goes into the URL, not the body, so it is cut from the logged
                // URL.
                m_url += CsfToken;
            }
            this.Method = HTTPTransferMethod.POST.ToString();            
            // The body starts with an ampersand because the xml constant includes one.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
 
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? m_url : m_url.Replace(CsfToken, string.Empty)) + Environment.NewLine + "XML - " + data.ToString(), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new UserProfileEmailHistoryResponse();
            }
        }
    }
}
