using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// The class defines the XML node for Web Service API URL and response data.
    /// </summary>
    public class GetBusinessProcessesRequest : ARCRequest
    {
        private string GET_WORKFLOW_BUSINESSPROCESSES_URI = "/workflow/businessProcesses";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void GetBusinessProcesses(RequestProperty p_request)
        {
            // Assigned rather than appended, so calling this method again leaves the path as
            // "/workflow/businessProcesses" instead of doubling it.
            m_url = GET_WORKFLOW_BUSINESSPROCESSES_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Any value other than Y is sent as N, so the request never carries an unset or third
            // value for provideContext.
            if (p_request.ProvideContext != PROVIDECONTEXT.Y)
            {
                p_request.ProvideContext = PROVIDECONTEXT.N;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Y)
            {
                p_request.HttpStatus = HTTPSTATUS.N;
            }

            // The body accumulates in a field that is never cleared, so a second call on the same
            // instance appends a second full parameter set.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());            
            // The transport is always POST, and the operation the service should perform travels
            // as the method form field, here GET.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended as is with no name or separator added, so it must already
            // carry its own leading "&name=" part.
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            LoadBytes(data.ToString());
            // The form body, without the token, is written to the information log.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (String.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Return the GetBusinessProcessesResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetBusinessProcessesResponse();
            }
        }
    }
}
