/*
 * Builds the POST body that updates a workspace's content declaration by sending XML to the same
 * path the read request uses. getContentDeclarationUpdateRequest sets m_url and coerces the flags
 * to Y or N. It then writes the parameters with method UPDATE, adds the token, and appends the
 * URL-encoded XML last. The text goes to LoadBytes and to the log with the token stripped.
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
    /// This is the Class having parameters and their values for GetContentDeclarationUpdateRequest
    /// </summary>
    internal class GetContentDeclarationUpdateRequest : ARCRequest
    {
        private string CASE_PROCESS_URI = "/workspaces/contentDeclaration";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        /// <summary>
        /// UPDATE in the body is what sets this apart from the read request on the same path.
        /// </summary>
        private string METHOD = "&method=UPDATE";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void getContentDeclarationUpdateRequest(RequestProperty p_request)
        {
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
            // The token is added before the XML, unlike the create request, where XML comes first.
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            // The XML is URL-encoded so that markup characters do not split or end form
            // parameters.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            LoadBytes(data.ToString());
            // The logged text still holds the full encoded XML; only the token is removed.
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
        /// Return the GetContentDeclarationUpdateResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetContentDeclarationUpdateResponse();
            }
        }
    }
}
