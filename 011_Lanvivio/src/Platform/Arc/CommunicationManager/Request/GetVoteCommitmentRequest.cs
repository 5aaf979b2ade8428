/*
 * Prepares a POST to the vote-commitment path whose body asks, through a GET operation, for
 * commitments in a workspace, optionally narrowed by vote name. getVoteCommitmentRequest
 * normalises the context and status flags. It writes workspace, the optional vote name, client,
 * flags, the operation and an optional token, then loads and logs the body with the token
 * stripped. EmptyResponseObject returns a GetVoteCommitmentResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using System.Net.Sockets;
using Lanvivio.Common.Utilities.Logging;


namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class GetVoteCommitmentRequest : ARCRequest
    {
        //GetVoteCommitmentRequest.cs
        private string GET_VOTECOMMITMENT_URI = "/bpm/voteCommitment";

        /// <summary>
        /// Opens the body, hence no ampersand.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        /// <summary>
        /// Written only when a vote name is given.
        /// </summary>
        private string VOTE_NAME = "&voteName=";

        private string CLIENT = "&client=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string METHOD = "&method=";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        public GetVoteCommitmentRequest()
        {
        }

        internal void getVoteCommitmentRequest(RequestProperty p_request, string voteName)
        {
            // Appended, so call once per instance.
            m_url += GET_VOTECOMMITMENT_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Anything but True is sent as False; anything but Success_With_Error is sent as
            // Success_Without_Error.
            if (p_request.ProvideContext != PROVIDECONTEXT.True)
            {
                p_request.ProvideContext = PROVIDECONTEXT.False;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }

            

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            // A null or empty voteName drops the key, so the body reads workspaceId=W&client=C...;
            // a name V inserts &voteName=V right after the workspace.
            if (!string.IsNullOrEmpty(voteName))
            {
                data.Append(VOTE_NAME + voteName);
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The GET operation in the body is what separates this from the create request on the
            // same path.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // Added without a key, only when non-empty.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());
            
            // Logs with the token text cut out.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium); 
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.GetVoteCommitmentResponse(); }
        }
    }
    
}
