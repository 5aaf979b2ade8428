/*
 * Builds the POST body that reads case data from the case management endpoint, asking for case
 * rules and task definitions as children. caseProcessRequest adds the path to m_url and normalises
 * the two flags on the caller's request. It then builds the body, passes it to LoadBytes and logs
 * it without the token. URI and EmptyResponseObject are meant to be read after that call.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class containing parameters and their values for GetCaseProcessList
    /// </summary>
    internal class GetCaseProcessRequest : ARCRequest
    {
        private string CASE_PROCESS_URI = "/casemgmt/case";
        private string WRKSPC_ID = "workspaceId=";
        private string CASE_TYPE_ID = "&caseTypeId=100";
        /// <summary>
        /// The comma-separated child list is sent literally and not URL-encoded.
        /// </summary>
        private string CHILDREN = "&children=CASERULE,TASKDEFINITION";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        /// <summary>
        /// GET is the operation named in the body; the request itself still goes out as POST.
        /// </summary>
        private string METHOD = "&method=GET";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void caseProcessRequest(RequestProperty p_request)
        {
            // Appending to m_url means a second call on the same instance would repeat the path.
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
            data.Append(CASE_TYPE_ID);
            data.Append(METHOD);
            // Example body with workspace 5 and both flags defaulted:
            // "workspaceId=5&client=...&caseTypeId=100&method=GET&children=CASERULE,TASKDEFINITION&provideContext=N&httpStatus=N".
            data.Append(CHILDREN);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            LoadBytes(data.ToString());
            // The empty-token check keeps Replace from receiving an empty string, which would
            // throw.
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
        /// Return the GetCaseProcessListResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetCaseProcessResponse();
            }
        }
    }
}
