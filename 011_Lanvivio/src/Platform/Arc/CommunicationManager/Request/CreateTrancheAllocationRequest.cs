/*
 * Builds the POST that creates investor allocations for one deal, sent to
 * /dms/deals/books/investorAllocations with method=CREATE and the allocation XML. The constructor
 * identifies the deal by both a numeric deal group id and a string deal id, assembles the form
 * fields in data, passes them to LoadBytes and logs them. URI and EmptyResponseObject expose the
 * full address and a new CreateTrancheAllocationResponse.
 */
using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    [Serializable]
    public class CreateTrancheAllocationRequest : ARCRequest
    {
        #region Constants
        private const string INVESTOR_ALLOCATION_CREATE_URI = "/dms/deals/books/investorAllocations";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string DEAL_ID = "&dealId=";
        private const string XML_STRING = "&xml=";
        #endregion Constants
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();


        /// <summary>
        /// This class is used to create the HTTP Request for creating investor allocations of a deal.
        /// </summary>
        public CreateTrancheAllocationRequest(long dealGroupId, string dealId, RequestProperty p_request)
        {
            m_url += INVESTOR_ALLOCATION_CREATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Only HTTPSTATUS.No survives unchanged; every other value is set to Yes on p_request
            // before it is written out.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // long.ToString() gives plain digits, so 1205 becomes &dealGroupId=1205.
            data.Append(DEAL_GROUP_ID + dealGroupId.ToString());
            // dealId is already a string, and calling ToString() on it means a null dealId throws
            // NullReferenceException here rather than sending an empty field.
            data.Append(DEAL_ID + dealId.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + "CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // CsfToken is appended exactly as stored, so any separating ampersand must already
                // be part of it.
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #region Public Methods
        /// <summary>
        /// Returns the URI for the API call.
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }



        /// <summary>
        /// Create blank object of CreateTrancheAllocationResponse
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateTrancheAllocationResponse();
            }
        }
        #endregion Public Methods
    }
}
