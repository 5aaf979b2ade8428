/*
 * Builds a POST request to the workspace users endpoint for one workspace group id, with method
 * GET in the body. getUserData appends the path and normalizes the caller's context and status
 * flags. It then writes workspace id, client, flags and group id, then the token, then the method,
 * and loads and logs the body. URI depends on that call having run. EmptyResponseObject returns a
 * GetWorkspaceUserDataResponce.
 */
using System;
using System.Text;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetUserDataForGroupRequest : ARCRequest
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
        private string METHOD = "&method=";
        private string GROUP_ID = "&workspaceGroupId=";
		

        /// <summary>
        /// Appends to m_url and data without clearing them, so one call per instance gives one path
        /// and one body.
        /// </summary>
        internal void getUserData(RequestProperty p_request)
        {
            this.m_url = this.m_url + WORKSPACE_USERS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Flags are normalized in place on the caller's object: context becomes YES or NO, and
            // status becomes FULL or FINAL.
            if (p_request.ProvideContext != PROVIDECONTEXT.YES)
                p_request.ProvideContext = PROVIDECONTEXT.NO;

            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            this.data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            // The client value comes from p_request.Client here rather than from the connection
            // parameters.
            this.data.Append(CLIENT + p_request.Client.ToString());
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            this.data.Append(GROUP_ID + p_request.WorkspaceGroupId.ToString());
           
			
            // The token is placed before the method field, so &method=GET ends the body.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);

            this.data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            this.LoadBytes(this.data.ToString());

            // Only the logged text loses the token; the loaded bytes keep it.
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
