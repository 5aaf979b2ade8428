/*
 * Builds a POST to "/exchanges" for an exchange search. The constructor does all the work. It
 * forces the status flag to ON unless it is OFF. It builds a body with custom fields and actions
 * both switched off, the client id, the status, a method value of CREATE, the URL-encoded XML and
 * the optional CsfToken. It then loads the body and logs it with the token removed. URI only
 * prefixes BaseAddress.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetSearchExchangesRequest : ARCRequest
    {
        private string EXCHANGES_URI = "/exchanges";
        private string INCLUDE_CUSTOM_FIELDS = "includeCustomFields=";
        private string HTTP_STATUS = "&httpStatus=";
        private string INCLUDE_ACTIONS = "&includeActions=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;

        /// <summary>
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        public GetSearchExchangesRequest(RequestProperty p_request)
            : base()
        {
            m_url += EXCHANGES_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Changes the caller's RequestProperty in place.
            if (p_request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                p_request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            // The body builder is local, so it lives only for the length of this constructor.
            StringBuilder data = new StringBuilder();
            // Both include flags are fixed to F, so custom fields and actions are requested off on
            // every search.
            data.Append(INCLUDE_CUSTOM_FIELDS + "F");
            data.Append(INCLUDE_ACTIONS + "F");
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The token is appended raw after the XML, at the end of the body.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            // Stripping the token from the message keeps it out of the log.
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Holds the null
        /// intializezed SearchExchangesResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetSearchExchangesResponse();
            }
        }
    }
}
