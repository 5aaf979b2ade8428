using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used by ARCClient for sending CRM Organization request
    /// </summary>
    [Serializable()]
    public class SearchCrmOrganizationsRequest : ARCRequest
    {
        #region Constants/Constructors
        /// <summary>
        /// The name mentions create, but the body sends method=GET to this path.
        /// </summary>
        private const string CRM_ORGANIZATION_CREATE_URI = "/dms/crmOrganizations";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string XML_STRING = "&xml=";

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
        public SearchCrmOrganizationsRequest(long dealGroupId, RequestProperty p_request)
        {
            //Prepare the url by appending the CRM organizations URI
            m_url += CRM_ORGANIZATION_CREATE_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // dealGroupId is a long, so it is always a plain number and never null.
            data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            // The XML is encoded before it sits among the other parameters, so its own ampersands
            // cannot end the value early.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));


            // httpStatus comes after the XML in this body; the order does not matter to form
            // parsing but must still start with an ampersand.
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + "GET");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // This is the complete body: client, dealGroupId, xml, httpStatus, method and, if
            // present, the token.
            this.LoadBytes(data.ToString());

            // The encoded XML appears in the log; the token does not.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)));
        }

        #endregion

        #region Public Properties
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
            get { return new GetCrmOrganizationResponse(); }
        }

        #endregion
    }


}
