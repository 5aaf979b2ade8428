/*
 * Builds the POST body entirely in its constructor; the body queries /workspaces/entry for whether
 * a workspace agreement must be accepted. The constructor takes the workspace id and a
 * RequestProperty and normalizes HttpStatus. It then writes client, workspace id, URL-encoded XML,
 * status and method=GET into data and hands the string to LoadBytes. URI and EmptyResponseObject
 * then give the target address and a GetNeedToAcceptWorkspaceAgreementResponse for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Web;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    public class GetNeedToAcceptWorkspaceAgreementRequest : ARCRequest
    {
        private const string WORKSPACE_ENTRY_GET_URI = "/workspaces/entry";

        /// <summary>
        /// CLIENT has no leading ampersand because it is the first field appended.
        /// </summary>
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string WORK_SPACE_ID = "&workspaceId=";
        private const string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// CsfToken is read here, after the ARCRequest constructor has run, so only a token
        /// available at that point enters the body.
        /// </summary>
        public GetNeedToAcceptWorkspaceAgreementRequest(long workSpaceId, RequestProperty p_request)
        {
            m_url += WORKSPACE_ENTRY_GET_URI;
            Method = HTTPTransferMethod.POST.ToString();  

            // Any HttpStatus other than T is set to F in the caller's RequestProperty.
            if (HTTPSTATUS.T != p_request.HttpStatus)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // A workspace id such as 1205 is written as &workspaceId=1205, directly after the
            // client field.
            data.Append(WORK_SPACE_ID + workSpaceId.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append("&method=GET");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The logged body has CsfToken removed.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }


        #region Override Overridden Methods.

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
            get { return new GetNeedToAcceptWorkspaceAgreementResponse(); }
        }

        #endregion
    }
}
