/*
 * Builds a form body for the ARC workspace settings endpoint that sends the caller's xml with
 * method=PUT, which freezes or unfreezes a workspace according to its content. Before writing, it
 * forces the caller's context and status flags to F unless they are T. The body is loaded as the
 * request bytes and logged. URI is BaseAddress plus the path appended by FreezUnFreezIndexRequest.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for Unfreez freez workspace Request...
    /// </summary>
    internal class FreezUnFreezWorkspaceRequest : ARCRequest
    {
        private string FREEZ_UNFREEZ_URI = "/workspaces/workspaceSettings";

        private string WRKSPC_ID = "workspaceId=";
        private string XML_STRING = "&xml=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Request to Unfreez freez workspace in Arc
        /// </summary>
        internal void FreezUnFreezIndexRequest(RequestProperty p_request)
        {
            // Appended, so one call per instance keeps the path single.
            this.m_url += FREEZ_UNFREEZ_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            //Setting default values (temp fix)
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            // The field builder is shared, so a second call on the same instance appends a second
            // set of fields to the first.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(this.CsfToken)) data.Append(this.CsfToken);
            data.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));
            // The transport stays POST; the PUT verb the server should apply is carried as the
            // last field.
            data.Append(METHOD + HTTPTransferMethod.PUT.ToString());

            // The logged text is the same string that was loaded, including the token if one is
            // set.
            LoadBytes(data.ToString());
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + data.ToString(), LogMessageType.APIRequest, LogMessagePriority.Low);

        }

        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new FreezUnFreezWorkspaceResponse(); }
        }
    }
}
