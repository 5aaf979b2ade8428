using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
	/// <summary>
	/// Used by ARCClient for sending GetTransferStatus request
	/// </summary>
	public class GetTransferStatusRequest : ARCRequest
	{
        #region Constants/Constructors
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string TRANSFER_STATUS_ID = "&transferStatusId=";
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
        public GetTransferStatusRequest(RequestProperty request, DMSTransferStatus dmsTransferStatus)
        {
            //Prepare the url by appending the transfer status URI
            m_url += TRANSFER_STATUS_REQUEST_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (request.HttpStatus != HTTPSTATUS.T)
            {
                request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The deal group comes from the request, not from dmsTransferStatus, so the two must
            // refer to the same group.
            data.Append(DEAL_GROUP_ID + request.DealGroupId);
            // dmsTransferStatus must not be null, because its ID is read directly here.
            data.Append(TRANSFER_STATUS_ID + dmsTransferStatus.TransferStatusId);

            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // method=GET selects the read operation on the same path that
            // UpdateTransferStatusRequest uses with UPDATE.
            data.Append("&method=GET");


            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // The body is only the form parameters; no XML is sent for a read.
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
            get { return new GetTransferStatusResponse(); }
        }

        #endregion

	}


}
