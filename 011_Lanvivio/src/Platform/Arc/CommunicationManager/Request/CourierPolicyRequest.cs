using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// PolicyRequest: defines variables specific to ARC.svc call get policy, 
    /// <see cref="Lanvivio.Platform.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// </summary>
    internal class CourierPolicyRequest : ARCRequest
    {
        /// <summary>
        /// Path appended to the base address by URI; the request always goes to this one endpoint.
        /// </summary>
        private string CGL_Policy_Url = "/courier/policy";
        private string METHOD = "method=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="CourierPolicyRequest"/> class.
        /// </summary>
        public CourierPolicyRequest()
        {
            // The HTTP verb is always POST; the operation the service should perform travels in
            // the "method" form field instead.
            Method = HTTPTransferMethod.POST.ToString();
        }


        /// <summary>
        /// Gets the policy request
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
        internal void getCourierPolicyRequest()
        {
            // Appends rather than assigns, so calling this method twice on one instance doubles
            // the path; use a fresh instance per call.
            m_url += CGL_Policy_Url;
            // Produces "method=get" with no leading ampersand, since it is the first field in the
            // body.
            data.Append(METHOD + "get");
            // The token is appended verbatim with no separator, so it must already carry its own
            // leading "&" and field name.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Only the fields assembled above reach the body; anything appended to data after this
            // call is not sent.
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
                return new Response.GetCourierPolicyResponse();
            }
        }
    }
}
