/*
 * Builds the POST that updates CRM organizations at /dms/crmOrganizations with method=UPDATE and
 * the caller's XML. It is the only builder here that picks between two sources for the deal group
 * id. The flags are normalized, the fields are appended in the order client, provideContext,
 * httpStatus, dealGroupId, method, token, xml, and the result is loaded and logged.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class UpdateCrmOrganizationRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        #region"Constant"
        private const string CRMORGANIZATION_REQUEST_URI = "/dms/crmOrganizations";
        #endregion
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #region Constructor
        public UpdateCrmOrganizationRequest(string dealGroupId, RequestProperty p_request)
        {
            m_url += CRMORGANIZATION_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // ProvideContext stays Yes only if the caller set Yes; any other value becomes No.
            if (p_request.ProvideContext != PROVIDECONTEXT.Yes)
            {
                p_request.ProvideContext = PROVIDECONTEXT.No;
            }
            // HttpStatus likewise keeps No and turns everything else into Yes.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The dealGroupId parameter is sent; p_request.DealGroupId is used only when it is
            // empty.
            data.Append(DEAL_GROUP_ID + (string.IsNullOrEmpty(dealGroupId) ? p_request.DealGroupId : dealGroupId));
            // In the field just written, an empty dealGroupId argument with p_request.DealGroupId
            // 7 gives dealGroupId=7, while an argument of "9" gives dealGroupId=9 whatever
            // p_request holds.
            data.Append(METHOD + "UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is URL-encoded and placed last, after the token.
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
                return new UpdateCrmOrganizationResponse();
            }
        }
        #endregion
    }
}
