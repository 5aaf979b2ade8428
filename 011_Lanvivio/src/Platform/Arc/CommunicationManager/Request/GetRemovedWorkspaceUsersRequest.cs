/*
 * Packages a POST to the smart-folder items path that asks for WORKSPACEUSER items of smart folder
 * 51 in one workspace, with lastModId=T and method=GET in the body.
 * getRemovedWorkspaceUsersRequest resets the caller's ProvideContext and HttpStatus to Default
 * unless they are Full. It loads the pairs with LoadBytes and logs them without the token. URI
 * joins BaseAddress with the path.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetRemovedWorkspaceUsersRequest : ARCRequest
    {
        // Local variables
        private string GET_REMOVED_USERS_URI = "/workspaces/smartfolders/items";

        private string WRKSPC_ID = "workspaceId=";
        private string REMOVED_WRKSPC_USER_ID = "&smartfolderId=51";
        private string ENTITYTYPE = "&entityType=WORKSPACEUSER";
        private string LAST_MOD_ID = "&lastModId=T";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method="; 

        private string m_url = string.Empty;
        /// <summary>
        /// Kept across calls, so pairs from an earlier packaging call stay in front of later ones.
        /// </summary>
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// Defaults to "F".
        /// </summary>
        private string includeWorkspaceGroupMembers = "F";
        public string IncludeWorkspaceGroupMembers
        {
            get { return includeWorkspaceGroupMembers; }
            set { includeWorkspaceGroupMembers = value; }
        }
        #region Constructor
        public GetRemovedWorkspaceUsersRequest()
        { 
        }

        internal void getRemovedWorkspaceUsersRequest(RequestProperty p_request)
        { 
            // The path is assigned rather than appended, so it stays
            // "/workspaces/smartfolders/items" even on a repeated call.
            m_url = GET_REMOVED_USERS_URI;
            // POST is the HTTP verb; the GET intent is written as a form pair further down.
            Method = HTTPTransferMethod.POST.ToString();

            // Anything but Full becomes Default, written back into the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId opens the body without '&'; the fixed smartfolderId, entityType and
            // lastModId pairs follow it.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(REMOVED_WRKSPC_USER_ID);
            data.Append(ENTITYTYPE);
            data.Append(LAST_MOD_ID);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // HTTPTransferMethod.GET.ToString() yields "GET", so this pair reads "&method=GET".
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            // The token is appended as it is, after the method pair.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The logged text has the token cut out.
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
                return new GetRemovedWorkspaceUsersResponse();
            }
        }
        #endregion
    }
}
