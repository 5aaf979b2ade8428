/*
 * Builds, inside its constructor, a POST to the tranche detail path for a deal group and deal.
 * Borrower associations are always requested, and inactive tranches are requested only on the
 * caller's choice. The constructor normalises only the status flag, writes every parameter plus an
 * optional token, then loads and logs the body. URI and EmptyResponseObject can be read straight
 * after construction.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetTrancheRequest : ARCRequest
    {
        const string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// Opens the body, so it has no ampersand.
        /// </summary>
        const string CLIENT = "client="; 

        const string DEAL_GROUP_ID = "&dealGroupId=";

        const string DEAL_ID = "&dealId=";

        const string METHOD = "&method=";

        /// <summary>
        /// The value T is built in, so borrower associations are requested every time.
        /// </summary>
        const string INCLUDE_BORROWER_ASSOCIATIONS = "&includeBorrowerAssociations=T";

        /// <summary>
        /// Takes T or F from the includeInactive argument.
        /// </summary>
        const string INCLUDE_INACTIVE = "&includeInactive=";


        #region TrancheDetail
        const string TRANCHE_DETAIL_REQUEST_URI = "/dms/tranche";
        #endregion


        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();




        /// <summary>
        /// All work happens here. Of p_request only HttpStatus is read and normalised, and no
        /// context flag is sent.
        /// </summary>
        public GetTrancheRequest(string dealGroupId, string dealId, bool includeInactive, RequestProperty p_request)
        {
            m_url += TRANCHE_DETAIL_REQUEST_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Any status other than Success_With_Error becomes Success_Without_Error.
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }


            data.Append(CLIENT + ConnectionParameters.GetClientId());

            data.Append(DEAL_GROUP_ID + dealGroupId);

            data.Append(DEAL_ID + dealId);

            data.Append(INCLUDE_BORROWER_ASSOCIATIONS);

            // For example includeInactive true gives includeInactive=T and false gives
            // includeInactive=F.
            data.Append(INCLUDE_INACTIVE + (includeInactive ? "T" : "F"));

            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            // Concatenation calls ToString on HTTPTransferMethod.GET, giving the same text as an
            // explicit call.
            data.Append(METHOD + HTTPTransferMethod.GET);

            // Added without a key, only when non-empty.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());

            // Token text is stripped from the logged copy only.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.GetTrancheResponse(); }
        }
    }
}
