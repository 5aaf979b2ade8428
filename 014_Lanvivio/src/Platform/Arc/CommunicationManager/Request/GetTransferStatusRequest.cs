/*
 * Builds a POST asking for the status of a DMS transfer. The constructor takes the deal group id
 * from the RequestProperty and the transfer status id from the DMSTransferStatus. It adds the
 * client id, status flag, a method value of GET and the optional CsfToken to the body, loads the
 * body and logs it without the token. URI is BaseAddress plus "/dms/transferStatus".
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetTransferStatusRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string TRANSFER_STATUS_ID = "&transferStatusId=";
        private const string TRANSFER_STATUS_REQUEST_URI = "/dms/transferStatus";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetTransferStatusRequest(RequestProperty request, DMSTransferStatus dmsTransferStatus)
            : base()
        {
            this.m_url += TRANSFER_STATUS_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // OFF stays OFF and any other value becomes ON, and the change is made on the caller's
            // object.
            if (request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Both ids are written in their default text form, unencoded, straight after their
            // keys.
            data.Append((DEAL_GROUP_ID  + request.DealGroupId));
            data.Append(TRANSFER_STATUS_ID  + dmsTransferStatus.TransferStatusId);
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended as stored at the end of the body.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // The token text is stripped from the log message, while the body keeps it.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }

        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + this.m_url;
            }
        }

        /// <summary>
        /// Holds the null initialized GetTransferStatusResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetTransferStatusResponse();
            }
        }
    }
}
