/*
 * Lists the documents of a workspace through a separate service address. BaseAddress is overridden
 * to the CGL service URL built from the ARC host name and URL scheme, so URI never uses the
 * default base. Callers set ReturnCustomFields and ReturnDocumentOwnership and then call
 * getDocuments. getDocuments builds a body with fixed type, context, status, method and
 * includeActions fields, adds the optional flags and CSF token, and loads it for POST transport.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetDocumentRequest : ARCRequest
    {
        private string GET_DOCUMENT_URI = "/workspaces/documents";
        private string TYPE = "type=document";
        private string PROVIDECONTEXT = "&provideContext=T";
        private string CLIENT = "&client=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        private string INCLUDEACTIONS = "&includeActions=F";
        private string WORKSPACEID = "&workspaceId=";
        private string RETURN_CUSTOM_FIELD = "&returnCustomFields=";
        private string RETURN_DOCUMENT_OWNERSHIP = "&returnDocumentOwnershipDetails=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private bool returnCustomFields = false;
        private bool returnDocumentOwnership = false;

        public GetDocumentRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Set the two flag properties before this call; they are read only while the body is
        /// built. data and m_url accumulate, so call once per instance.
        /// </summary>
        public void getDocuments(int p_workspaceID)
        {

            m_url = m_url + GET_DOCUMENT_URI;
            // type=document has no leading &, so it must stay the first field.
            data.Append(TYPE);
            data.Append(PROVIDECONTEXT);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTPSTATUS);
            data.Append(METHOD);
            data.Append(INCLUDEACTIONS);
            data.Append(WORKSPACEID + p_workspaceID);
            // Each flag is sent only when true; false leaves the field out rather than sending F.
            if (ReturnCustomFields)
                data.Append(RETURN_CUSTOM_FIELD + "T");
            if (ReturnDocumentOwnership)
                data.Append(RETURN_DOCUMENT_OWNERSHIP + "T");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // Only the path is logged, not the body, so neither the workspace id nor the token
            // reaches the log.
            ILCLogging.HandleLogging("API - " + m_url, LogMessageType.INFO);

        }

        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }
        public override string BaseAddress
        {
            get
            {
                // Computed on every read from the current connection parameters, so a changed host
                // or scheme is picked up on the next URI read.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDocumentResponse();
            }
        }
        public bool ReturnCustomFields { get => returnCustomFields; set => returnCustomFields = value; }
        public bool ReturnDocumentOwnership { get => returnDocumentOwnership; set => returnDocumentOwnership = value; }
    }
}
