/*
 * Builds the POST body that fetches workspace user data from /workspaces/workspaceUsers,
 * optionally narrowed by an email address. getUserData normalizes the flags of the RequestProperty
 * and writes workspace id, status, context and client into data. It adds the email when given,
 * then the token and method=GET, and passes the string to LoadBytes. URI and EmptyResponseObject
 * supply the address and a GetWorkspaceUserDataResponce for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Web;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;


namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserDataRequest : ARCRequest
    {
        private string WORKSPACE_USERS_URI = "/workspaces/workspaceUsers";

        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=GET";

        private string WORKSPACE_USER_ID = "&workspaceUserId=";
        private string WORKSPACE_USER_EMAIL = "&email=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call this once per instance, because m_url and data are appended to, not reset.
        /// </summary>
        internal void getUserData(RequestProperty p_request, string emailId)
        {
            m_url += WORKSPACE_USERS_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // Flags other than T are written back to the caller's RequestProperty as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(HTTP_STATUS + p_request.Httpstatus.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.Providecontext.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());

            if (!String.IsNullOrEmpty(emailId))
                data.Append(WORKSPACE_USER_EMAIL + HttpUtility.UrlEncode(emailId).Replace("+", "%20"));

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // METHOD already holds GET, so it is appended without a separate value.
            data.Append(METHOD);

            LoadBytes(data.ToString());
            // The logged body omits CsfToken.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new GetWorkspaceUserDataResponce(); }
        }
    }
}
