/*
 * Builds the POST body that asks the server's /workflow/copyProcess endpoint to copy the process
 * of one configuration id, then hands it to the ARCRequest base through LoadBytes and logs it.
 * CreateCopyBusinessProcessRequest has to run before the request is sent, because it sets m_url,
 * which URI joins to BaseAddress, and fills the body. EmptyResponseObject gives the
 * GetCopyBPResponse object the reply is read into.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CopyBusinessProcessRequestCreator : ARCRequest
    {

        private string CopyBusinessProcess_URI = "/workflow/copyProcess";

        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string CONFIG_ID = "configId=";
        private string ACTIVATE = "&activate=";
        private string ISSYNCREQ = "&isSyncReq=T";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        
        internal void CreateCopyBusinessProcessRequest(RequestProperty p_request, string configId)
        {
            m_url = CopyBusinessProcess_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any value other than T becomes F, so the body always carries an explicit T or F;
            // this writes back into the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            // configId is the first field, so it has no leading ampersand, and every later
            // fragment starts with one, giving
            // configId=...&client=...&provideContext=T&httpStatus=F&isSyncReq=T. A null configId
            // throws here because ToString is called on it.
            data.Append(CONFIG_ID + configId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            data.Append(ISSYNCREQ);

            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);

            // The log text is taken before the XML is added, and Replace removes the CsfToken text
            // from it so the token does not reach the log; the XML is logged unencoded below.
            string message = "API - " + m_url + Environment.NewLine + "Data - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)) + Environment.NewLine;
            if (p_request.Xml != null)
            {
                // URL encoding stops an & or = inside the XML from splitting it into extra form
                // fields; a null Xml leaves the xml field out entirely.
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
                message += "XML - " + p_request.Xml;
            }
            Common.Utilities.Logging.ILCLogging.HandleLogging(message, LogMessageType.Information);
            LoadBytes(data.ToString());
        }
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetCopyBPResponse(); }
        }
    }
}
