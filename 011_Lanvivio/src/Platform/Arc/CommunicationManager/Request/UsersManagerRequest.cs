/*
 * Builds a POST to the workspace-users endpoint whose form body asks for an update.
 * usersManagerRequest appends the path to m_url and writes method=update, then any CSF token, then
 * the URL-encoded XML into data. It then hands that string to LoadBytes and logs it with the token
 * removed. URI joins the base address from the connection parameters with that path, and
 * EmptyResponseObject supplies a new UsersManagerResponse.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using System;
    using System.Text;
    using System.Web;
    internal class UsersManagerRequest : ARCRequest
    {
        private string USER_MANAGER_URI = "/workspaces/users";

        private string METHOD = "method=";

        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        public UsersManagerRequest()
        {
        }

        internal void usersManagerRequest(RequestProperty p_request)
        {
            // Both m_url and data accumulate, so one instance builds one request; calling again
            // duplicates the path and the fields.
            m_url = m_url + this.USER_MANAGER_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            this.data.Append(this.METHOD + "update");
            // Unlike the master-users request, the token goes before the xml field, so for Xml
            // "<a/>" and token T the body is method=updateT&xml=%3ca%2f%3e.
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                this.data.Append(this.CsfToken);
            }
            this.data.Append(this.XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            this.LoadBytes(this.data.ToString());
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
                return new UsersManagerResponse();
            }
        }
    }
}
