/*
 * Builds a form-style POST that creates CRM organizations in one deal group from caller-supplied
 * XML. It goes to /dms/crmOrganizations with method=CREATE. The constructor does all the work: it
 * normalizes the status flag, assembles the fields in data, passes the string to LoadBytes and
 * logs it. URI and EmptyResponseObject then only report the full address and the response type to
 * expect.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    [Serializable]
    public class CreateCrmOrganizationRequest : ARCRequest
    {
        #region Constants
        #region "Constant"
        private const string CRM_ORGANIZATION_CREATE_URI = "/dms/crmOrganizations";
        #endregion

        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string XML_STRING = "&xml=";
        #endregion Constants
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();


        /// <summary>
        /// This class is used to create the HTTP Request for creating CRM organizations.
        /// </summary>
        public CreateCrmOrganizationRequest(long dealGroupId, RequestProperty p_request)
        {
            m_url += CRM_ORGANIZATION_CREATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any status other than HTTPSTATUS.No is rewritten to Yes, so httpStatus is only ever
            // sent as Yes or No.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            // CLIENT is the only key without a leading ampersand, so it has to stay first; with
            // client 42 and dealGroupId 7 the string begins client=42&dealGroupId=7.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            // URL-encoding keeps any & or = inside the XML from splitting it into extra fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + "CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The token text is stripped from the logged copy only; the string passed to LoadBytes
            // above still carries it.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #region Public Methods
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
        /// Create blank object of CreateCrmOrganizationResponse
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateCrmOrganizationResponse();
            }
        }
        #endregion Public Methods
    }
}
