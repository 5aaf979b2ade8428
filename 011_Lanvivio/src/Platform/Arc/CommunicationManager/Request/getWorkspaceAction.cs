/*
 * Builds the POST body that creates an action on a workspace container from caller XML.
 * WorkspaceAction writes the container id, client id, URL-encoded XML and method=CREATE, loads the
 * bytes and logs them without the CSF token. URI joins BaseAddress with /actions, and
 * getWorkspaceActionResponse reads the reply.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    public class getWorkspaceAction : ARCRequest
    {
        private string GET_WORKSPACE_ACTION_URI = "/actions";
        private string WRKSPC_ID = "containerId=";
        private string CLIENT = "&client=";
        private string XML = "&xml=";
        private string METHOD = "&method=";        
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        public getWorkspaceAction()
        {
        }

        /// <summary>
        /// Only Xml is read from p_request, and the container id comes from p_WorkspaceId, which
        /// must not be null because ToString is called on it. For container 5 the body opens
        /// containerId=5&amp;client=. m_url and data only grow, so call this once per instance.
        /// </summary>
        public void WorkspaceAction(RequestProperty p_request, string p_WorkspaceId)
        {
            m_url = m_url + GET_WORKSPACE_ACTION_URI;            
            data.Append(WRKSPC_ID + p_WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The XML is URL-encoded before it is appended. p_request.Xml
            // must not be null, because ToString is called on it.
            data.Append(XML + System.Net.WebUtility.UrlEncode(p_request.Xml.ToString()));            
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            this.LoadBytes(data.ToString());
            this.Method = HTTPTransferMethod.POST.ToString();
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new getWorkspaceActionResponse();
            }
        }
    }
}
