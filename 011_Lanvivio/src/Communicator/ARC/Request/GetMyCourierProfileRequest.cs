/*
 * Builds the request for the current user's courier profile. The constructor sets POST as the
 * transfer method, while the body built by prepareRequest carries client and method=GET as form
 * fields, plus the CsfToken text when it is set. URI joins the service base URL to the fixed path.
 */
namespace Lanvivio.Communicator.ARC.Request
{
    using System.Linq;
    using System.Text;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;

    public class GetMyCourierProfileRequest : ARCRequest
    {
        private string MY_COURIER_PROFILE_URL = "/courier/myProfile";

        private string CLIENT = "client=";
        private string METHOD = "&method=GET";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        public GetMyCourierProfileRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        internal void prepareRequest()
        {
            // Both m_url and data are appended to and never cleared, so each instance is prepared
            // once.
            m_url += MY_COURIER_PROFILE_URL;

            // Populate parameters
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                // CsfToken is appended exactly as it stands, with no separator added here.
                data.Append(this.CsfToken);
            }

            // The body is loaded before logging, and only the path is logged, so the token never
            // reaches the log.
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.REQUEST, LogMessagePriority.DEBUG);
        }

        /// <summary>
        /// Title: URI
        /// Description: Create my courier profile request URI
        /// </summary>
        public override string URI
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new GetMyCourierProfileResponse(); }
        }
    }
}
