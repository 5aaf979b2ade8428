/*
 * Builds the POST that creates a deal under a given deal group at /dms/deals, carrying the
 * caller's XML with method=CREATE. The constructor normalizes two flags, appends the fields to
 * data, loads the string through LoadBytes and logs it with the token removed. URI joins
 * BaseAddress to the stored path, and EmptyResponseObject supplies a fresh CreateDealResponse for
 * the reply.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateDealRequest : ARCRequest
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
        public CreateDealRequest(string dealGroupId, RequestProperty p_request)
        {
            m_url += DEAL_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext other than Yes becomes No, and below it any HttpStatus other than
            // No becomes Yes, so both fields are sent as plain Yes or No.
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
            // dealGroupId is a string here and is appended as given; an empty value yields a bare
            // dealGroupId= field.
            data.Append(DEAL_GROUP_ID + dealGroupId);
            data.Append(METHOD + "CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Here the encoded XML follows the token. Each key after the first carries its own
            // leading ampersand, so its position in the string does not change how the fields are
            // split.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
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
                return new CreateDealResponse();
            }
        }
        #endregion
    }
}
