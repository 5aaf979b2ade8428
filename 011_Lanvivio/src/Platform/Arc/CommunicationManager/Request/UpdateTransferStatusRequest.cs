using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
	/// <summary>
	/// Used by ARCClient for sending UpdateTransferStatus request
	/// </summary>
	public class UpdateTransferStatusRequest : ARCRequest
	{
        #region Constants/Constructors

        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        
        private const string XML_STRING = "&xml=";
        private const string TRANSFER_STATUS_ID = "&transferStatusId=";
        private const string VERSION = "&version=";

        private const string TRANSFER_STATUS_REQUEST_URI = "/dms/transferStatus";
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
        public UpdateTransferStatusRequest(RequestProperty request, DMSTransferStatus dmsTransferStatus, string updateRequestVersion)
        {
            //Prepare the url by appending the transfer status URI
            m_url += TRANSFER_STATUS_REQUEST_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (request.ProvideContext != PROVIDECONTEXT.T)
            {
                request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (request.HttpStatus != HTTPSTATUS.T)
            {
                request.HttpStatus = HTTPSTATUS.F;
            }
           
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // The deal group comes from the request, and the status ID comes from
            // dmsTransferStatus, which must not be null.
            data.Append(DEAL_GROUP_ID + request.DealGroupId);
            data.Append(TRANSFER_STATUS_ID + dmsTransferStatus.TransferStatusId);
            data.Append(VERSION + updateRequestVersion);

            // httpStatus is appended a second time, so the body carries that parameter twice with
            // the same value.
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // The XML is URL-encoded so that its ampersands cannot cut into the method parameter
            // that follows.
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(request.Xml));
            // The literal UPDATE selects a write on the same path that GetTransferStatusRequest
            // reads with GET.
            data.Append("&method=UPDATE");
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
            get { return new UpdateTransferStatusResponse(); }
        }

        #endregion

	}


}
