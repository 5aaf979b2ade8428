/*
 * Builds a POST that fetches one deal, identified by a deal group id and a deal id. The
 * constructor does all the work. It sets the path and forces the status flag to ON unless it is
 * OFF. It fills the body with the client id, deal group id, deal id, status, a method value of GET
 * and the optional CsfToken. It then loads the body and logs it without the token.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetDealEntityRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string DEALS_REQUEST_URI = "/dms/deals";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetDealEntityRequest(RequestProperty request, long dealgroupid, string dealId)
            : base()
        {
            this.m_url += DEALS_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // The caller's RequestProperty is changed in place.
            if (request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The numeric group id goes out as decimal text, and the deal id string is sent as
            // given, without URL encoding.
            data.Append(DEAL_GROUP_ID + dealgroupid.ToString());
            data.Append(DEAL_ID + dealId);
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            data.Append((METHOD + HTTPTransferMethod.GET.ToString()));
            // The token is appended raw at the end of the body.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // The token is cut out of the message so it is not written to the log.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }

        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Holds the null
        /// intializezed GetDealEntityResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDealEntityResponse();
            }
        }
    }
}
