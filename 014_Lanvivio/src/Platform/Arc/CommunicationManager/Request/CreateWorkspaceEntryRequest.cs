/*
 * Builds a POST to the workspace-entry endpoint. Its form body carries the client id, the
 * workspace id, the URL-encoded XML, the HTTP status flag, a method value of CREATE and, when
 * present, the CsfToken. The constructor does everything: it loads the body with LoadBytes and
 * logs it with the token cut out. URI only prefixes BaseAddress to the fixed path.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class CreateWorkspaceEntryRequest : ARCRequest
    {
        private const string WORKSPACE_ENTRY_CREATE_URI = "/workspaces/entry";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string WORK_SPACE_ID = "&workspaceId=";
        private const string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Constructor to prepare the Create Workspace Entry request object. This includes the post request and logging of the request.
        /// </summary>
        public CreateWorkspaceEntryRequest(long workSpaceId, RequestProperty p_request)
        {
            this.m_url += WORKSPACE_ENTRY_CREATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything but OFF becomes ON, so the caller's RequestProperty leaves this constructor
            // holding one of those two values.
            if (p_request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                p_request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            // The body starts with "client=" and no ampersand because it is the first pair, while
            // each later constant carries its own leading "&".
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(WORK_SPACE_ID + workSpaceId.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            // The token is appended exactly as stored, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            // Removing the token text from the log message keeps it out of the log, while the body
            // that is sent still has it.
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }

        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Returns the empty response object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateWorkspaceEntryResponse();
            }
        }
    }
}
