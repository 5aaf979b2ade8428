using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used by ARCClient for sending CreateWorkspaceEntry request
    /// </summary>
    internal class CreateWorkspaceEntryRequest : ARCRequest
    {

        #region Constants/Constructors
        /// <summary>
        /// This type is internal, so only this assembly builds workspace-entry requests.
        /// </summary>
        private const string WORKSPACE_ENTRY_CREATE_URI = "/workspaces/entry";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string WORK_SPACE_ID = "&workspaceId=";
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
        public CreateWorkspaceEntryRequest(long workSpaceId, RequestProperty p_request)
        {
            //Prepare the url by appending the workspace entry URI
            m_url += WORKSPACE_ENTRY_CREATE_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // A long workspace ID is written in its plain decimal form, for example
            // workspaceId=42.
            data.Append(WORK_SPACE_ID + workSpaceId.ToString());
            // The XML is URL-encoded so that reserved characters inside it do not break up the
            // form.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));


            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // This literal tells the service to create an entry. The METHOD constant is not used
            // here.
            data.Append("&method=CREATE");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The body carries every parameter, so URI is only the base address plus the path.
            LoadBytes(data.ToString());


            // The log line includes the encoded XML but not the token.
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
            get { return new CreateWorkspaceEntryResponse(); }
        }

        #endregion
    }


}
