/*
 * Prepares a POST to the workflow business-processes path that fetches one process, chosen by
 * ProcessId and DefinitionId, with configurable aspects and nodes. The caller sets both ids, then
 * calls GetBusinessProcessEntity. That call normalises the flags and writes ids, the fixed aspects
 * and nodes, client, flags, a GET operation and an optional token. It then loads and logs the
 * body. EmptyResponseObject returns a GetBusinessProcessEntityResponse.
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
    public class GetBusinessProcessEntityRequest : ARCRequest
    {
        private string GET_WORKFLOW_BUSINESSPROCESSES_URI = "/workflow/businessProcesses";

        /// <summary>
        /// Opens the body, so it has no ampersand.
        /// </summary>
        private string PROCESS_ID = "processId=";
        private string DEFINITION_ID = "&definitionId=";
        /// <summary>
        /// The aspects and nodes values are built into their constants.
        /// </summary>
        private string ASPECTS = "&aspects=configurable";
        private string NODES = "&nodes=configurable";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Read by GetBusinessProcessEntity; null ids concatenate as empty, giving processId= or
        /// definitionId= with no value.
        /// </summary>
        public string ProcessId { get; set; }
        public string DefinitionId { get; set; }

        public GetBusinessProcessEntityRequest()
        {
        }

        internal void GetBusinessProcessEntity(RequestProperty p_request)
        {
            // Assigned, so the path never doubles, though data grows on a repeat call.
            m_url = GET_WORKFLOW_BUSINESSPROCESSES_URI;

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

            // With ids P and D, the body starts
            // processId=P&definitionId=D&aspects=configurable&nodes=configurable&client=...
            data.Append(PROCESS_ID + ProcessId);
            data.Append(DEFINITION_ID + DefinitionId);
            data.Append(ASPECTS);
            data.Append(NODES);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Names GET as the operation while the transport stays POST.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // Appended without a key, only when non-empty.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());
            
            // Logs with the token text removed.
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
