/*
 * Builds the form body for a POST that creates a document alert in one workspace from
 * caller-supplied XML. SendDocumentAlertRequest normalizes the two flags on the caller's
 * RequestProperty, writes the workspace, client, flags, a CREATE method value, the optional
 * failure-response switch, the token and the encoded XML, then passes the text to LoadBytes and
 * logs it without the token. SendFailureResponse must be set before that call to have any effect.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This request class encapsulates the method(s) to call from the platform server.
    /// The class extends ARCRequest class
    /// </summary>
    internal class SendAlertRequest : ARCRequest
    {
        #region Constants
        private String DOCS_ALERTS_URI = "/workspaces/documents/alerts";
        private String WRKSPC_ID = "workspaceId=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String SEND_FAILURE_RESPONSE = "&sendFailureResponse=";
        private String CLIENT = "&client=";
        private const string METHOD = "&method=";
        private String XML_STRING = "&xml=";
        #endregion Constants

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private bool sendFailureResponse = false;
        #endregion Class level variables

        #region Constructor and main function

        internal void SendDocumentAlertRequest(RequestProperty p_request)
        {
            m_url += DOCS_ALERTS_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // A fresh builder on each call; within this method the name data means this local, not
            // the field.
            StringBuilder data = new StringBuilder();

            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The method value is the literal CREATE, not taken from HTTPTransferMethod.
            data.Append(METHOD + "CREATE");

            // Only true adds the pair, always as T; false leaves it out.
            if (SendFailureResponse)
            {
                data.Append(SEND_FAILURE_RESPONSE + "T");
            }

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // HttpUtility.UrlEncode turns spaces into plus signs and escapes markup; for example
            // <a b> becomes %3ca+b%3e, so the XML cannot split into extra form fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());

            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the URI for the API
        /// </summary>
        public override string URI
        {
            // Plain BaseAddress plus the alerts path; no asset-location lookup here.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the object of SendAlertResponce class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.SendAlertResponce(); }
        }

        public bool SendFailureResponse
        {
            get { return sendFailureResponse; }
            set { sendFailureResponse = value; }
        }

        #endregion Properties
    }
}
