/*
 * Builds the POST body that lists the users of one workspace group from
 * /workspaces/workspaceUsers. getUserData takes every value, including the client id, from the
 * RequestProperty and normalizes its flags. It writes the fields and method=GET into data and
 * passes the string to LoadBytes. URI and EmptyResponseObject give the target and a
 * GetWorkspaceUserDataResponce.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;



namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserDataForGroupRequest : ARCRequest
    {
        private string WORKSPACE_USERS_URI = "/workspaces/workspaceUsers";

        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string GROUP_ID = "&workspaceGroupId=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call this once per instance, since m_url and data accumulate across calls. p_request
        /// must be non-null, and its ProvideContext and HttpStatus are changed to F unless they are
        /// T.
        /// </summary>
        internal void getUserData(RequestProperty p_request)
        {
            m_url += WORKSPACE_USERS_URI;
            Method = HTTPTransferMethod.POST.ToString();

            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            // The client value comes from p_request.Client rather than from ConnectionParameters,
            // so whatever the caller put there is sent.
            data.Append(CLIENT + p_request.Client.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The group id goes after the flags; for group 7 this adds &workspaceGroupId=7.
            data.Append(GROUP_ID + p_request.WorkspaceGroupId.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // method=GET is appended after any CsfToken, so it closes the body.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            LoadBytes(data.ToString());
            // CsfToken is left out of the logged body.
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
