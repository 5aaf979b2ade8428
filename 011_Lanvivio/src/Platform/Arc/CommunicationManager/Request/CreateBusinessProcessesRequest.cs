/*
 * Prepares a POST to the workflow business-processes path whose body creates business processes
 * from XML on a RequestProperty. createBusinessProcessesRequest normalises the context and status
 * flags. It appends client, flags, a CREATE operation, an optional token and the URL-encoded XML
 * to one buffer, loads it and logs it. EmptyResponseObject returns a
 * GetBusinessProcessEntityResponse, the same type GetBusinessProcessEntityRequest returns.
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
    public class CreateBusinessProcessesRequest : ARCRequest
    {
        /// <summary>
        /// GetBusinessProcessEntityRequest uses the same path. These bodies differ in the method
        /// parameter, CREATE here against GET there, and in carrying XML.
        /// </summary>
        private string GET_WORKFLOW_BUSINESSPROCESSES_URI = "/workflow/businessProcesses";

        /// <summary>
        /// Opens the body, hence the only key without an ampersand.
        /// </summary>
        private string CLIENT = "client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        /// <summary>
        /// Accumulates across calls with no reset, so use one instance per request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        public string ProcessId { get; set; }
        public string DefinitionId { get; set; }

        public CreateBusinessProcessesRequest()
        {
        }

        internal void createBusinessProcessesRequest(RequestProperty p_request)
        {
            // Assigned, so a repeat call keeps a single path while data still grows.
            m_url = GET_WORKFLOW_BUSINESSPROCESSES_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Any value other than True is sent as False, and any status other than
            // Success_With_Error is sent as Success_Without_Error.
            if (p_request.ProvideContext != PROVIDECONTEXT.True)
            {
                p_request.ProvideContext = PROVIDECONTEXT.False;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }
            
            
            // Body order is client, provideContext, httpStatus, method, optional token, then xml.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            // The token is appended only when non-empty and carries no key of its own.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            /*Create XML Start*/
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            /** Create XML End */

            LoadBytes(data.ToString());
            
            // Logs the path and body with any token text replaced by nothing.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium); 
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.GetBusinessProcessEntityResponse(); }
        }
        
    }
}
