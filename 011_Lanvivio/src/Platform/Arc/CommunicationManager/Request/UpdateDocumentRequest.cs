/*
 * Builds POST requests that update a document in a workspace, either as a form body with new XML
 * or as a multipart upload that also carries a file. updateDocumentRequest writes workspace,
 * document id, client, flags, token, encoded XML and a PUT method value and passes them to
 * LoadBytes. updateDocumentWithAttRequest puts its parameters on the URL instead and prepares the
 * multipart header, footer and content type around the file. Both store the workspace id that the
 * URI getter uses to pick between an asset's access URL and BaseAddress.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This class encapsulates the method to call to update the document from the platform server.
    /// </summary>
    internal class UpdateDocumentRequest : ARCRequest
    {
        #region Constants
        private String UPDATE_DOCUMENT_URI = "/workspaces/documents";
        private String WRKSPC_ID = "workspaceId=";
        private String CLIENT = "&client=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String XML_STRING = "&xml=";
        private String METHOD = "&method=";
        private String DOCUMENT_ID = "&documentId=";
        #endregion Constants

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// Read by the URI getter. It is set by both updateDocumentRequest and the attachment
        /// variant.
        /// </summary>
        private string workSpaceID = string.Empty;
        #endregion Class level variables

        #region Constructor and main function

        internal void updateDocumentRequest(RequestProperty p_request)
        {
            // Stored first because URI reads it later to look up the asset location.
            workSpaceID = p_request.WorkspaceId.ToString();
            m_url += UPDATE_DOCUMENT_URI;
            // Any value other than T is written back to the caller's object as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            Method = HTTPTransferMethod.POST.ToString();

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            // The form variant names the document; the attachment variant sends no document id.
            data.Append(DOCUMENT_ID + p_request.DocumentId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The transfer is POST while this field asks for PUT.
            data.Append(METHOD + HTTPTransferMethod.PUT.ToString());


            LoadBytes(data.ToString());
            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Get the URI for the API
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
                        // Keeps the last path segment with its slash; with no slash in the value,
                        // LastIndexOf gives -1 and Substring throws.
                        string arcServerURL = ARCServerURLValue.Substring(ARCServerURLValue.LastIndexOf("/"));

                        // Only smart mount points take this route; a missing asset info or any
                        // other asset falls back to BaseAddress.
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

        /// <summary>
        /// The multipart variant. It sends no document id and no token, and it appends the
        /// URL-encoded XML to the URL.
        /// </summary>
        internal void updateDocumentWithAttRequest(RequestProperty p_request)
        {
            workSpaceID = p_request.WorkspaceId.ToString();
            m_url += UPDATE_DOCUMENT_URI;
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            Method = HTTPTransferMethod.POST.ToString();

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The encoded XML goes into the URL here, and the raw XML is also passed to the
            // multipart header below.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            data.Append(METHOD + HTTPTransferMethod.PUT.ToString());
            // The query goes on the URL; since it holds no token, the log below shows it whole.
            m_url += "?" + data.ToString();

            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.DEBUG, LogMessagePriority.LOW);

            hasAttachment = true;
            initFileStream(p_request.FilePath);


            // A run of dashes and the current tick count in hex, e.g. ending in ff for 255 ticks;
            // the header, footer and content type must all share it.
            String boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            // Used only for its Name, the file name without its folder, which goes into the header
            // part.
            Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(p_request.FilePath);
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, fileInfo.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
        }
    }
}
