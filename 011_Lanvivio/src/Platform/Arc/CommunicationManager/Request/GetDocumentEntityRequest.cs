/*
 * Fetches a single document entry of a workspace at a given version from the workspaces documents
 * endpoint. getArcMnADocumentRequest takes its values as parameters rather than a RequestProperty
 * and normalizes the two flag strings. It builds and loads a body with type=document, method=GET
 * and includeActions=F, and logs it without the CSF token. The constructor fixes POST transport,
 * and EmptyResponseObject supplies a GetDocumentEntityResponse.
 */
#region

using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetDocumentEntityRequest : ARCRequest
    {
        private string GET_DOCUMENT_URI = "/workspaces/documents";
        private string WRKSPC_ID = "workspaceId=";
        private string TYPE = "&type=document";
        private string DOCUMENT_ID = "&documentId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string VERSIONNUMBER = "&versionNumber=";
        private string INCLUDEACTIONS = "&includeActions=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetDocumentEntityRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// A null p_provideContext, p_httpStatus or p_client throws. m_url and data accumulate, so
        /// call once per instance.
        /// </summary>
        internal void getArcMnADocumentRequest(int p_workspaceID, Int64 p_documentID, string versionnos, string p_includeActions, string p_provideContext, string p_httpStatus, string p_client)
        {
            // The test ignores case and surrounding spaces but keeps the original text when it
            // passes: " t" is sent as " t", while "x" or "" becomes F.
            if (p_provideContext.ToUpper().Trim() != "T")
            {
                p_provideContext = "F";
            }
            // This default runs the other way from the context flag: anything but F, such as "" or
            // "N", becomes T.
            if (p_httpStatus.ToUpper().Trim() != "F")
            {
                p_httpStatus = "T";
            }

            m_url = m_url + GET_DOCUMENT_URI;
            // workspaceId= has no leading &, so it must stay first.
            data.Append(WRKSPC_ID + p_workspaceID.ToString());
            data.Append(DOCUMENT_ID + p_documentID.ToString());
            data.Append(TYPE);
            // versionnos is appended as given, unencoded; an empty string still sends
            // versionNumber= with no value.
            data.Append(VERSIONNUMBER + versionnos);
            data.Append(CLIENT + p_client.ToString());
            data.Append(PROVIDE_CONTEXT + p_provideContext.ToString());
            data.Append(HTTP_STATUS + p_httpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            data.Append(INCLUDEACTIONS + "F");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }

        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDocumentEntityResponse();
            }
        }
    }
}
