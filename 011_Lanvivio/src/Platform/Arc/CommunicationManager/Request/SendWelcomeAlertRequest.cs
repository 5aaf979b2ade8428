using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Internal request. The empty constructor means PrepareWelcomeToExchangeAlert must run before
    /// the request is sent.
    /// </summary>
    internal class SendWelcomeAlertRequest : ARCRequest
    {

        #region Constant strings

        private string WELCOME_ALERTS_URI = "/workspaces/welcomeAlert";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        #endregion

        #region Private Member Variables


        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;
        /// <summary>
        /// The data object that will be populated as per the name value collection.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SendWelcomeAlertRequest() 
        {
             
        }

        #endregion


        #region Methods

        /// <summary>
        /// Appends to m_url, so call it only once per instance.
        /// </summary>
        internal void PrepareWelcomeToExchangeAlert(RequestProperty p_request)
        {
            //Prepare the url by appending the welcome alert URI
            m_url += WELCOME_ALERTS_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();
            // The body is built in this local builder; the data field stays empty.
            StringBuilder p_data = new StringBuilder();
            
            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                // The caller's RequestProperty is changed in place, and any value other than T is
                // stored as F.
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // The workspace ID is the first parameter, which is why WRKSPC_ID has no leading
            // ampersand.
            p_data.Append(WRKSPC_ID + p_request.WorkspaceId);
            p_data.Append(CLIENT + ConnectionParameters.GetClientId());
            p_data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            p_data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
             
            if (!string.IsNullOrEmpty(CsfToken))
            {
                p_data.Append(CsfToken);
            }
            // The XML is placed last and URL-encoded so that its content cannot add stray form
            // fields.
            p_data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(p_data.ToString());
           
            // The logged body includes the encoded XML but not the token.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? p_data.ToString() : p_data.ToString().Replace(CsfToken, string.Empty)));


        }
        #endregion

        #region Overrides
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
            get { return new SendWelcomeAlertResponse(); }
        }

        #endregion
    }
}
