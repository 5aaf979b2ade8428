/*
 * Fetches one document's entity data. Unlike most of these requests, it puts the fields into the
 * query string of m_url instead of loading them as body bytes. getArcMnADocumentRequest must run
 * before URI is read, since it stores the workspace id that URI uses to look up a smart mount
 * point, and it builds the path and query. URI then prefixes either the mount point's access URL
 * plus the last ArcServerURL segment or BaseAddress.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for get document entity Request.
    /// </summary>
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
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workSpaceID = string.Empty;

        public GetDocumentEntityRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }       

        /// <summary>
        /// p_includeActions is not written; includeActions is always F. p_provideContext,
        /// p_httpStatus and p_client must be non-null, since instance methods are called on them.
        /// </summary>
        internal void getArcMnADocumentRequest(int p_workspaceID, long p_documentID, string versionnos,
           string p_includeActions, string p_provideContext, string p_httpStatus, string p_client)
        {
            // Kept for URI's smart mount lookup.
            workSpaceID = p_workspaceID.ToString();
            //Setting default values (temp fix)
            if (p_provideContext.ToUpper().Trim() != "T")
                p_provideContext = "F";
            // The status defaults the other way from provideContext: any value that is not F after
            // trimming and upper-casing becomes T. A value that passes a check is sent as given,
            // so " f " goes out with its spaces and "t" stays lower case.
            if (p_httpStatus.ToUpper().Trim() != "F")
                p_httpStatus = "T";

            this.m_url += GET_DOCUMENT_URI;
            data.Append( WRKSPC_ID + p_workspaceID.ToString());
            data.Append(DOCUMENT_ID + p_documentID.ToString());
            data.Append(TYPE);
            // A version number is added only when one is given; otherwise the server picks the
            // document's default version.
            if (!String.IsNullOrEmpty(versionnos))
            {
                data.Append(VERSIONNUMBER + versionnos);
            }
            // For workspace 3, document 42 and no version, the query reads
            // "workspaceId=3&documentId=42&type=document&client=…", followed by provideContext,
            // httpStatus, method=GET and includeActions=F.
            data.Append(CLIENT + p_client.ToString());
            data.Append(PROVIDE_CONTEXT + p_provideContext.ToString());
            data.Append(HTTP_STATUS + p_httpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            data.Append(INCLUDEACTIONS + "F");
            if (!string.IsNullOrEmpty(this.CsfToken)) data.Append(this.CsfToken);
            
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.APIRequest, LogMessagePriority.Low);
            
            // Logging runs before this join, so the log shows the bare path and the fields
            // separately. From here m_url holds the path plus "?" plus the fields.
            this.m_url = this.m_url+ "?" + data.ToString();
        }
        /// <summary>
        /// To Detect Smartmount Point, based on that GET URL will be populated.
        /// </summary>
        public override string URI
        {
            get
            {
                // A null location, or one that is not a smart mount point, gives BaseAddress plus
                // m_url.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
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
            get { return new GetDocumentEntityResponse(); }
        }
    }
}
