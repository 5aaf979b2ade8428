/*
 * Builds a POST to "/modifiedDocuments" that lists documents of a workspace. The caller creates
 * the object, calls GetDocumentRequest with a RequestProperty and then reads URI. The body carries
 * the client id, the context and status flags, a method value of GET, the optional CsfToken and,
 * last of all, the URL-encoded XML. The same text, without the token, is logged.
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
    public class GetWorkspaceDocumentRequest : ARCRequest
    {
        private string GET_DOCUMENT_URI = "/modifiedDocuments";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string EXCHANGE_ID = "&workSpaceId=";
        private const string From_Date = "&fromDate=";
        private const string TO_Date = "&toDate=";
        private const string Action_Type = "&actionType=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Appends to m_url and data on each call, so it is meant to run once per instance; until
        /// it runs, URI is BaseAddress alone.
        /// </summary>
        public void GetDocumentRequest(RequestProperty requestProperty)
        {
            this.m_url += this.GET_DOCUMENT_URI;
            this.Method = HTTPTransferMethod.POST.ToString(); 
            // Context other than WORKSPACE_CONTEXT becomes NONE and status other than OFF becomes
            // ON, both on the caller's RequestProperty.
            if (requestProperty.ProvideContext != PROVIDECONTEXT.WORKSPACE_CONTEXT)
            {
                requestProperty.ProvideContext = PROVIDECONTEXT.NONE;
            }
            if (requestProperty.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
            {
                requestProperty.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;
            }
            // The client id is the first pair, hence no leading "&".
            this.data.Append(CLIENT + ConnectionParameters.GetClientId());          
            this.data.Append(PROVIDE_CONTEXT + requestProperty.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + requestProperty.HttpStatus.ToString());
            this.data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended raw before the XML, so it ends up in the middle of the body.
            if (!string.IsNullOrEmpty(CsfToken))
                this.data.Append(CsfToken);
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(requestProperty.Xml));
            LoadBytes(this.data.ToString());
            // The message repeats the body text, and the token is then cut out of it.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + this.data.ToString();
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
        /// Holds the null
        /// intializezed GetWorkspaceDocumentsResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetWorkspaceDocumentsResponse();
            }
        }
    }
}
