using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used for creating Logon Request
    /// </summary>
    public class CreateLogonRequest : ARCRequest
    {
        #region Constants

        /// <summary>
        /// XML is the first body parameter, so this constant has no leading ampersand, while the
        /// open token follows it with one.
        /// </summary>
        private const string XML_STRING = "xml=";
        private const string OPEN_TOKEN = "&opentoken=";

        #endregion

        #region Public Functions

        #region Properties

        /// <summary>
        /// Gets the Complete URL of the Web Service to be called
        /// </summary>
        public override string URI
        {
            get
            {
               return this.BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Property to return a blank object of the corresponding response class.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CreateLogonResponse(); }
        }

        #endregion

        #endregion

        #region Private Functions

        #region Properties

        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data object that will be populated as per the name value collection.
        /// </summary>
        private StringBuilder data = new StringBuilder();
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "client=";
        private string METHOD = "&method=";
        private string LOGON_REQUEST_URI = "/logon";

        #endregion

        #endregion
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="requestProperty">Request Property</param>
        /// <param name="credential">Credential for createLogon Request</param>
        public CreateLogonRequest(RequestProperty requestProperty, Credential credential) 
        {         
            //This will ensure that no context is provided and the response will contain HTTP 200
            if (requestProperty.HttpStatus != HTTPSTATUS.T)
            {
                requestProperty.HttpStatus = HTTPSTATUS.F;
            }
            // For logon, client, method and httpStatus go in the query string, while the XML and
            // open token go in the body.
            StringBuilder urlResult = new StringBuilder();
            urlResult.Append(CLIENT + ConnectionParameters.GetClientId());
            urlResult.Append(METHOD + HTTPTransferMethod.POST.ToString());
            urlResult.Append(HTTP_STATUS + requestProperty.HttpStatus.ToString());
            //Prepare the url by appending the logon URI
            m_url += LOGON_REQUEST_URI;
            m_url = m_url + "?" + urlResult;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();
            // The XML is URL-encoded, but the open token after it is appended without encoding.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(requestProperty.Xml));
            data.Append(OPEN_TOKEN + credential.OpenToken);
            LoadBytes(data.ToString());


            // Only the URL is logged, so the XML and open token in the body do not appear in the
            // log.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url);
        }
	
    }


}
