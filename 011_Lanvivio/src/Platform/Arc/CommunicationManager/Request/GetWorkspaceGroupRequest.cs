/*
 * Builds the POST body that fetches the groups of a workspace, optionally with their members and
 * the all-participant group. The caller sets IncludeWorkspaceGroupMembers and
 * IncludeAllParticipantGroup, then calls getWorkspaceGroup, which fills the path and the body. URI
 * then returns BaseAddress plus that path, and replies go into a WorkspaceGroupResponse.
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
    /// The get workspace group request.
    /// </summary>
    internal class GetWorkspaceGroupRequest : ARCRequest
    {
        private string GET_WORKSPACE_URI = "/workspaces/workspaceGroups";
        private string WRKSPC_ID = "workspaceId=";
        private string INC_WSGROUP_MEMBS = "&includeWorkspaceGroupMembers=";
        private string INC_ALL_PARTICIPANT_GROUP="&includeAllParticipantGroup=";
        private string WRKSPC_USER_ID = "&userId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        /// <summary>
        /// Sent verbatim after &amp;includeWorkspaceGroupMembers=, so it holds the text form of the
        /// flag. It starts as F.
        /// </summary>
        private string includeWorkspaceGroupMembers = "F";
        public string IncludeWorkspaceGroupMembers
        {
            get { return includeWorkspaceGroupMembers; }
            set { includeWorkspaceGroupMembers = value; }
        }

        private bool includeAllParticipantGroup = false;
        public bool IncludeAllParticipantGroup
        {
            get { return includeAllParticipantGroup; }
            set { includeAllParticipantGroup = value; }
        }
        
        public GetWorkspaceGroupRequest()
        {
        }

        internal void getWorkspaceGroup(RequestProperty p_request)
        {
            // m_url is assigned, not appended, so a repeat call keeps one path, but data keeps
            // growing. With workspace 7 and the defaults, the body begins
            // workspaceId=7&includeWorkspaceGroupMembers=F&client=, then
            // provideContext=FALSE&httpStatus=FALSE&method=GET.
            m_url = GET_WORKSPACE_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(INC_WSGROUP_MEMBS + IncludeWorkspaceGroupMembers);
            // The all-participant flag is sent only when true, and then always as T.
            if (includeAllParticipantGroup)
            {
                data.Append(INC_ALL_PARTICIPANT_GROUP + "T");
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // A user id is added only when positive, so zero or less leaves that filter out.
            if (p_request.WorkspaceUserId > 0)
            {
                data.Append(WRKSPC_USER_ID + p_request.WorkspaceUserId.ToString());
            }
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
                return new WorkspaceGroupResponse();
            }
        }
    }
}
