/*
 * Builds the POST body that asks the ARC service for a document file's content and picks the host
 * it goes to. The caller runs getPDFContentRequest first; it stores the workspace id, sets the
 * path and loads the body bytes. The URI getter later reads that stored id to choose between an
 * asset location's URL and the base address, and EmptyResponseObject supplies a
 * GetPDFContentResponse for the reply.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using global::Lanvivio.Communicator.ARC.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    public class GetPDFContentRequest : ARCRequest
    {
        private string GET_PDFCONTENT_URI = "/workspaces/documents/file";
        private string WRKSPC_ID = "&workspaceId=";
        private string DOC_ID = "documentId=";

        private string workSpaceID
        {
            get;
            set;
        }

        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        public GetPDFContentRequest()
        {
        }

        /// <summary>
        /// For workspace 12 and document 345 the body is
        /// documentId=345&amp;workspaceId=12&amp;method=GET, then the CSF token when one is set.
        /// The log line shows the same text with that token cut out. The HTTP verb is POST, and the
        /// wanted operation travels in the method parameter. m_url and data only grow, so each
        /// instance serves one call.
        /// </summary>
        public void getPDFContentRequest(int p_workspaceID,long p_documentID)
        {
            workSpaceID = p_workspaceID.ToString();
            m_url = m_url + GET_PDFCONTENT_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            data.Append(DOC_ID + p_documentID.ToString());
            data.Append(WRKSPC_ID + p_workspaceID.ToString());
            data.Append("&method=GET");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get
            {
                AssetLocationInfo assetLocation = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocation != null)
                {
                    if (assetLocation.IsSmartMountPoint)
                    {
                        string arChostUrl = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Keeps the configured URL from its last slash on, slash included, and
                        // puts it between the asset URL and the path, so a value ending in /svc
                        // yields AssetAccessURL + /svc + m_url. With no slash in the value,
                        // LastIndexOf gives -1 and Substring throws.
                        string subStrHost = arChostUrl.Substring(arChostUrl.LastIndexOf("/"));                        
                        return assetLocation.AssetAccessURL + subStrHost + m_url;
                    }
                    else
                    {
                        return BaseAddress + m_url;
                    }
                }
                else
                {
                    return BaseAddress + m_url;
                }
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetPDFContentResponse();
            }
        }
    }
}
