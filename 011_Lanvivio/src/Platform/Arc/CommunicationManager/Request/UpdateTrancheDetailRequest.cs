/*
 * Builds the POST that updates tranche detail for a deal at /dms/tranche with method=UPDATE. Its
 * payload matches CreateTrancheDetailRequest field for field apart from that method value: deal
 * group id from p_request, deal id from the argument, flags normalized, token and encoded XML
 * appended last. The constructor loads and logs the string. URI and EmptyResponseObject report the
 * address and a new UpdateTrancheDetailResponse.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class UpdateTrancheDetailRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        #region"Constant"
        private const string TRANCHE_DETAIL_REQUEST_URI = "/dms/tranche";
        #endregion

        #region"Variables"
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public UpdateTrancheDetailRequest(string dealId, RequestProperty p_request)
        {
            m_url += TRANCHE_DETAIL_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // provideContext goes out as No unless it is already Yes.
            if (p_request.ProvideContext != PROVIDECONTEXT.Yes)
            {
                p_request.ProvideContext = PROVIDECONTEXT.No;
            }
            // httpStatus goes out as Yes unless it is already No.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(DEAL_GROUP_ID + p_request.DealGroupId);
            // A null or empty dealId simply produces an empty dealId= field.
            data.Append(DEAL_ID + dealId);
            data.Append(METHOD + "UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // The log keeps the relative path and the payload but removes the token text from the
            // payload copy.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #endregion
        #region Public methods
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
                // A new response object is created for every read.
                return new UpdateTrancheDetailResponse();
            }
        }
        #endregion

    }
}
