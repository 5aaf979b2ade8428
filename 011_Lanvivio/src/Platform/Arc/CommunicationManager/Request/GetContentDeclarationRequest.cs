/*
 * Builds the POST body that reads a workspace's content declaration. getContentDeclarationRequest
 * sets the path, normalises the context and status flags to Y or N, and appends the workspace,
 * client id and a fixed GET method. It then adds the token when there is one, hands the text to
 * LoadBytes and logs it with the token removed. URI joins BaseAddress and m_url, so it needs that
 * call to have run first.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetContentDeclarationRequest
    /// </summary>
    internal class GetContentDeclarationRequest : ARCRequest
    {
        /// <summary>
        /// This is the same path the update request uses; only the method parameter in the body
        /// differs.
        /// </summary>
        private string CASE_PROCESS_URI = "/workspaces/contentDeclaration";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";        
        /// <summary>
        /// The read operation is named in the body; the HTTP verb stays POST.
        /// </summary>
        private string METHOD = "&method=GET";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void getContentDeclarationRequest(RequestProperty p_request)
        {
            // m_url starts empty, so after one call it holds exactly this path.
            m_url = m_url + CASE_PROCESS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            if (p_request.ProvideContext != PROVIDECONTEXT.Y)
            {
                p_request.ProvideContext = PROVIDECONTEXT.N;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Y)
            {
                p_request.HttpStatus = HTTPSTATUS.N;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(METHOD);            
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The token goes last here, after both flags.
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (String.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                // Before getContentDeclarationRequest runs, this returns only the base address.
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Return the GetContentDeclarationResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetContentDeclarationResponse();
            }
        }
    }
}
