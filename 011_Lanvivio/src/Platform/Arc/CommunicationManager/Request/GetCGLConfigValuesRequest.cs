using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetCGLConfigValuesRequest
    /// </summary>
    internal class GetCGLConfigValuesRequest : ARCRequest
    {
        #region Request Params

        private string CGL_CONFIG_URI = "/config";
        private string METHOD = "method=";
        private string CLIENT = "&client=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        public GetCGLConfigValuesRequest()
        {
            // The method is set once here because the build method below does not set it.
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void getCGLConfigValuesRequest(RequestProperty p_request)
        {
            // Appended to the field, so a second call on the same instance would repeat "/config"
            // in the path.
            m_url = m_url + CGL_CONFIG_URI;       

            // Unlike the other requests here the body starts with method, and it carries no
            // workspace id.
            data.Append(METHOD + "get");
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            if (!System.String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }
        #endregion Request Params

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Base URL of the service for GetCGLConfigValuesRequest.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                // Overridden so that this request goes to the CGL service host built from the host
                // name and scheme, not the default base address.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        /// <summary>
        /// Return the GetCGLConfigValuesResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetCGLConfigValuesResponse();
            }
        }


    }
}
