using System;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used for sending Request for GetSearchExchanges
    /// </summary>
    public class GetSearchExchangesRequest : ARCRequest
	{
        /// <summary>
        /// The URI for the request
        /// </summary>
        private string EXCHANGES_URI = "/exchanges";
        //following query parameter to be added in all get requests
        private string INCLUDE_CUSTOM_FIELDS = "includeCustomFields=";
        private string HTTP_STATUS = "&httpStatus=";
        private string INCLUDE_ACTIONS = "&includeActions=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;

        #region "Method :: PrepareGetSearchExchangesRequest"

        /// <summary>
        /// Prepares the Request for GetSearchExchanges
        /// </summary>
        public GetSearchExchangesRequest(RequestProperty p_request)
        {
            //Prepare the url by appending the getSearchExchanges URI
            m_url += EXCHANGES_URI;

            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();
             

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                // The caller's HttpStatus is changed in place, so any value other than T becomes
                // F.
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            StringBuilder getSearchExchangesRequestData = new StringBuilder();
            // Custom fields and actions are always turned off for this search.
            getSearchExchangesRequestData.Append(INCLUDE_CUSTOM_FIELDS + "F");
            getSearchExchangesRequestData.Append(INCLUDE_ACTIONS + "F");

            getSearchExchangesRequestData.Append(CLIENT + ConnectionParameters.GetClientId());
            getSearchExchangesRequestData.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The transport is POST, but the service is told the operation is CREATE even though
            // this is a search.
            getSearchExchangesRequestData.Append(METHOD + "CREATE");

            // Unlike most requests here, the XML comes before the token in the body, so the token
            // is the last parameter.
            getSearchExchangesRequestData.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));
            if (!string.IsNullOrEmpty(CsfToken))
            {
                getSearchExchangesRequestData.Append(CsfToken);
            }

            // All parameters travel in the body, and the URL is only the base address plus
            // /exchanges.
            this.LoadBytes(getSearchExchangesRequestData.ToString());
         
            // The token is removed from the logged copy only.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? getSearchExchangesRequestData.ToString() : getSearchExchangesRequestData.ToString().Replace(CsfToken, string.Empty)));
           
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
            get { return new GetSearchExchangesResponse(); }
        }

        #endregion
    }


}
