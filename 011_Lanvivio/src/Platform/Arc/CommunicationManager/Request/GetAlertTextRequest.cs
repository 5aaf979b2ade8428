/*
 * Builds the POST body that asks /workspaces/alertText for the alert text of a workspace, loads it
 * into the ARCRequest base and logs it. The alert type and workspace id come from the
 * RequestProperty, and the optional workspace name comes from the WorkspaceName property, which
 * has to be set before getAlertTextRequest runs. The transport is POST while the method field says
 * GET, and the reply is read into a GetAlertTextResponse.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetAlertTextRequest : ARCRequest
    {
        private string ALERT_TEXT_URI = "/workspaces/alertText";

        /// <summary>
        /// client= has no leading ampersand because it is the first field here, unlike most
        /// requests, where workspaceId comes first.
        /// </summary>
        private string CLIENT = "client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string WRKSPC_ID = "&workspaceId=";
        private string WRKSPC_NAME = "&workspaceName=";
        private string WRKSPC_ALERT_TYPE = "&workspaceAlertType=";
        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;

        private string workspaceName;
        internal void getAlertTextRequest(RequestProperty p_request)
        {
            m_url = m_url + ALERT_TEXT_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything other than T becomes F on the caller's RequestProperty, so both flags are
            // always explicit.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            // The workspace id is appended without encoding, whereas the name below is escaped.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            // WorkspaceName is URL encoded, so a name containing an ampersand or
            // equals sign is read by the server as a single value.
            if (!string.IsNullOrEmpty(WorkspaceName))
                data.Append(WRKSPC_NAME + Uri.EscapeDataString(WorkspaceName));
            // The alert type is always sent and is not encoded.
            data.Append(WRKSPC_ALERT_TYPE + p_request.WorkspaceAlertType);
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // Logged after LoadBytes; Replace removes the CsfToken text from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// Optional: null or empty sends no workspaceName field. A set value is escaped before
        /// sending, so a name such as A &amp; B goes out as A%20%26%20B.
        /// </summary>
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetAlertTextResponse(); }
        }
    }
}
