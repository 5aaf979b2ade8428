using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{

    /// <summary>
    /// This method is used to create Request for GetWorkSpaceDocumentsRequest
    /// </summary>
    public class GetWorkspaceDocumentRequest : ARCRequest
    {
        #region Constants for Parameters
        /// <summary>
        /// Separators are built into the constants: only CLIENT lacks a leading ampersand, because
        /// it is always appended first.
        /// </summary>
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string EXCHANGE_ID = "&workSpaceId=";
        private const string From_Date = "&fromDate=";
        private const string TO_Date = "&toDate=";
        private const string Action_Type = "&actionType=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        #endregion

        #region Private functions
        /// <summary>
        /// The URI for the request
        /// </summary>
        private string GET_DOCUMENT_URI = "/modifiedDocuments";

        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;
        /// <summary>
        /// The data object that will be populated as per the name value collection.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        #endregion


        #region Public Functions
        /// <summary>
        /// this function is for request case
        /// </summary>
        public void GetDocumentRequest(RequestProperty requestProperty)
        {
            //Prepare the url by appending the Get Workspace Documents URI
            this.m_url += GET_DOCUMENT_URI;

            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (requestProperty.ProvideContext != PROVIDECONTEXT.T)
            {
                // The RequestProperty passed in is changed here, so any value other than T comes
                // back to the caller as F.
                requestProperty.ProvideContext = PROVIDECONTEXT.F;
            }
            if (requestProperty.HttpStatus != HTTPSTATUS.T)
            {
                requestProperty.HttpStatus = HTTPSTATUS.F;
            }

            // Order matters only in that client must come first, since it is the one parameter
            // with no leading ampersand.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + requestProperty.ProvideContext.ToString());
            data.Append(HTTP_STATUS + requestProperty.HttpStatus.ToString());
            // The call is sent as a POST, and method=GET names the operation the service should
            // perform.
            data.Append(METHOD + "GET");

            // The token is included only when it is present; an empty token adds nothing at all.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            //Append the XML in the HTTP body
           
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(requestProperty.Xml));

            // This loads the whole form as the POST body; URI then carries only the path.
            this.LoadBytes(data.ToString());

            // The logged data includes the encoded XML but not the token.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)));
            
        }

        #endregion


        #region Public Functions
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
            get { return new GetWorkspaceDocumentsResponse(); }
        }

        #endregion
    }

}
