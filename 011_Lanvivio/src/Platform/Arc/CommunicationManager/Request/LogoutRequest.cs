using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// LogoutRequest: Defines variables specific to ARC.svc call logout.
    /// <see cref="Lanvivio.Platform.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// Lanvivio.Platform.ARC.CommunicationManager.Request
    /// </summary>
    internal class LogoutRequest : ARCRequest
    {
        #region data variables
        /// <summary>
        /// Logout targets the logon path, with the operation given as "&amp;method=DELETE" in the
        /// body.
        /// </summary>
        private string LOGOUT_URI = "/logon";
        /// <summary>
        /// Client is first, so it has no leading ampersand.
        /// </summary>
        private string CLIENT = "client=";
        private string METHOD = "&method=DELETE";
        private string HTTPSTATUS = "&httpStatus=F";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoutRequest"/> class.
        /// </summary>
        public LogoutRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Prepares for logout with ARC
        /// </summary>
        public void PrepareLogout()
        {
            // Appends to m_url, so PrepareLogout should run once per instance.
            m_url += LOGOUT_URI;
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            data.Append(HTTPSTATUS);
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // No trace line is logged for logout, unlike the other requests.
            LoadBytes(data.ToString());
        }

        /// <summary>
        /// ARC Request Method.  This particular Request uses the POST method
        /// </summary>
        public override string URI
        {
            // BaseAddress is not overridden here, so the base address comes from ARCRequest.
            get
            {
                return BaseAddress + m_url;
            }
        }


        /// <summary>
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetLogoutResponse();
            }
        }
    }
}
