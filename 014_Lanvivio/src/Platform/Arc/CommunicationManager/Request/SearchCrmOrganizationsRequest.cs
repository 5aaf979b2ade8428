/*
 * Builds a POST to "/dms/crmOrganizations" that searches the CRM organizations of a deal group.
 * The constructor does everything. It forces the status flag to ON unless it is OFF. It writes the
 * client id, deal group id, URL-encoded XML, status, a method value of GET and the optional
 * CsfToken to the body. It then loads the body and logs it with the token removed. URI only
 * prefixes BaseAddress.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Prepares a request to ARC-Server to get a list of CRM Organizations.
    /// </summary>
    [Serializable]
    public class SearchCrmOrganizationsRequest : ARCRequest
    {
        private const string CRM_ORGANIZATION_CREATE_URI = "/dms/crmOrganizations";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Constructor to prepare the Search CRM Organization request object. This includes the post request and logging of the request.
        /// </summary>
        public SearchCrmOrganizationsRequest(long dealGroupId, RequestProperty p_request)
        {
            this.m_url += CRM_ORGANIZATION_CREATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Changes the caller's RequestProperty in place.
            if (p_request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                p_request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The deal group id is sent in decimal, so 7 gives "&dealGroupId=7".
            data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended as stored at the end of the body.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // Cutting the token from the message keeps it out of the log, while the body still
            // carries it.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }

        /// <summary>
        /// Returns the URI for the request.
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Returns the empty response object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetCrmOrganizationResponse();
            }
        }
    }
}
