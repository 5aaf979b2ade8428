/*
 * Builds the POST that creates tranche detail for a deal at /dms/tranche with method=CREATE.
 * Unlike the allocation request, the deal group id is read from p_request.DealGroupId rather than
 * passed in, while the deal id comes as an argument. The constructor normalizes the flags, writes
 * the fields to data, loads and logs them. URI and EmptyResponseObject report the address and the
 * CreateTrancheDetailResponse type.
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
    public class CreateTrancheDetailRequest : ARCRequest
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
        public CreateTrancheDetailRequest(string dealId, RequestProperty p_request)
        {
            m_url += TRANCHE_DETAIL_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // ProvideContext is sent as No unless the caller set it to Yes; HttpStatus, just
            // below, is sent as Yes unless the caller set it to No.
            if (p_request.ProvideContext != PROVIDECONTEXT.Yes)
            {
                p_request.ProvideContext = PROVIDECONTEXT.No;
            }
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Whatever p_request.DealGroupId holds is appended in its string form; a null gives an
            // empty field.
            data.Append(DEAL_GROUP_ID + p_request.DealGroupId);
            data.Append(DEAL_ID + dealId);
            data.Append(METHOD + "CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // Logging uses m_url, not URI, so the logged path omits BaseAddress; the token is
            // removed from the logged payload.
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
                return new CreateTrancheDetailResponse();
            }
        }
        #endregion

    }
}
