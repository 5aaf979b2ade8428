/*
 * Builds the POST that updates deals at /dms/deals with method=UPDATE, carrying the caller's XML.
 * The constructor normalizes the provideContext and httpStatus flags, appends the fields to data,
 * loads and logs the string. URI joins BaseAddress to the path, and EmptyResponseObject returns a
 * new UpdateDealResponse.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class UpdateDealRequest : ARCRequest
    {
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string DEAL_GROUP_ID = "&dealGroupId=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        #region"Constant"
        private const string DEAL_REQUEST_URI = "/dms/deals";
        #endregion

        #region"Variables"
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public UpdateDealRequest(string dealGroupId, RequestProperty p_request)
        {
            m_url += DEAL_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything but Yes is sent as provideContext=No; anything but No is sent as
            // httpStatus=Yes.
            if (p_request.ProvideContext != PROVIDECONTEXT.Yes)
            {
                p_request.ProvideContext = PROVIDECONTEXT.No;
            }
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The deal group id sent comes from p_request.DealGroupId, so p_request must carry it.
            data.Append(DEAL_GROUP_ID + p_request.DealGroupId);
            // This request shares the /dms/deals path with CreateDealRequest; in the payload, the
            // method value UPDATE instead of CREATE sets them apart.
            data.Append(METHOD + "UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The encoded XML comes last, after the optional token.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // The logged copy drops the token text, while the loaded string keeps it.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #endregion

        #region Public methods
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new UpdateDealResponse();
            }
        }
        #endregion
    }
}
