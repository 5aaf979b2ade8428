/*
 * Packages a POST to the naming-rule path that asks for the rules of one workspace with ruleTypeId
 * fixed at 1 and method=GET carried in the body. getNamingRulesRequest resets the caller's
 * ProvideContext and HttpStatus to Default unless they are Full. It loads the pairs with LoadBytes
 * and logs the body without the token. URI joins BaseAddress with the appended path.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetNamingRulesRequest : ARCRequest
    {
        #region Local variables
        private string NAMING_RULE_URI = "/namingRule";

        private string WRKSPC_ID = "workspaceId=";
        private string RULE_TYPE_ID = "&ruleTypeId=1";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=GET"; 

        /// <summary>
        /// Appended to, so a second packaging call on one instance would give
        /// "/namingRule/namingRule".
        /// </summary>
        private string m_url = string.Empty;
        /// <summary>
        /// Shared across calls, so the pairs of a second call would follow those of the first.
        /// </summary>
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public GetNamingRulesRequest()
        {

        }
        #endregion

        #region Packaging Request

        /// <summary>
        /// Packages Get Naming Rule request
        /// </summary>
        /// <param name="p_request">The request properties holding the workspace id, context and status flags</param>
        internal void getNamingRulesRequest(RequestProperty p_request)
        {   
            m_url += NAMING_RULE_URI;

            // The HTTP verb is POST; the GET intent travels as the method pair in the body.
            Method = HTTPTransferMethod.POST.ToString();

            // Anything but Full becomes Default, written back into the caller's object.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId opens the body with no '&'. The fixed ruleTypeId and method pairs
            // follow, then the client id and both flags.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(RULE_TYPE_ID);
            data.Append(METHOD);
           
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            // The token is appended without a separator of its own.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The token is cut out of the logged text.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
        }
        #endregion

        #region Override
        /// <summary>
        /// Gets the Uri of the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetNamingRulesResponse();
            }
        }
        #endregion
    }
}
