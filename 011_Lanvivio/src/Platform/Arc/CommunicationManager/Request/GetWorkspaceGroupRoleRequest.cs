/*
 * Builds the POST body that reads the group roles of one workspace from the ARC service.
 * getWorkspaceGroupUserRole must run before the request is sent, since it sets the path that URI
 * reads and loads the body bytes. WorkspaceGroupRoleResponse parses the reply.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;

    /// <summary>
    /// The get workspace group role request.
    /// </summary>
    public class GetWorkspaceGroupRoleRequest : ARCRequest
    {
        private string GET_WORKSPACE_URI = "/workspaces/workspaceGroupRoles";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        public GetWorkspaceGroupRoleRequest()
        {
        }

        /// <summary>
        ///  Prepare Request to get all the workspace role
        /// </summary>
        internal void getWorkspaceGroupUserRole(RequestProperty p_request)
        {
            // Assigning the path keeps it from doubling on a second call, though data is never
            // cleared and would repeat the parameters.
            m_url = GET_WORKSPACE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // Flags that are not TRUE are forced to FALSE on the caller's object. So for workspace
            // 9, when neither flag was TRUE, the body reads
            // workspaceId=9&client=<id>&provideContext=FALSE&httpStatus=FALSE&method=GET, followed
            // by the CSF token if one is set.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            this.LoadBytes(data.ToString());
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
                return new WorkspaceGroupRoleResponse();
            }
        }
    }
}
