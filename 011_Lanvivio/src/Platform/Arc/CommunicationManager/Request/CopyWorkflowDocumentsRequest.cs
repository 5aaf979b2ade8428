/*
 * Builds the POST body that copies workflow documents from the workspace in a RequestProperty to
 * the workspace in DestWorkspaceId. The caller sets DestWorkspaceId and then calls
 * copyWorkflowDocumentsRequest once. That call fixes the path and method, normalises the context
 * and status flags, appends every parameter to one buffer, passes the text to LoadBytes and logs
 * it. URI then joins BaseAddress with the stored path, and EmptyResponseObject gives a fresh
 * CopyWorkflowDocumentsResponse for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class CopyWorkflowDocumentsRequest : ARCRequest
    {

        private string COPY_WF_DOCUMENT_URI = "/bpm/copyWorkflowDocument";

        private string WRKSPC_ID = "workspaceId=";

        private string DEST_WRKSPC_ID = "&destWorkspaceId=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string CLIENT = "&client=";

        private string METHOD = "&method=";

        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;

        /// <summary>
        /// Collects the body across Append calls and is never cleared, so one instance serves one
        /// request.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        private string destWorkspaceId;
        /// <summary>
        /// Read by copyWorkflowDocumentsRequest, so it must be set first; a null value concatenates
        /// as an empty string, giving destWorkspaceId= with no value.
        /// </summary>
        public string DestWorkspaceId
        {
            get { return destWorkspaceId; }
            set { destWorkspaceId = value; }
        }

        public CopyWorkflowDocumentsRequest()
        {

        }

        internal void copyWorkflowDocumentsRequest(RequestProperty p_request)
        {
            // Appends rather than assigns, so a second call on the same instance would hold the
            // path twice and repeat every parameter in data.
            m_url += COPY_WF_DOCUMENT_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Any value other than True becomes False, so the body carries only one of those two.
            if (p_request.ProvideContext != PROVIDECONTEXT.True)
            {
                p_request.ProvideContext = PROVIDECONTEXT.False;
            }

            // Any status other than Success_With_Error becomes Success_Without_Error.
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }
            
                       

            // The first key has no leading ampersand; every later key constant starts with one,
            // giving workspaceId=A&destWorkspaceId=B&client=... in that order.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(DEST_WRKSPC_ID + this.DestWorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            // The token goes in as stored, with no key of its own, only when it is non-empty.
            // After it comes the XML, the only value here that is URL-encoded.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            /*Create XML Start*/
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            /** Create XML End */

            LoadBytes(data.ToString());

            // The token text is cut from the logged copy of the body; the bytes already loaded
            // still contain it.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium);
        }


        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.CopyWorkflowDocumentsResponse(); }
        }

    }
}
