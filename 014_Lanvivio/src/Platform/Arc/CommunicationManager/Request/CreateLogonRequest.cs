/*
 * Builds the logon call. The URL's query string carries the client id, a method value of POST and
 * the HTTP status flag. The form body carries the URL-encoded XML and the open token. The
 * constructor does all the work: it loads the body bytes and logs only the relative URL, so URI
 * just prefixes BaseAddress to that URL.
 */
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateLogonRequest : ARCRequest
    {
        private string LOGON_REQUEST_URI = "/logon";
        private const string XML_STRING = "xml=";
        private const string OPEN_TOKEN = "&opentoken=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "client=";
        private string METHOD = "&method=";

        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return this.BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        public CreateLogonRequest(RequestProperty requestProperty, Credential credential)
            : base()
        {
            // Any status other than OFF is forced to ON, so only those two values reach the
            // server, and the caller's RequestProperty is changed in place.
            if (requestProperty.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                requestProperty.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            StringBuilder URLString = new StringBuilder();
            URLString.Append(CLIENT + ConnectionParameters.GetClientId());
            URLString.Append(METHOD + HTTPTransferMethod.POST.ToString());
            URLString.Append(HTTP_STATUS + requestProperty.HttpStatus.ToString());
            this.m_url += LOGON_REQUEST_URI;
            // With a client id of 42, the relative URL reads
            // "/logon?client=42&method=POST&httpStatus=" followed by the name of the status enum
            // member.
            this.m_url = this.m_url + "?" + URLString;
            this.Method = HTTPTransferMethod.POST.ToString();
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(requestProperty.Xml));
            // The open token is appended as given, without URL encoding, after the encoded XML.
            this.data.Append(OPEN_TOKEN +credential.OpenToken);
            LoadBytes(this.data.ToString());
            // The log line carries only the URL, so the body with the XML and open token is not
            // logged.
            string msg = "API - " + this.m_url;
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Holds the null
        /// intializezed CreateLogonResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateLogonResponse();
            }
        }
    }
}
