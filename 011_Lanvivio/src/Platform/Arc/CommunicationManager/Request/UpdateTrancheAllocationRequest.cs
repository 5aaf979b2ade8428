/*
 * Builds the POST that updates investor allocations of a deal at
 * /dms/deals/books/investorAllocations with method=UPDATE. The deal id arrives as an argument,
 * while the deal group id is taken from p_request.DealGroupId. The fields go in the order client,
 * provideContext, httpStatus, dealGroupId, dealId, method, token, xml, and the constructor then
 * loads and logs them. URI and EmptyResponseObject report the address and a new
 * UpdateTrancheAllocationResponse.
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
    public class UpdateTrancheAllocationRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";

        #region "Constant"
        private const string TRANCHE_ALLOCATION_UPDATE_URI = "/dms/deals/books/investorAllocations";
        #endregion

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #region Constructor
        public UpdateTrancheAllocationRequest(string dealId, RequestProperty p_request)
        {
            m_url += TRANCHE_ALLOCATION_UPDATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Unlike the create and delete allocation requests, this one also sends
            // provideContext, as No unless the caller chose Yes.
            if (p_request.ProvideContext != PROVIDECONTEXT.Yes)
            {
                p_request.ProvideContext = PROVIDECONTEXT.No;
            }
            // HTTPSTATUS.No is kept; every other value is rewritten to Yes.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(DEAL_GROUP_ID + p_request.DealGroupId);
            // With DealGroupId 7 and dealId "D1" the fields read &dealGroupId=7&dealId=D1.
            data.Append(DEAL_ID + dealId);
            data.Append(METHOD + "UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Encoding keeps & and = inside the XML from ending the xml field early.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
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
                return new UpdateTrancheAllocationResponse();
            }
        }
        #endregion
    }
}
