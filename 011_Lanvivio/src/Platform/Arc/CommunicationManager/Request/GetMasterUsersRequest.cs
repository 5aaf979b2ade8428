/*
 * Builds a POST to the master-users endpoint whose form body names GET as the method.
 * masterUsersManagerRequest appends the path to m_url and writes the method field, the URL-encoded
 * XML and any CSF token into data. It then hands that string to LoadBytes and logs it with the
 * token removed. URI joins the base address, derived from the connection parameters, with that
 * path, and EmptyResponseObject supplies a fresh GetMasterUsersResponse to fill.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;
    using System.Web;

    class GetMasterUsersRequest: ARCRequest 
    {
        private string MASTER_USERS__URI = "/masterUsers";

        private string METHOD = "method=";

        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        public GetMasterUsersRequest()
        {
        }

        public void masterUsersManagerRequest(RequestProperty p_request)
        {
            // m_url and data are appended to rather than reset, so an instance builds one request;
            // a second call repeats the path and the fields.
            m_url = m_url + this.MASTER_USERS__URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            this.data.Append(this.METHOD + HTTPTransferMethod.GET.ToString());
            // For Xml "<a/>" the body becomes method=GET&xml=%3ca%2f%3e, and the token text, if
            // any, follows with no separator.
            this.data.Append(this.XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                this.data.Append(this.CsfToken);
            }
            this.LoadBytes(this.data.ToString());
            // Replacing the token text with an empty string keeps it out of the log.
            string loggedData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging(string.Concat(new string[]
            {
                "API - ",
                this.m_url,
                Environment.NewLine,
                "XML - ",
                loggedData
            }), LogMessageType.Info, LogMessagePriority.Low);
        }

        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }

        public override string BaseAddress
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(Lanvivio.Common.BusinessObject.ConnectionParameters.ArcHostName, Lanvivio.Common.BusinessObject.ConnectionParameters.UrlScheme);
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetMasterUsersResponse();
            }
        }
    }
}
