/*
 * Builds the form body for a POST that asks for the roles of one workspace, and supplies the
 * target address and the empty response object for that call. getWorkspaceRoles sets the path and
 * verb, forces the two flags on the caller's RequestProperty to T or F, writes the fields into the
 * data builder, passes the text to LoadBytes and logs it with the token text removed. URI depends
 * on m_url, so it points at the roles path only after getWorkspaceRoles has run.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetWorkspaceRolesRequest : ARCRequest
    {
        #region Constants

        private string GET_WORKSPACE_URI = "/workspaces/workspaceRoles";
        /// <summary>
        /// Opens the body, so it has no leading ampersand; every later key carries one.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        #endregion Constants

        #region Class level variables

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        #endregion Class level variables

        /// <summary>
        /// Retrieves the workspace roles for the specified workspaceId
        /// </summary>
        /// <param name="p_request">Contains the required request information</param>
        internal void getWorkspaceRoles(RequestProperty p_request)
        {
            m_url = GET_WORKSPACE_URI;
            // The transfer itself is POST; the body's method field below names GET.
            Method = HTTPTransferMethod.POST.ToString();

            // Any value other than T is written back to the caller's object as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }

            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            // Appended as is, with no key or separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());

            //Log data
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
            get { return new CommunicationManager.Response.WorkspaceRolesResponse(); }
        }

        #endregion Properties
    }
}
