using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Internal, and the constructor does nothing, so GetDocumentAlertStatusRequest must be called
    /// before sending.
    /// </summary>
    internal class GetAlertStatusRequest:ARCRequest
    {

        #region Constant strings
        
        private string DOCS_ALERTS__STATUS_URI = "/workspaces/documents/alertsStatus";
        /// <summary>
        /// The workspace ID comes first, so it has no ampersand; client comes later and therefore
        /// has one.
        /// </summary>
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
        public GetAlertStatusRequest() 
        {
             
        }

        #endregion


        #region Methods

        /// <summary>
        /// Is used to generate the request for get doc alerts status
        /// </summary>
        internal void GetDocumentAlertStatusRequest(RequestProperty p_request)
        {
            //Prepare the url by appending the document alerts status URI
            m_url += DOCS_ALERTS__STATUS_URI;

            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();
            // This local builder is what gets sent; the data field is not used by this method.
            StringBuilder p_data = new StringBuilder();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                // ProvideContext and HttpStatus on the caller's object are normalised to T or F,
                // and any value other than T becomes F.
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // WorkspaceId is added as it stands; a null value gives workspaceId with nothing after
            // the equals sign.
            p_data.Append(WRKSPC_ID + p_request.WorkspaceId);
            p_data.Append(CLIENT + ConnectionParameters.GetClientId());
            p_data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            p_data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Sent by POST, with method=GET naming the read operation.
            p_data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                p_data.Append(CsfToken);
            }

            // The XML follows the token and is URL-encoded so that its ampersands stay inside the
            // value.
            p_data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(p_data.ToString());
           

            // The log shows the full body with the encoded XML, but not the token.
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
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Property to return a blank object of the corresponding response class.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetAlertStatusResponce(); }
        }

        #endregion
    }
}
