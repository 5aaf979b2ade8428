/*
 * Builds a multipart upload that replaces an existing document's file, sending the workspace,
 * document id, flags and token as a query string on the URL and the XML and file in the multipart
 * content. replaceDocumentRequest stores the workspace id, assembles the query, switches the
 * request into attachment mode, opens the file and prepares the boundary, header, footer and
 * content type. URI later uses the stored workspace id to choose between the asset's access URL
 * and the regular base address.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class ReplaceDocumentWithAttachment : ARCRequest
    {
        #region Constants
        private String CREATE_DOCUMENT_URI = "/workspaces/documents";
        private String WRKSPC_ID = "workspaceId=";
        private String DOCUMENT_ID = "&documentId=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String CLIENT = "&client=";
        private String METHOD = "&method=";
        #endregion Constants
        /// <summary>
        /// Set by replaceDocumentRequest and read by URI, so URI should be read only after that
        /// call.
        /// </summary>
        private String workSpaceID { get; set; }
        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
       
        #endregion Class level variables

        #region Constructor and main function

        internal void replaceDocumentRequest(RequestProperty p_request)
        {
            workSpaceID = p_request.WorkspaceId.ToString();
            m_url += CREATE_DOCUMENT_URI;
            Method = HTTPTransferMethod.POST.ToString();

            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(DOCUMENT_ID + p_request.DocumentId);
            // The transfer is POST while the method field asks for PUT.
            data.Append(METHOD + HTTPTransferMethod.PUT.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());


            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The parameters go on the URL, not through LoadBytes; the multipart content carries
            // the XML and the file instead.
            m_url += "?" + data.ToString();
            //Log data
            ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? m_url : m_url.Replace(CsfToken, string.Empty)) + System.Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.DEBUG, LogMessagePriority.LOW);

            hasAttachment = true;
            initFileStream(p_request.FilePath);

            // The boundary is a run of dashes followed by the current tick count in hex; for
            // instance 255 ticks would give ff at the end.
            String boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(p_request.FilePath);
            // Header and footer must use the same boundary as the content type set below;
            // fileInfo.Name gives the file name without its folder.
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, fileInfo.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the URI for the API call
        /// </summary>
        public override string URI
        {
          
            get
            {
                AssetLocationInfo assetInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetInfo != null)
                {
                    if (assetInfo.IsSmartMountPoint)
                    {
                        string ARCServerURLValue = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Keeps the last path segment with its leading slash; a value containing
                        // no slash makes LastIndexOf return -1 and Substring throw.
                        string arcServerURL = ARCServerURLValue.Substring(ARCServerURLValue.LastIndexOf("/"));

                        // Smart mount points are reached through the asset's own access URL plus
                        // that segment; every other case, including no asset info, uses
                        // BaseAddress.
                        return assetInfo.AssetAccessURL + arcServerURL + m_url;
                    }
                    else
                        return BaseAddress + m_url;
                }
                else
                    return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Get the object of UpdateDocumentResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.UpdateDocumentResponse(); }
        }

        #endregion Properties
    }
}
