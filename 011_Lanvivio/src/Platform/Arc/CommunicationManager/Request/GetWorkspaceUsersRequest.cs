/*
 * Builds the form body for a POST that lists the users of one workspace, optionally narrowed by a
 * workspace user id or an email and optionally including self-deleted users. The three optional
 * settings are properties that must be set before getWorkspaceUsers runs, because that method
 * reads them once while building the body and passes the finished text to LoadBytes. It also
 * forces the context and status flags on the caller's RequestProperty to T or F and logs the body
 * with the token text removed.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetWorkspaceUsersRequest : ARCRequest
    {
        #region Constants

        private string GET_WORKSPACE_URI = "/workspaces/workspaceUsers";
        private string WRKSPC_ID = "workspaceId=";
        private string WRKSPC_USER_ID = "&workspaceUserId=";
        private string USER_EMAIL_ID = "&email=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string RETURN_SELF_DELETED_USERS = "&returnSelfDeletedUsers=";
        #endregion Constants

        #region Class level variables

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workspaceUserId = string.Empty;
        private string userEmailId = string.Empty;
        private bool returnSelfDeletedUsers = false;
        #endregion Class level variables

        /// <summary>
        /// Retrieves the workspace users for the specified workspaceId
        /// </summary>
        /// <param name="p_request">Contains the required request information</param>
        internal void getWorkspaceUsers(RequestProperty p_request)
        {
            m_url = GET_WORKSPACE_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // Anything other than T is saved back on the caller's object as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }

            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());

            // The property and its field hold the same value; unlike the email, the id is appended
            // without escaping.
            if (!String.IsNullOrEmpty(WorkspaceUserId))
            {
                data.Append(WRKSPC_USER_ID + workspaceUserId);
            }

            // Empty or null values are left out entirely rather than sent blank. The email is
            // appended URL encoded.
            if (!String.IsNullOrEmpty(userEmailId))
            {
                // Example: a space in the value is sent as %20 and an @ as %40.
                data.Append(USER_EMAIL_ID + Uri.EscapeDataString(userEmailId));
            }

            // Only true adds the pair, and then always as T; false sends nothing rather than F.
            if (ReturnSelfDeletedUsers)
           {
                data.Append(RETURN_SELF_DELETED_USERS + "T");
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Here the method field follows the token instead of preceding it.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);
       }

        #region Properties

        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.WorkspaceUsersResponse(); }
        }

        /// <summary>
        /// Read during getWorkspaceUsers; a change made after that call does not alter the loaded
        /// body.
        /// </summary>
        public bool ReturnSelfDeletedUsers
        {
            get { return returnSelfDeletedUsers; }
            set { returnSelfDeletedUsers = value; }
        }

        public string WorkspaceUserId
        {
            get { return workspaceUserId; }
            set { workspaceUserId = value; }
        }

        public string UserEmailId
        {
            get { return userEmailId; }
            set { userEmailId = value; }
        }

        #endregion Properties
    }
}
