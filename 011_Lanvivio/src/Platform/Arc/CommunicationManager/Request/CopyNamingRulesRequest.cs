/*
 * Builds the POST body for the server's /namingRuleCopy endpoint, which copies naming rules
 * described by the request XML, then loads it into the ARCRequest base and logs it.
 * copyNamingRulesRequest has to run before sending, because it sets the m_url that URI adds to
 * BaseAddress; the reply is read into a CopyNamingRulesResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class CopyNamingRulesRequest : ARCRequest
    {
        private string COPY_NAMING_RULE_URI = "/namingRuleCopy";

        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        /// <summary>
        /// A fixed flag: every naming-rule copy built here is sent with allowDifferentTemplate=T,
        /// and callers have no way to change it.
        /// </summary>
        private string ALLOW_DIFFERENT_TEMPLATE = "&allowDifferentTemplate=T";
        private string XML_STRING = "&xml=";

        internal void copyNamingRulesRequest(RequestProperty p_request)
        {
            m_url = m_url + COPY_NAMING_RULE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // A ProvideContext or HttpStatus other than T is rewritten to F on the caller's
            // RequestProperty, so the body always carries T or F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            data.Append(ALLOW_DIFFERENT_TEMPLATE);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            // The XML is URL encoded so its own & and = characters stay inside the xml value.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // Logged after LoadBytes; Replace removes the CsfToken text so the token does not show
            // in the log.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new CopyNamingRulesResponse(); }
        }
    }
}
