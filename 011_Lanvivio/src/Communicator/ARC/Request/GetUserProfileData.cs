/*
 * Builds the POST body that reads a user profile from /users. The caller sets UserId and calls
 * getUserProfileData, which appends the path to m_url. It then writes userId, client, httpStatus=F
 * and method=GET into data and passes the string to LoadBytes. URI and EmptyResponseObject give
 * the target and a GetUserProfileResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Common.BusinessObject;
using System.Web;
using Lanvivio.Common;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserProfileData : ARCRequest
    {
        private string USER_PROFILE_URI = "/users";
        private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        /// <summary>
        /// USER_ID has no ampersand because it opens the body.
        /// </summary>
        private string USER_ID = "userId="; 

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Starts empty, so calling getUserProfileData without setting UserId sends userId= with no
        /// value.
        /// </summary>
        private string userId = string.Empty;
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public GetUserProfileData()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Call this once per instance, because m_url and data accumulate. With UserId 55, the body
        /// starts userId=55&amp;client=.
        /// </summary>
        internal void getUserProfileData()
        {
            m_url += USER_PROFILE_URI;
            data.Append(USER_ID + userId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS);
            data.Append(METHOD);

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // CsfToken is cut from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new GetUserProfileResponse(); }
        }
    }
}
