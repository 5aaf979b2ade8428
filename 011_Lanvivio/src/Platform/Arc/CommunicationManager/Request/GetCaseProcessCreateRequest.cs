/*
 * Builds the POST body that asks the case management endpoint to create a case.
 * getCaseProcessCreateRequest does all the work: it adds the path to m_url, fills the body
 * builder, hands the text to LoadBytes and logs it with the token removed. The case type id and
 * the CREATE method are fixed in the fields, while the workspace, flags and XML come from the
 * caller's RequestProperty. URI returns BaseAddress plus m_url, so it only points at the endpoint
 * after the builder method has run.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetCaseProcessRequest  Creation
    /// </summary>
    internal class GetCaseProcessCreateRequest : ARCRequest
    {
        private string CASE_PROCESS_URI = "/casemgmt/case";
        private string WRKSPC_ID = "workspaceId=";
        /// <summary>
        /// The case type id is fixed in this field and never taken from the request.
        /// </summary>
        private string CASE_TYPE_ID = "&caseTypeId=100";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";        
        /// <summary>
        /// The operation name travels inside the body; the HTTP transfer method is always POST.
        /// </summary>
        private string METHOD = "&method=CREATE";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void getCaseProcessCreateRequest(RequestProperty p_request)
        {
            // The path is appended to m_url rather than assigned, so this method expects a fresh
            // instance.
            m_url = m_url + CASE_PROCESS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Anything other than Y becomes N, so each flag is sent as Y or N.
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
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());            
            // The XML parameter is always added here, URL-encoded, before the token; it has no
            // null check.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
        
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            LoadBytes(data.ToString());
            // The token is cut out of the logged text with Replace only when it is non-empty,
            // since an empty search string would throw.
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
        /// Return the GetCaseProcessCreateResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetCaseProcessCreateResponse();
            }
        }
    }
}
