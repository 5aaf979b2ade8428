/*
 * Prepares a POST to the vote-commitment path that creates or updates a commitment from XML for a
 * workspace. createVoteCommitmentRequest sets the path and method and normalises the context and
 * status flags. It then appends workspace, client, flags, an optional token and the URL-encoded
 * XML, loads the text and logs it with the token removed. EmptyResponseObject yields a fresh
 * CreateUpdateVoteCommitmentResponse.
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
    class CreateUpdateVoteCommitmentRequest : ARCRequest
    {
        //CreateUpdateVoteCommitmentRequest.cs
        private string CREATE_VOTECOMMITMENT_URI = "/bpm/voteCommitment";

        /// <summary>
        /// Opens the body, so it has no ampersand.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string CLIENT = "&client=";

        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        /// <summary>
        /// Accumulates across calls; one instance is meant for one request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        public CreateUpdateVoteCommitmentRequest()
        {
        }

        internal void createVoteCommitmentRequest(RequestProperty p_request)
        {
            // Appending means a second call would repeat the path.
            m_url += CREATE_VOTECOMMITMENT_URI;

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

            

            // No method parameter is written. GetVoteCommitmentRequest posts to the same path with
            // method=GET.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The token is inserted without a key, only when non-empty, just before the encoded
            // XML.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            /*Create XML Start*/
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            /** Create XML End */

            LoadBytes(data.ToString());
            
            // The logged text has the token stripped; the loaded bytes do not.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium); 
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.CreateUpdateVoteCommitmentResponse(); }
        }
    }
    
}
