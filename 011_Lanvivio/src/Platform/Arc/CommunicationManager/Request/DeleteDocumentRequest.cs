/*
 * Packages a document deletion as a POST whose form body carries method=DELETE. The body also
 * holds the workspace id, client id, context and status flags, an optional token and the
 * URL-encoded xml. deleteDocumentRequest stores the workspace id so that URI can send the call
 * either to BaseAddress or, for a smart mount point, to the asset's own access URL. The reply is
 * parsed as a ContentDeleteResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// 
    /// This class is used to prepare a delete document request..
    /// 
    /// Since: 4.4.6
    /// </summary>
    internal class DeleteDocumentRequest : ARCRequest
    {
        #region Local variables
        private string DELETE_DOCUMENT_URI = "/workspaces/documents";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";        
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";

        /// <summary>
        /// Starts empty and is set by deleteDocumentRequest; the URI getter looks up the asset
        /// location with it.
        /// </summary>
        private string workSpaceID = string.Empty;
        /// <summary>
        /// Appended to, so one instance serves one deletion; a second call would double the path.
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public DeleteDocumentRequest()
        {
        }
        #endregion

        #region vvv Methods
        #region Packaging Request
        /// <summary>
        /// function for delete document request
        /// </summary>
        internal void deleteDocumentRequest(RequestProperty p_request)
        {
            workSpaceID = p_request.WorkspaceId.ToString();
            m_url += DELETE_DOCUMENT_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // A local builder, so the body starts empty on each call.
            StringBuilder data = new StringBuilder();
            // Anything but Full becomes Default, and the caller's RequestProperty keeps that
            // change.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId opens the body without '&'; the pairs after it each start with one.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);            
            data.Append(CLIENT + ConnectionParameters.GetClientId());            
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
      
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The xml is URL-encoded, so reserved characters inside it cannot break the
            // following method pair.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The delete verb travels as a form field, placed after the xml, while the HTTP method
            // stays POST.
            data.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
 
            LoadBytes(data.ToString());
            // The logged body has the token removed.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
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
                // A null location, or one that is not a smart mount point, uses BaseAddress plus
                // the path.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        // Only the last segment of the configured server URL is kept: a value
                        // ending in "/svc" gives AssetAccessURL + "/svc" +
                        // "/workspaces/documents". If the value holds no '/', LastIndexOf returns
                        // -1 and Substring throws.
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
                return new ContentDeleteResponse();
            }
        }
        #endregion
        #endregion
    }
}
