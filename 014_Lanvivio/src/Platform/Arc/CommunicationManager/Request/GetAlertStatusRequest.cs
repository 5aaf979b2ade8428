/*
 * Builds a POST for the alert status of the documents in a workspace. The caller constructs the
 * object, calls GetDocumentAlertStatusRequest with a RequestProperty and then reads URI; until
 * that call runs, URI is just BaseAddress. The form body holds the workspace id, client id,
 * context and status flags, a method value of GET, the optional CsfToken and the URL-encoded XML.
 * The body is logged with the token removed.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetAlertStatusRequest : ARCRequest
    {
        private string DOCS_ALERTS__STATUS_URI = "/workspaces/documents/alertsStatus";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private const string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetAlertStatusRequest()
            : base()
        {

        }

        /// <summary>
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        internal void GetDocumentAlertStatusRequest(RequestProperty p_request)
        {
            m_url += DOCS_ALERTS__STATUS_URI; 
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder URLString = new StringBuilder();
            // Any context other than WORKSPACE_CONTEXT becomes NONE and any status other than OFF
            // becomes ON, and both changes are made on the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.WORKSPACE_CONTEXT)
            {
                p_request.ProvideContext = PROVIDECONTEXT.NONE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                p_request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            // The workspace id is the first pair, so its constant has no leading "&" while CLIENT
            // does.
            URLString.Append(WRKSPC_ID + p_request.WorkspaceId);
            URLString.Append(CLIENT + ConnectionParameters.GetClientId());
            URLString.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            URLString.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            URLString.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended raw before the XML, so it sits in the middle of the body
            // rather than at its end.
            if (!string.IsNullOrEmpty(CsfToken))
                URLString.Append(CsfToken);
            URLString.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(URLString.ToString());
            // The logged text is the same string sent as the body, minus the token.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + URLString.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Returns the URI for document alert
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Holds the null
        /// intializezed GetAlertStatusResponce object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetAlertStatusResponce();
            }
        }
    }
}
