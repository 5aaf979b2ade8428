/*
 * Builds the body that deletes a workspace group through the workspaceGroups endpoint, sent over
 * POST with DELETE in the method field. deleteGroupRequest normalizes the flags on the caller's
 * RequestProperty and appends the workspace, client, method, flags, group id and a fixed
 * removeUsers=F. It then adds the version, any CSF token and, last, the URL-encoded xml. It loads
 * that text as the request bytes and logs it without the token. URI and EmptyResponseObject give
 * the address and a DeleteGroupResponse.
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
    internal class DeleteGroupRequest : ARCRequest
    {
        private string CREATE_GROUP_URI = "/workspaces/workspaceGroups";
        private string WRKSPC_ID = "workspaceId=";
        private string WSGROUP_ID = "&workspaceGroupId=";
        private string VERSION = "&version=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string CLIENT = "&client=";
        /// <summary>
        /// Field name and value are one constant, so every delete sent by this class carries
        /// removeUsers=F.
        /// </summary>
        private string REMOVEUSERS = "&removeUsers=F";
        private string XML_STRING = "&xml=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Post Deletegroup request API
        /// </summary>
        internal void deleteGroupRequest(RequestProperty p_request, string wsGrpId)
        {
            m_url = m_url + CREATE_GROUP_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder sb = new StringBuilder();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            sb.Append(WRKSPC_ID + p_request.WorkspaceId);
            sb.Append(CLIENT + ConnectionParameters.GetClientId());
            sb.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            sb.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            sb.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            sb.Append(WSGROUP_ID + wsGrpId);
            sb.Append(REMOVEUSERS);
            sb.Append(VERSION + p_request.Version.ToString());

            // The CSF token is appended raw, between the version and the xml field.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                sb.Append(CsfToken);
            }
            // HttpUtility.UrlEncode turns spaces into + and & or = into percent escapes, so the
            // xml stays one field; a null Xml encodes to null and leaves only "&xml=".
            sb.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(sb.ToString());
            // The token is stripped from the logged copy only.
            string logData = sb.ToString();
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
                return new DeleteGroupResponse();
            }
        }
    }
}
