/*
 * Builds the POST body that asks the server to copy documents from SourceWorkspaceId into the
 * request's workspace, and picks which server the request goes to. Callers set SyncCopy and
 * SourceWorkspaceId first, then call copyDocumentRequest, which fills the body, passes it to
 * LoadBytes and logs it. When the source workspace is on a smart mount point, URI sends the
 * request to that asset's own access URL instead of BaseAddress.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class CopyDocumentRequest : ARCRequest
    {
        private string COPY_DOCUMENT_URI = "/workspaces/copyDocuments";
        private string m_url = string.Empty;
        private string WRKSPC_ID = "workspaceId=";
        private string SOURCE_WRKSPC_ID = "&sourceWorkspaceId=";
        private string SYNCCOPY = "&syncCopy=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=POST";
        private string XML_STRING = "&xml=";
        private string SKIP_SORT_ORDER = "&skipImplicitSortOrder=T";
        private StringBuilder data = new StringBuilder();

        private bool syncCopy;
        private string sourceWorkspaceId;
        /// <summary>
        /// Read inside copyDocumentRequest, so it has to be set before that call; the default false
        /// sends syncCopy=F.
        /// </summary>
        public bool SyncCopy
        {
            get { return syncCopy; }
            set { syncCopy = value; }
        }
        /// <summary>
        /// Used twice: it is sent as the sourceWorkspaceId field and it decides the host in URI. A
        /// null value is sent as an empty sourceWorkspaceId= field, because string concatenation
        /// treats null as empty.
        /// </summary>
        public string SourceWorkspaceId
        {
            get { return sourceWorkspaceId; }
            set { sourceWorkspaceId = value; }
        }

        internal void copyDocumentRequest(RequestProperty p_request)
        {
            m_url = m_url + COPY_DOCUMENT_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(SOURCE_WRKSPC_ID + SourceWorkspaceId);
            // The flag always goes out as an explicit T or F, never left out.
            if (SyncCopy)
            {
                data.Append(SYNCCOPY + "T");
            }
            else
            {
                data.Append(SYNCCOPY + "F");
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(SKIP_SORT_ORDER);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);

            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
                        
            // Unlike the copy-process request, the xml field is always sent, with its content URL
            // encoded so an & or = in the XML cannot break the form.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            LoadBytes(data.ToString());
            // Logged after LoadBytes, with the whole body including the encoded XML, but with the
            // CsfToken text removed.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }
        public override string URI
        {
            get
            {
                // The lookup uses the source workspace, so the copy is sent to whichever server
                // holds the source asset.
                AssetLocationInfo assetInfo = CommonUtilities.GetAsssetLocation(SourceWorkspaceId);

                if (assetInfo != null && assetInfo.IsSmartMountPoint)
                {
                    string settingURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                    string web = settingURL.Substring(settingURL.LastIndexOf("/"));
                    return assetInfo.AssetAccessURL + web + m_url;
                }
                else
                {
                    return (BaseAddress + m_url);
                }
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new CopyDocumentResponse(); }
        }
    }
}
