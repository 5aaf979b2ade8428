/*
 * Builds, entirely inside its constructor, a POST to the deal-book investor-allocations path for a
 * deal group, a deal and optionally one tranche. The constructor normalises only the status flag.
 * It writes client, deal group, deal, the optional tranche, status, a GET operation and an
 * optional token, then loads and logs the body. No separate builder call is needed before URI and
 * EmptyResponseObject are read.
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
    public class GetTrancheAllocationRequest : ARCRequest
    {
        /// <summary>
        /// Keys are compile-time constants here rather than instance fields.
        /// </summary>
        const string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// Opens the body, so it has no ampersand.
        /// </summary>
        const string CLIENT = "client="; 

        const string DEAL_GROUP_ID = "&dealGroupId=";

        const string DEAL_ID = "&dealId=";

        const string TRANCHE_ID = "&trancheId=";

        const string METHOD = "&method=";

        #region TrancheAllocation
        const string TRANCHE_ALLOCATION_REQUEST_URI = "/dms/deals/books/investorAllocations";
        #endregion


        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// The object is complete on return. p_request supplies only HttpStatus, and no context
        /// flag is sent.
        /// </summary>
        public GetTrancheAllocationRequest(string dealGroupId,string dealId,string trancheId,RequestProperty p_request)
        {
            m_url += TRANCHE_ALLOCATION_REQUEST_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Any status other than Success_With_Error becomes Success_Without_Error.
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());

            data.Append(DEAL_GROUP_ID + dealGroupId);

            data.Append(DEAL_ID + dealId);

            // A null or empty trancheId drops the key, so deal group G and deal D with no tranche
            // give client=C&dealGroupId=G&dealId=D&httpStatus=...
            if (!string.IsNullOrEmpty(trancheId))
            {
                data.Append(TRANCHE_ID + trancheId); 
            }

            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            // String concatenation calls ToString on HTTPTransferMethod.GET, so the text matches
            // the explicit ToString() used elsewhere.
            data.Append(METHOD + HTTPTransferMethod.GET);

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
            get { return new Response.GetTrancheAllocationResponse(); }
        }
    }
}
