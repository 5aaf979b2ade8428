/*
 * Builds the form-encoded request that creates a document in a workspace, in two forms.
 * createDocumentRequest puts every parameter and the URL-encoded xml in the POST body.
 * createDocumentWithAttRequest moves the parameters into the query string and sends the xml
 * together with a file as multipart form data. Both store the workspace id in workSpaceID, which
 * the URI getter uses to choose between BaseAddress and a smart mount point's access URL, so a
 * packaging method has to run before URI is read. Both also overwrite the caller's ProvideContext
 * and HttpStatus with Default unless they are Full.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// CreateDocument Request
    /// </summary>
    internal class CreateDocumentRequest : ARCRequest
    {
        #region Local Variables
        private String CREATE_DOCUMENT_URI = "/workspaces/documents";
        private String WRKSPC_ID = "workspaceId=";
        private String BATCHID = "&batchId=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String CLIENT = "&client=";
        private String METHOD = "&method=";
        private String SKIP_SORT_ORDER = "&skipImplicitSortOrder=T";       
        private String XML_STRING = "&xml=";

        /// <summary>
        /// Path part of the address. Each packaging method appends to it, so one instance serves
        /// one call; a second call on the same instance would give
        /// "/workspaces/documents/workspaces/documents".
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// The workspace id of the create document request
        /// </summary>
        private string workSpaceID { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for CreateDocument request
        /// </summary>
        public CreateDocumentRequest()
        {
        }
        #endregion

        #region Methods
        #region Packaging Request
        /// <summary>
        /// Prepares a createDocument request without an attachment.
        /// There is no check for the xml specified
        /// </summary>
        internal void createDocumentRequest(RequestProperty p_request, bool blnBatchID)
        {
            // Kept for the URI getter, which looks up the asset location by this id; until it is
            // set the getter has no workspace to look up.
            workSpaceID = p_request.WorkspaceId.ToString();
            
            m_url += CREATE_DOCUMENT_URI;
            Method = HTTPTransferMethod.POST.ToString();
         
            // Any value other than Full is replaced with Default on the caller's own
            // RequestProperty, so the caller sees the changed flags after this call returns.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId opens the body with no leading '&'; every later pair carries its own
            // separator, so this pair has to stay first.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);

            // batchId is written only when the caller passes true; the BatchID value itself is not
            // checked on this path.
            if (blnBatchID)
            {
                data.Append(BATCHID + p_request.BatchID);
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(SKIP_SORT_ORDER);
         
            // The token is appended as it is, with no separator added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The xml is URL-encoded so an '&' or '=' inside it stays part of the xml field
            // instead of starting a new pair.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));    
            LoadBytes(data.ToString());
            // The logged text has the token cut out, so the debug log does not carry it.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
        }

        /// <summary>
        /// Prepares a createDocument request with an attachment
        /// </summary> 
        
        internal void createDocumentWithAttRequest(RequestProperty p_request, bool blnBatchID)
        {
            String Ct = Context.currentContext.ClientSession.getGlobalSessionID();
            String IA = Context.currentContext.ClientSession.getIAMToken();
            String CSI = Context.currentContext.ClientSession.getConnectSid();
            String AT = Context.currentContext.ClientSession.getIAMAccessToken();
            workSpaceID = p_request.WorkspaceId.ToString();
            m_url += CREATE_DOCUMENT_URI;
            Method = HTTPTransferMethod.POST.ToString();
         
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);

            // On this path batchId is included whenever BatchID is neither null nor empty.
            if (p_request.BatchID != "" && p_request.BatchID != null)
            {
                data.Append(BATCHID + p_request.BatchID);
            }
            
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // This variant also sends method=POST, which the body-only variant does not.
            data.Append(METHOD + HTTPTransferMethod.POST.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(SKIP_SORT_ORDER);            
            
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // The parameters travel in the query string here, for example
            // "/workspaces/documents?workspaceId=7&client=..." with the remaining pairs after it,
            // leaving the request body to the multipart xml and file.
            m_url = m_url + "?" + data.ToString();
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? m_url : m_url.Replace(CsfToken, string.Empty)) + System.Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
            // This path sets hasAttachment and opens the file stream instead of calling LoadBytes;
            // the xml reaches the server through the multipart header built below.
            hasAttachment = true;
            initFileStream(p_request.FilePath);
            //Custom boundary for setting the message header about the data content Type
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            //File
            Common.Utilities.LongPaths.FileInfo FI = new Common.Utilities.LongPaths.FileInfo(p_request.FilePath);

            // The header holds the xml and the file's name and the footer closes the part. Both,
            // and contentType, use the same boundary of dashes followed by the current tick count
            // in hex, so changing one of them without the others would break the multipart
            // framing.
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, FI.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
        }
        #endregion

        #region Override
        /// <summary>
        /// Gets the Uri of the request
        /// </summary>
        public override string URI
        {
            get
            {
                // A null location, or one that is not a smart mount point, falls back to
                // BaseAddress plus the path.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        // Only the last path segment of the configured server URL is kept. A value
                        // ending in "/svc" contributes "/svc", giving AssetAccessURL + "/svc" +
                        // "/workspaces/documents", plus the query string on the attachment path. A
                        // value with no '/' makes LastIndexOf return -1, and Substring then
                        // throws.
                        string ArcServerProductionURI = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        string url = ArcServerProductionURI.Substring(ArcServerProductionURI.LastIndexOf("/"));
                        return assetLocationInfo.AssetAccessURL + url + m_url;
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

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateDocumentResponse();
            }
        }
        #endregion
        #endregion
    }
}
