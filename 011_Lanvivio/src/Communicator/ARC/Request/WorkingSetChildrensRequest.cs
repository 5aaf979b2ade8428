/*
 * Builds the POST body that lists the items of one working set at /workingsets/items.
 * GetWorkingSetChildrensRequest sets Method and the path and normalizes the RequestProperty flags.
 * It writes working set id, client, context, status, the token and method=GET into data, then
 * passes the string to LoadBytes. URI and EmptyResponseObject give the target and a
 * WorkingSetChildrenResponse.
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
    internal class WorkingSetChildrensRequest : ARCRequest
    {
        private string WORKINGSETS_URI = "/workingsets/items";

        /// <summary>
        /// WORKING_SET_ID has no ampersand because it opens the body.
        /// </summary>
        private string WORKING_SET_ID = "workingSetId=";

        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string INCLUDEACTIONS = "&includeActions=";
        
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call this once per instance, since m_url and data are appended to. workingSetId must be
        /// non-null, because ToString on a null string throws NullReferenceException.
        /// </summary>
        internal void GetWorkingSetChildrensRequest(RequestProperty p_request, string workingSetId)
        {
            m_url += WORKINGSETS_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // Flags other than T are written back as F into the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WORKING_SET_ID + workingSetId.ToString());           
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // method=GET is appended after any token, so it ends the body.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            LoadBytes(data.ToString());

            // CsfToken is removed from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new WorkingSetChildrenResponse(); }
        }
    }
}
