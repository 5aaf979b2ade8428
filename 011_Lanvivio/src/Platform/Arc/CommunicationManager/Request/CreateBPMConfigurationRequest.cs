/*
 * Prepares a POST to the BPM configuration path that creates a configuration from caller-supplied
 * XML. createBPMConfigurationRequest sets the path and method and normalises the flags on the
 * RequestProperty. It then writes the client, the flags, a CREATE operation, an optional token and
 * the encoded XML into the buffer, loads the text and logs it. URI joins BaseAddress with the
 * path, and EmptyResponseObject returns a fresh CreateBPMConfigurationResponse.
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
    public class CreateBPMConfigurationRequest : ARCRequest
    {
        //CreateBPMConfigurationRequest
        private string BPM_URI = "/bpm/configuration";

        /// <summary>
        /// Opens the body, so unlike the other keys it has no leading ampersand.
        /// </summary>
        private string CLIENT = "client=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string METHOD = "&method=";

        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        /// <summary>
        /// Grows on each call and is never cleared.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        public CreateBPMConfigurationRequest()
        {
        }

        internal void createBPMConfigurationRequest(RequestProperty p_request)
        {
            // Assigned rather than appended, so the path never doubles even though the data buffer
            // does on a repeat call.
            m_url = BPM_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Anything but True is sent as False; in the same way, anything but Success_With_Error
            // is sent as Success_Without_Error.
            if (p_request.ProvideContext != PROVIDECONTEXT.True)
            {
                p_request.ProvideContext = PROVIDECONTEXT.False;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }
            


            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The transport method stays POST while this parameter names the CREATE operation.
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            // An optional token is placed just before the XML. Only the XML is URL-encoded; client
            // and flags go in as given.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            /*Create XML Start*/
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            /** Create XML End */

            LoadBytes(data.ToString());
           
            // The logged body has any token text removed; the loaded bytes keep it.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium); 
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.CreateBPMConfigurationResponse(); }
        }
        
    }
}
