/*
 * Builds a POST to the business-groups path with no workspace parameter: the body asks with
 * method=GET for entries the user holds ws_create rights on, with httpStatus=F and the client id.
 * Because BaseAddress is overridden, the call goes to the service URL built from the host name and
 * URL scheme rather than to the shared base address. The reply is parsed as a GetTemplatesRespose.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetTemplatesRequest : ARCRequest
    {
        #region Local Variables
        private string GET_TEMPLATES_URI = "/businessGroups";
        private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=F";
        /// <summary>
        /// METHOD opens the body, which is why it alone has no leading '&amp;'.
        /// </summary>
        private string METHOD = "method=GET";
        /// <summary>
        /// Already percent-encoded: %5F is '_', so the server decodes the value to ws_create.
        /// </summary>
        private string HAS_RIGHTS = "&hasRights=ws%5Fcreate";
        private string m_url = string.Empty;
        /// <summary>
        /// Kept across calls, so a second getTemplatesRequest would add its pairs after the first
        /// call's.
        /// </summary>
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public GetTemplatesRequest()
        {
            // The verb is set in the constructor, so it is in place before getTemplatesRequest
            // runs.
            Method = HTTPTransferMethod.POST.ToString();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the get templates request
        /// </summary>
        internal void getTemplatesRequest()
        {
            // Appended to, so a second call on one instance would give
            // "/businessGroups/businessGroups".
            m_url += GET_TEMPLATES_URI;
            data.Append(METHOD);
            data.Append(HAS_RIGHTS);
            data.Append(HTTP_STATUS);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The token is appended as it is.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The token is removed from the logged text.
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
                // Uses the overridden BaseAddress below, so this evaluates to the service URL
                // followed by "/businessGroups".
                return BaseAddress + m_url;
            }
        }

        public override string BaseAddress
        {
            get
            {
                // Rebuilt from ConnectionParameters on every read, so a change to the host name or
                // scheme shows up in the next URI.
                return (CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme));
            }
        }

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetTemplatesRespose();
            }
        }
        #endregion
    }
}
