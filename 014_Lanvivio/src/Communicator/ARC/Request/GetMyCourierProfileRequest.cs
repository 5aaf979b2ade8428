/*
 * Builds the request for the current user's courier profile. prepareRequest writes the client id,
 * a method=GET parameter and any CsfToken into the POST body, and leaves m_url holding just the
 * path. URI puts the service base URL from the connection parameters in front.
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
    public class GetMyCourierProfileRequest : ARCRequest
    {
        private string MY_COURIER_PROFILE_URL = "/courier/myProfile";     
        /// <summary>
        /// No leading &amp; because client is the first body parameter.
        /// </summary>
        private string CLIENT = "client=";
        private string METHOD = "&method=GET";
        private string m_url = String.Empty;
        private System.Text.StringBuilder data = new System.Text.StringBuilder();
        
        public GetMyCourierProfileRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        internal void prepareRequest()
        {
            m_url += MY_COURIER_PROFILE_URL;
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(METHOD);
            // A non-empty token is appended as-is, right after method=GET.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());

            // Only the path is logged, so the token never reaches the log.
            ILCLogging.HandleLogging("API - " + m_url);
        }

        

        public override string URI
        {
            get { return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Lanvivio.Platform.Arc.CommunicationManager.Response.GetMyCourierProfileResponse(); }
        }
    }
}
