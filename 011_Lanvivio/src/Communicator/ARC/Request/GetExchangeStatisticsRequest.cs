/*
 * Builds the POST body that asks the ARC service for workspace statistics at
 * /workspaces/workspaceStatistics. The caller sets WorkspaceId, then calls
 * CreateExchangeStatisticsRequest with a RequestProperty that carries the flags and an XML
 * payload. That method sets m_url, normalizes the flags, writes the fields into data and passes
 * the string to LoadBytes. URI then points at BaseAddress plus that path, and EmptyResponseObject
 * yields an ExchangeStatisticsResponse for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;


namespace Lanvivio.Communicator.ARC.Request
{
    public class GetExchangeStatisticsRequest : ARCRequest
    {
        private string workspaceId = string.Empty;

        private string WRKSPC_ID = "workspaceId=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string EXCHANGE_STATISTICS_URI = "/workspaces/workspaceStatistics";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetExchangeStatisticsRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Build Request
        /// </summary>
        internal void CreateExchangeStatisticsRequest(RequestProperty p_request)
        {
            // m_url is assigned rather than appended, so the path stays single across calls. data
            // still grows on each call, so build the body only once per instance.
            m_url = EXCHANGE_STATISTICS_URI;
            Method = HTTPTransferMethod.POST.ToString();
            
            // Any flag value other than T becomes F, and the change is written back into the
            // caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // WorkspaceId.ToString() throws NullReferenceException if the property was set to
            // null. The field starts as string.Empty.
            data.Append(WRKSPC_ID + WorkspaceId.ToString());                        
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The transport stays POST while the body declares method=GET, spelled by the enum
            // member name.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML goes last and is URL-encoded, so an & or = inside it cannot split the form
            // fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());

            // CsfToken is stripped from the logged copy of the body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public override string URI
        {
            get { return BaseAddress + m_url ; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new ExchangeStatisticsResponse(); }
        }
    }
}
