/*
 * Builds the request for a workspace's statistics. The caller sets WorkspaceId, then
 * CreateExchangeStatisticsRequest normalises the caller's RequestProperty flags and writes every
 * parameter, including the URL-encoded XML, into the body. It logs a copy of that body with the
 * CsfToken text removed. m_url holds only the path, and URI joins BaseAddress to it.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetExchangeStatisticsRequest : ARCRequest
    {
        private string WRKSPC_ID = "workspaceId=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string EXCHANGE_STATISTICS_URI = "/workspaces/workspaceStatistics";        
        private string m_url = String.Empty;

        /// <summary>
        /// Accumulates body parameters; nothing clears it, so a second
        /// CreateExchangeStatisticsRequest call on one instance appends another full set.
        /// </summary>
        private System.Text.StringBuilder data = new System.Text.StringBuilder();

        private string workspaceId = String.Empty;
        public string WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }

        public GetExchangeStatisticsRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        #region private methods
        /// <summary>
        /// WorkspaceId must be set before this call; it is read here, and a null value throws on
        /// ToString.
        /// </summary>
        internal void CreateExchangeStatisticsRequest(RequestProperty p_request)
        {
            m_url = EXCHANGE_STATISTICS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext or HttpStatus value other than T becomes F, and the change is
            // written back into the caller's p_request object.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            { p_request.ProvideContext = PROVIDECONTEXT.F; }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            { p_request.HttpStatus = HTTPSTATUS.F; }
            data.Append(WRKSPC_ID + this.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The HTTP verb stays POST; this parameter names GET for the service.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!String.IsNullOrEmpty(CsfToken))
            {
                // Appended with no separator of its own, directly after the method value.
                data.Append(CsfToken);
            }
            // The XML is the last field and is URL-encoded so its & and = characters stay inside
            // the value.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            string logData = data.ToString();
            if (!String.IsNullOrEmpty(CsfToken))
            {
                // Only the logged copy drops the token text; the loaded body still contains it.
                logData = logData.Replace(CsfToken, String.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData);
        }
        #endregion
        
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.ExchangeStatisticsResponse();
            }
        }
    }
}
