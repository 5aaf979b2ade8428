/*
 * Builds a POST request to the workspace users endpoint for a workspace, optionally narrowed by an
 * email address, with method=GET in the body. getUserData appends the path and normalizes the
 * caller's flags. It then writes the fields, the optional email, the token and finally the method,
 * loads the bytes and logs the body without the token. URI reflects the path only after that call,
 * and EmptyResponseObject returns a GetWorkspaceUserDataResponce.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserDataRequest : ARCRequest
    {
        #region PUBLIC VARIABLES
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region INTERNAL INTERFACE
        private string WORKSPACE_USERS_URI = "/workspaces/workspaceUsers";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";       
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=GET";
        private string WORKSPACE_USER_ID = "&workspaceUserId=";
        private string WORKSPACE_USER_EMAIL = "&email=";
		

        internal void getUserData(RequestProperty p_request, string emailId)
        {
            this.m_url = this.m_url + WORKSPACE_USERS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // These assignments rewrite the caller's RequestProperty: context becomes YES or NO,
            // and status becomes FULL or FINAL.
            if (p_request.ProvideContext != PROVIDECONTEXT.YES)
                p_request.ProvideContext = PROVIDECONTEXT.NO;

            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            this.data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            this.data.Append(HTTP_STATUS + p_request.Httpstatus.ToString());
            this.data.Append(PROVIDE_CONTEXT + p_request.Providecontext.ToString());
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());

            if (!string.IsNullOrEmpty(emailId))
                this.data.Append(WORKSPACE_USER_EMAIL + HttpUtility.UrlEncode(emailId).Replace("+", "%20"));
           

            // The token follows the email or client field directly, with no separator added.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);

            // The method field is appended last, after the token.
            this.data.Append(METHOD);
            this.LoadBytes(this.data.ToString());

            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
        }
        #endregion

        #region PUBLIC PROPERTIES
        
        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }
        
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetWorkspaceUserDataResponce();
            }
        }
        #endregion
    }
}
