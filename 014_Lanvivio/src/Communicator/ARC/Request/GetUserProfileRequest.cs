/*
 * Builds the request for a user's profile. prepareRequest sets any RequestProperty flag that is
 * not T to F, then writes client, userId, the two flags, method=GET and any CsfToken into the POST
 * body. m_url holds only the path, and URI joins BaseAddress to it.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserProfileRequest : ARCRequest
    {
        private string USER_PROFILE_URI = "/users/profile";
        private string CLIENT = "client=";
        private string USER_ID = "&userId=";        
        private string HTTP_STATUS = "&httpStatus=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string METHOD = "&method=";

        private string m_url = String.Empty;

        private System.Text.StringBuilder data = new System.Text.StringBuilder();

        public GetUserProfileRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        #region private methods
        internal void prepareRequest(RequestProperty p_request, string userId)
        {
            // Appended to m_url and data, so a second call on one instance repeats the path and
            // every parameter.
            m_url += USER_PROFILE_URI;
            // The normalised flag values are written back into the caller's p_request object.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            { p_request.ProvideContext = PROVIDECONTEXT.F; }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            { p_request.HttpStatus = HTTPSTATUS.F; }
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            // The user id is inserted as given, without URL-encoding.
            data.Append(USER_ID + userId);
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(METHOD + "GET");
            if (!String.IsNullOrEmpty(CsfToken))
            {
                // A non-empty token is appended with no separator of its own.
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());

            // Only the path is logged, so neither the user id nor the token reaches the log.
            ILCLogging.HandleLogging("API - " + m_url);
        }
        #endregion
        public override string URI
        {
            get
            {                
                return BaseAddress + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.GetProfileResponse();
            }
        }
    }
}
