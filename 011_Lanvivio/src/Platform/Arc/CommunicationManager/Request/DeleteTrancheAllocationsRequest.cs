/*
 * Builds the request that removes investor allocations of a deal. It posts to the same
 * /dms/deals/books/investorAllocations path as the create and update allocation requests and
 * differs by sending method=DELETE. Both the deal group and deal ids come in as strings and are
 * appended as given, followed by the status, method, optional token and the encoded XML. The
 * constructor then loads and logs the string.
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
    public class DeleteTrancheAllocationsRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        #region "Constant"
        private const string TRANCHE_ALLOCATION_REQUEST_URI = "/dms/deals/books/investorAllocations";
        #endregion

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Delete Tranche Allocations Request
        /// </summary>
        public DeleteTrancheAllocationsRequest(string dealGroupId, string dealId, RequestProperty p_request)
        {
            m_url += TRANCHE_ALLOCATION_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // There is no provideContext field here; only the status flag is normalized, to Yes
            // unless it is No.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Both ids are appended as given; null or empty strings produce empty dealGroupId= or
            // dealId= fields rather than errors.
            data.Append(DEAL_GROUP_ID + dealGroupId);
            data.Append(DEAL_ID + dealId);
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + "DELETE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The encoded XML is sent with the delete as well, after the token.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        /// <summary>
        /// Returns the URI for the API call.
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Each read creates a new DeleteTrancheAllocationsResponse.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new DeleteTrancheAllocationsResponse();
            }
        }
    }
}
