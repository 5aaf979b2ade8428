/*
 * Builds the POST body that lists the working sets of one type from /workingsets.
 * GetWorkingSetsRequest sets Method and the path and normalizes the RequestProperty flags. It
 * writes the type, client, context, status, method=GET and includeActions=T into data, adds the
 * token and passes the string to LoadBytes. URI and EmptyResponseObject give the target and a
 * WorkingSetsResponse.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Linq;
using System.Text;

namespace Lanvivio.Communicator.ARC.Request
{
    internal class WorkingSetsRequest : ARCRequest
    {
        private string WORKINGSETS_URI = "/workingsets";

        private string WORKING_SET_TYPE = "workingSetType=";

        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string INCLUDEACTIONS = "&includeActions=";
        
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call this once per instance, because m_url and data accumulate across calls.
        /// </summary>
        internal void GetWorkingSetsRequest(RequestProperty p_request, WorkingSetType workingSetType)
        {
            m_url += WORKINGSETS_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // ProvideContext and HttpStatus become F in the caller's object unless already T.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // The type is sent by its enum member name, so renaming a WorkingSetType member
            // changes what the service receives.
            data.Append(WORKING_SET_TYPE + workingSetType.ToString());           
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // includeActions is always sent as T.
            data.Append(INCLUDEACTIONS + "T");

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());

            // CsfToken is stripped from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new WorkingSetsResponse(); }
        }
    }
}
