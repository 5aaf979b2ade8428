using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used by ARCClient for sending GetDealEntity request
    /// </summary>
    public class GetDealEntityRequest : ARCRequest
    {
        #region Constants/Constructors
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string DEALS_REQUEST_URI = "/dms/deals";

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

        #region "Constructor"



        /// <summary>
        /// Constructor
        /// </summary>
        public GetDealEntityRequest(RequestProperty request, long dealgroupid, string dealId)
        {
            //Prepare the url by appending the deals URI
            m_url += DEALS_REQUEST_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (request.HttpStatus != HTTPSTATUS.T)
            {
                request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // A long is always a number, so dealGroupId is never empty.
            data.Append(DEAL_GROUP_ID + dealgroupid.ToString());
            data.Append(DEAL_ID + dealId);

            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // The literal is used instead of METHOD, and the result is the same text, &method=GET.
            data.Append("&method=GET");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // No XML is sent, so the body holds only identifiers, flags and the token.
            LoadBytes(data.ToString());


            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)));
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
            get { return new GetDealEntityResponse(); }
        }

        #endregion

    }

}
