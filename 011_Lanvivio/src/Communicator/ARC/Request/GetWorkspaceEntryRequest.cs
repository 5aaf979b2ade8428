/*
 * Builds, inside its constructor, the POST body that creates a workspace entry at
 * /workspaces/entry. The constructor stores the workspace id and normalizes HttpStatus in the
 * given RequestProperty. It writes workspace id, client, status, the token, the URL-encoded XML
 * and method=CREATE into data, then passes the string to LoadBytes. URI and EmptyResponseObject
 * give the target and a WorkspaceEntryDataResponse for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Web;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetWorkspaceEntryRequest : ARCRequest
    {
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string SESSIONID = "&sessionId=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        private string WORKSPACE_ENTRY_URI = "/workspaces/entry";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        private string workspaceId = string.Empty;

        #region ConstructorMethods

        /// <summary>
        /// Each instance builds its body exactly once, at construction. CsfToken is read after the
        /// ARCRequest constructor has run, so only a token present by then is included.
        /// </summary>
        public GetWorkspaceEntryRequest(string wsId, RequestProperty p_request)
        {
            workspaceId = wsId;

            m_url += WORKSPACE_ENTRY_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // HttpStatus values other than T become F in the caller's RequestProperty.
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // The id is written as given, without URL encoding.
            data.Append(WRKSPC_ID + wsId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is URL-encoded so that an & or = inside it cannot end the field early.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            // CREATE is written as a literal string and comes last.
            data.Append(METHOD + "CREATE");

            LoadBytes(data.ToString());
            // CsfToken is removed from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }
        #endregion
        #region Overridden Methods.

        /// <summary>
        /// Get Uniform Resource Identifier
        /// </summary>
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get Instantiated object of Empty Response.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new WorkspaceEntryDataResponse(); }
        }

        #endregion

    }
}
