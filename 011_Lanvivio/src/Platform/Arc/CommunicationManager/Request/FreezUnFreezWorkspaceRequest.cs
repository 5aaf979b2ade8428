/*
 * Builds the body for a workspace settings call, sent over POST with PUT in the method field.
 * FreezUnFreezIndexRequest normalizes the context and status flags and appends the workspace,
 * client, flags, any CSF token, the URL-encoded xml and the method. It loads the assembled body
 * and logs it without the token. URI and EmptyResponseObject then give the target address and a
 * FreezUnFreezWorkspaceResponse.
 */
#region

using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class FreezUnFreezWorkspaceRequest : ARCRequest
    {
        private string FREEZ_UNFREEZ_URI = "/workspaces/workspaceSettings";
        private string WRKSPC_ID = "workspaceId=";
        private string XML_STRING = "&xml=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Post FreezeUnFreezIndex request API
        /// </summary>
        internal void FreezUnFreezIndexRequest(RequestProperty p_request)
        {
            m_url = m_url + FREEZ_UNFREEZ_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            // workspaceId= has no leading &, so it must remain the first field.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The CSF token is appended raw, between the status flag and the xml field.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The method field comes last; PUT here is separate from the POST used for transport.
            data.Append(METHOD + HTTPTransferMethod.PUT.ToString());
            LoadBytes(data.ToString());
            // Only the logged copy drops the token.
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }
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
                return new FreezUnFreezWorkspaceResponse();
            }
        }

    }
}
