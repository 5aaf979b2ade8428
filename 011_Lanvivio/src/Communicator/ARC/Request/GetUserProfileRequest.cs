/*
 * Builds the POST body that reads a user's profile from /users/profile. prepareRequest takes a
 * RequestProperty and the user id and normalizes the flags. It writes client, userId, httpStatus,
 * provideContext and method=GET into data, then the token, and hands the string to LoadBytes. URI
 * and EmptyResponseObject give the target and a GetProfileResponse.
 */
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserProfileRequest : ARCRequest
    {
        private string USER_PROFILE_URI = "/users/profile";

        /// <summary>
        /// CLIENT has no ampersand because the client id opens the body here.
        /// </summary>
        private string CLIENT = "client=";
        private string USER_ID = "&userId=";
        private string HTTP_STATUS = "&httpStatus=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetUserProfileRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Build Request
        /// </summary>
        internal void prepareRequest(RequestProperty p_request, string userId)
        {
            // Call this once per instance, because m_url and data are appended to.
            m_url += USER_PROFILE_URI;

            // ProvideContext and HttpStatus are set to F in the caller's object unless already T.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The user id is written as given, without URL encoding.
            data.Append(USER_ID + userId);
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(METHOD + "GET");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // Only the path is logged here, not the body, so neither the fields nor CsfToken reach
            // the log.
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            get
            {
                // Returns BaseAddress alone until prepareRequest has set the path.
                return BaseAddress + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetProfileResponse();
            }
        }
    }
}
