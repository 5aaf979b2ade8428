/*
 * Packages the POST that creates a workspace group. It follows the same steps as folder creation
 * and adds a fixed method=create pair. The caller's ProvideContext and HttpStatus are forced to
 * Default unless Full. The pairs and the URL-encoded xml go into a form body that is loaded with
 * LoadBytes and logged without the token. URI joins BaseAddress with the path appended during
 * packaging.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// 
    /// This is the class for create group request..
    /// 
    /// Since: 4.4.5
    /// </summary>
    internal class CreateGroupRequest : ARCRequest
    {
        #region Local Variables
        private string CREATE_GROUP_URI = "/workspaces/workspaceGroups";         
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=create";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";

        /// <summary>
        /// Appended to by createGroupRequest, so a second call on the same instance would double
        /// "/workspaces/workspaceGroups".
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();      
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for create group request
        /// </summary>
        public CreateGroupRequest()
        {
        }
        #endregion
        #region Packaging Request

        /// <summary>
        /// Call once per instance and before URI is read; p_request is changed in place by the flag
        /// normalization below.
        /// </summary>
        internal void createGroupRequest(RequestProperty p_request)
        {
            m_url += CREATE_GROUP_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // A local builder, so each call starts from an empty body.
            StringBuilder data = new StringBuilder();
            // Values other than Full are replaced with Default on the caller's object.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId is the only pair without a leading '&', so it has to stay first.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);            
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // URL-encoding keeps reserved characters in the xml from splitting the field.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
 
            LoadBytes(data.ToString());
            // The token is removed from the text before logging.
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
                return new CreateGroupResponse();
            }
        }
        #endregion
    }
}
