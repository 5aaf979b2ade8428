/*
 * Builds the request that lists CRM organizations of one deal group from /dms/crmOrganizations,
 * with method=GET in the posted fields. Besides client, deal group, status and method, it asks for
 * up to 4000 items per page, sets includeInactive=T and sends no XML. The constructor loads and
 * logs the string. URI and EmptyResponseObject report the address and a new
 * GetCrmOrganizationResponse.
 */
using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    [Serializable]
    public class GetCrmOrganizationRequest : ARCRequest
    {
        #region Constants


        #region "Constant"
        private const string CRM_ORGANIZATION_REQUEST_URI = "/dms/crmOrganizations";
        #endregion

        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        /// <summary>
        /// Both fixed fields carry their values inside the constant, so changing the page size or
        /// the inactive flag means editing these strings.
        /// </summary>
        private const string ITEMS_PER_PAGE = "&itemsPerPage=4000";
        private const string INCLUDE_INACTIVE = "&includeInactive=T";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        #endregion Constants
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #region Constructor
        public GetCrmOrganizationRequest(long dealGroupId, RequestProperty p_request)
        {
            m_url += CRM_ORGANIZATION_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything but HTTPSTATUS.No is turned into Yes before it is written.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT+ ConnectionParameters.GetClientId());
            // With dealGroupId 7 and client 42 the body starts
            // client=42&dealGroupId=7&itemsPerPage=4000&includeInactive=T.
            data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            data.Append(ITEMS_PER_PAGE);
            data.Append(INCLUDE_INACTIVE);
            data.Append(HTTP_STATUS+ p_request.HttpStatus.ToString());
            data.Append(METHOD+"GET");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #endregion Constructor
        #region Public Methods
        /// <summary>
        /// Returns the URI for the API call.
        /// </summary>
        public override string URI
        {
            get
            {
                // BaseAddress comes from ARCRequest; m_url holds only the relative path.
                return BaseAddress+m_url;
            }
        }



        /// <summary>
        /// Create blank object of GetCrmOrganizationResponse
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetCrmOrganizationResponse();
            }
        }
        #endregion Public Methods
    }
}
