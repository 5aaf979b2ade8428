/*
 * Builds, entirely in its constructor, a POST request to the workspace entry endpoint that passes
 * a workspace id and caller-supplied XML and asks for method=GET. The constructor stores the path,
 * passes the body to LoadBytes and logs it with the token removed. URI later joins BaseAddress to
 * that path, and EmptyResponseObject supplies a GetNeedToAcceptWorkspaceAgreementResponse.
 */
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Text;
    using System.Web;
    using msxml;
    using GeneratedCode;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.Utilities;
	public class GetNeedToAcceptWorkspaceAgreementRequest :ARCRequest
	{
        #region PUBLIC VARIABLES
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region PUBLIC PROPERTIES
        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }


        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetNeedToAcceptWorkspaceAgreementResponse();
            }
        }
        #endregion

        #region PUBLIC METHODS
        public GetNeedToAcceptWorkspaceAgreementRequest(long workSpaceId, RequestProperty p_request)
        {
            
            this.m_url = this.m_url + WORKSPACE_ENTRY_GET_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Any status other than FULL is forced to FINAL, and this is written back into the
            // caller's RequestProperty.
            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());

            data.Append(WORK_SPACE_ID + workSpaceId.ToString());
            // The XML is URL-encoded so that an & or = inside it cannot split the form fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append("&method=GET");

            // The token follows the method field with no added separator; it is removed again from
            // the logged copy below.
            if (!string.IsNullOrEmpty(this.CsfToken))
                data.Append(this.CsfToken);

            this.LoadBytes(data.ToString());

            string logData = string.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
        }
        #endregion

        #region INTERNAL METHODS
        #region PRIVATE CONSTANTS

        private const string WORKSPACE_ENTRY_GET_URI = "/workspaces/entry";
        private const string CLIENT = "client=";        
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";       
        private const string WORK_SPACE_ID = "&workspaceId=";
        private const string XML_STRING = "&xml=";
        #endregion
        #endregion
    }
}
