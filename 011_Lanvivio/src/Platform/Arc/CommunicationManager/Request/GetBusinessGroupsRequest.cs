using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Gets the business groups request.
    /// <see cref="Lanvivio.Platform.Arc.CommunicationManager.Request.ARCRequest">ARCRequest</see> <br />
    /// Inherits: <see cref="Lanvivio.CommunicationManager.Request.ARCRequest">ARCRequest</see> <br />
    /// Implements: <see cref="Lanvivio.CommunicationManager.Request.ARCRequest.URI">URI</see> <br />
    /// ARC.CommunicationManager.Request
    /// </summary>
    public class GetBusinessGroupsRequest : ARCRequest
    {
        #region data variables
        /// <summary>
        /// The service reads the operation from the "method" field, so the body asks for GET
        /// although the verb is POST.
        /// </summary>
        private string GET_BUSINESS_GROUPS_URI = "/courier/businessGroups";
        private string METHOD = "method=GET";
        private string HTTPSTATUS = "&httpStatus=F";
        private string CLIENT = "&client=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GetBusinessGroupsRequest"/> class.
        /// </summary>
        public GetBusinessGroupsRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Sets up request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.ARC.CommunicationManager.Request;
        /// using Lanvivio.Platform.ARC.CommunicationManager;
        /// </code>
        /// </examples>
        public void SetupBGRequest()
        {
            // Appends to m_url, so a second call on the same instance yields
            // "/courier/businessGroups/courier/businessGroups".
            m_url += GET_BUSINESS_GROUPS_URI;
            // Field order is method, httpStatus, client, token; only the first field has no
            // ampersand.
            data.Append(METHOD);
            data.Append(HTTPSTATUS);
            // Example body: "method=GET&httpStatus=F&client=" followed by the client id, then the
            // token if one is set.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.CoreTrace, LogMessagePriority.Lowest);

        }

        /// <summary>
        /// ARC Request Method.  This particular Request uses the POST method
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }


        /// <summary>
        /// ARC Base URL, retrieved from the config files
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        /// <summary>
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                // The response built here is GetTemplatesRespose, and callers cast the result to
                // that type.
                return new Response.GetTemplatesRespose();
            }
        }
    }
}
