/*
 * Builds a form-encoded POST body that asks the ARC documents endpoint to delete a document. The
 * delete is requested through a method=DELETE field inside the body. deleteDocumentRequest must
 * run before URI is read, because it records the workspace id that URI looks up and it appends the
 * path to m_url. URI then chooses the host: a smart mount point's access URL plus the last segment
 * of the configured ArcServerURL, or BaseAddress otherwise. EmptyResponseObject returns a new
 * ContentDeleteResponse on each read.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Net;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Contains request property to delete document through API
    /// </summary>
    internal class DeleteDocumentRequest : ARCRequest
    {
        private string DELETE_DOCUMENT_URI = "/workspaces/documents";

        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        /// <summary>
        /// Set only by deleteDocumentRequest; URI passes it to CommonUtilities.GetAsssetLocation,
        /// so it is empty if URI is read first.
        /// </summary>
        private string workSpaceID = string.Empty;

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// EntityID to delete document through API
        /// </summary>
        internal void deleteDocumentRequest(RequestProperty p_request)
        {
            workSpaceID = p_request.WorkspaceId.ToString();
            // The path is appended rather than assigned, so a second call on the same instance
            // would double it; each instance serves one request.
            this.m_url += DELETE_DOCUMENT_URI;
            // The transport verb stays POST while the intended DELETE travels as a body field.
            this.Method = HTTPTransferMethod.POST.ToString();
            StringBuilder postData = new StringBuilder();

            //Setting default values (temp fix)
            if(p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if(p_request.HttpStatus!= HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            // Field order of the body: workspaceId, client, provideContext, httpStatus, the token
            // if any, xml, method. For workspace 12 with both flags F it starts
            // "workspaceId=12&client=" followed by the client id and
            // "&provideContext=F&httpStatus=F".
            postData.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            postData.Append(CLIENT + ConnectionParameters.GetClientId());
            postData.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            postData.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // CsfToken is appended as is, with no field name added here.
            if (!string.IsNullOrEmpty(this.CsfToken)) postData.Append(this.CsfToken);
            // The XML is URL encoded, like the group, tree, notes and freeze requests.
            postData.Append(XML_STRING + WebUtility.UrlEncode(p_request.Xml));
            postData.Append(METHOD + HTTPTransferMethod.DELETE.ToString());

            // The body is loaded before logging; the log shows what was sent, without the token.
            LoadBytes(postData.ToString());
            string logData = postData.ToString();
            // Every occurrence of the token text is cut from the logged copy only; the loaded
            // bytes keep it.
            if (!string.IsNullOrEmpty(this.CsfToken)) logData = logData.Replace(this.CsfToken, string.Empty);
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + logData, LogMessageType.APIRequest, LogMessagePriority.Low);
        }

        /// <summary>
        /// To Detect Smartmount Point, based on that GET URL will be populated.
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
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // LastIndexOf keeps the slash, so a configured value whose last segment is
                        // X gives "/X". A value with no slash makes LastIndexOf return -1, and
                        // Substring then throws.
                        string folderName = arcServerURL.Substring(arcServerURL.LastIndexOf("/"));
                        return assetLocationInfo.AssetAccessURL + folderName + this.m_url;
                    }
                    else
                        return this.BaseAddress + this.m_url;
                }
                else
                    return this.BaseAddress + this.m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new ContentDeleteResponse(); }
        }
    }
}
