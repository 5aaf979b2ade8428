/*
 * Builds the POST body that creates a sort order at /workspaces/sortOrder. The class has no
 * constructor of its own, so getSortOrderCreateRequest sets Method to POST as well as the path. It
 * normalizes the flags in the given RequestProperty and writes workspace id, client, flags,
 * method=CREATE and the URL-encoded XML into data. It then hands the string to LoadBytes, and URI
 * and EmptyResponseObject give the target and a GetSortOrderCreateResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Web;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;


namespace Lanvivio.Communicator.ARC.Request
{
    internal class GetSortOrderCreateRequest : ARCRequest
    {
        private string SORT_ORDER_URI = "/workspaces/sortOrder";

        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call this once per instance, because m_url and data are appended to and a repeat call
        /// doubles the path and every field. Until this call, Method keeps whatever ARCRequest
        /// gives it.
        /// </summary>
        internal void getSortOrderCreateRequest(RequestProperty p_request)
        {
            m_url += SORT_ORDER_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // ProvideContext and HttpStatus become F unless already T, and the change stays in the
            // caller's object.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // method=CREATE is written from the enum member name while the transport stays POST.
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());

            // The XML is URL-encoded so its own & and = characters stay inside this field.
            // CsfToken follows it when present.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());
            // CsfToken is removed from the logged body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        #region Overridden Properties

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new GetSortOrderCreateResponse(); }
        }
        #endregion
    }
}
