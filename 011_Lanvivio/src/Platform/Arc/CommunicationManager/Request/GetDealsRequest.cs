/*
 * Builds the request that lists deals of one deal group from /dms/deals. It posts the fields
 * client, dealGroupId, itemsPerPage=4000, httpStatus and method=GET, plus the token if one exists,
 * and sends no XML. The constructor loads and logs the string. URI and EmptyResponseObject give
 * the address and a new GetDealsResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetDealsRequest : ARCRequest
    {
        #region "Constants"
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        #endregion constants

        #region "Constant"
        private const string DEALS_REQUEST_URI = "/dms/deals";
        #endregion

        #region "Variables"
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private const string ITEMS_PER_PAGE = "&itemsPerPage=4000";
        #endregion

        #region Constructor
        /// <summary>
        /// The argument order puts the RequestProperty first and the numeric deal group id second,
        /// the reverse of most sibling constructors.
        /// </summary>
        public GetDealsRequest(RequestProperty request, long dealgroupid)
        {
            m_url += DEALS_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // HTTPSTATUS.No is kept; any other value becomes Yes.
            if (request.HttpStatus != HTTPSTATUS.No)
            {
                request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(DEAL_GROUP_ID + dealgroupid.ToString());
            // The page size is fixed at 4000 by the ITEMS_PER_PAGE constant declared among the
            // variables.
            data.Append(ITEMS_PER_PAGE);
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            data.Append(METHOD + "GET");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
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
        /// <summary>
        /// A fresh GetDealsResponse is built on each read.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDealsResponse();
            }
        }
        #endregion
    }
}
