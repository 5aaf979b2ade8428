/*
 * Builds POST bodies for the ARC /sessions endpoint. getUserIdRequest asks for the user's session
 * data, and ReportDownloadDomainPingCheckFailure reports a failed download-domain check. Both
 * append to the same m_url and data fields, so an instance is prepared by only one of them, once.
 * GenerateSessionToken and TempSessionToken must be set before getUserIdRequest runs, since it
 * reads them then, and GetUserIdResponse parses the reply.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    public class GetUserIdRequest : ARCRequest
    {
        private string USER_ID_URI = "/sessions";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string GENERATE_TOKEN = "&returnSSOGlobalSessionId=T";
        private string TEMP_SESSION_TOKEN = "&tempSessionToken=";
        private string GENERATE_SESSION_TOKEN = "&generateSessionToken=t";
        private string DOWNLOAD_DOMAIN_PING_CHECK_FAIL = "&downloadDomainCheckFail=T";

        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        private bool generateSessionToken;
        public bool GenerateSessionToken
        {
            get { return generateSessionToken; }
            set { generateSessionToken = value; }
        }

        private string tempSessionToken = string.Empty;
        public string TempSessionToken
        {
            get { return tempSessionToken; }
            set { tempSessionToken = value; }
        }

        public GetUserIdRequest()
        {
        }

        internal void getUserIdRequest(RequestProperty p_request)
        {
            m_url = m_url + USER_ID_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext or HttpStatus other than TRUE is rewritten to FALSE on the
            // caller's own RequestProperty. The enum member name is then sent, so the body carries
            // provideContext=TRUE or provideContext=FALSE.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // The body starts with &client=, so it opens with an ampersand, and it always asks for
            // the SSO global session id.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(GENERATE_TOKEN);
            // The temp session token is only sent when non-empty, and the session-token flag only
            // when GenerateSessionToken is true.
            if (!string.IsNullOrEmpty(TempSessionToken))
            {
                data.Append(TEMP_SESSION_TOKEN + TempSessionToken);
            }
            if (generateSessionToken)
            {
                data.Append(GENERATE_SESSION_TOKEN);
            }
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            this.LoadBytes(data.ToString());
            // The log masks the temp session token's value, so &tempSessionToken=abc becomes
            // &tempSessionToken=***, while the bytes sent keep the real value.
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(TempSessionToken))
            {
                logData = logData.Replace(TEMP_SESSION_TOKEN + TempSessionToken, TEMP_SESSION_TOKEN + "***");
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        /// <summary>
        /// Sends client, httpStatus, method=GET and downloadDomainCheckFail=T. It leaves
        /// ProvideContext untouched and writes no log line.
        /// </summary>
        internal void ReportDownloadDomainPingCheckFailure(RequestProperty p_request)
        {
            m_url = m_url + USER_ID_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            data.Append(DOWNLOAD_DOMAIN_PING_CHECK_FAIL);
          
            this.LoadBytes(data.ToString());
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetUserIdResponse();
            }
        }
    }
}
