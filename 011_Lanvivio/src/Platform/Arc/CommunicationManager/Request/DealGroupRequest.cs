/*
 * Builds a request for the deal groups at /dms/dealGroups. The transport verb is POST, while the
 * method field in the posted fields says GET. The constructor sends only client, httpStatus,
 * method and an optional token, with no XML, then loads and logs the string.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DealGroupRequest : ARCRequest
    {
        #region "Constants"
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string METHOD = "&method=";
        #endregion constants

        #region "Constant"
        private const string DEAL_GROUP_REQUEST_URI = "/dms/dealGroups";
        #endregion

        #region "Variables"
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public DealGroupRequest(RequestProperty request)
        {
            m_url += DEAL_GROUP_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Here the parameter is named request; as in the other builders, every status except
            // No becomes Yes.
            if (request.HttpStatus != HTTPSTATUS.No)
            {
                request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS + request.HttpStatus.ToString());
            // The HTTP verb set above is POST, while this field carries GET; the two are separate
            // values.
            data.Append(METHOD + "GET");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // With no token the log shows the payload unchanged; otherwise every occurrence of the
            // token text is blanked out of the logged copy.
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
                return new DealGroupResponse();
            }
        }
        #endregion
    }
}
