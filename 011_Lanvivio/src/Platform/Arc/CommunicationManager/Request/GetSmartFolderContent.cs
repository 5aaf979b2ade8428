/*
 * Builds the POST body that lists the document items in a smart folder of a workspace. The caller
 * sets WorkspaceId and SmartFolderType, and UsePrivoNo if needed, then calls
 * getSmartFolderContent, which fixes the path and loads the body. URI joins BaseAddress, whose
 * override picks the host, with that path. Replies are read into a GetDocumentResponse.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Common;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System;
    using System.Text;

    internal class GetSmartFolderContent : ARCRequest
    {
        private string GET_SMART_FOLDER_URI = "/workspaces/smartfolders/items";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "provideContext=T";
        private string HTTP_STATUS = "&httpStatus=F";
        private string INCLUDE_ACTIONS = "&includeActions=F";
        private string METHOD = "&method=GET";
        private string WRKSPC_ID = "&workspaceId=";
        private string ENTITY_TYPE = "&entityType=DOCUMENT";
        private string SMART_FOLDER_ID = "&smartfolderId=";
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        public GetSmartFolderContent()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Reads workspaceId and smartFolderType as they stand at call time, so set them first. The
        /// smart folder id is the enum's integer value, so a member with value 3 yields
        /// &amp;smartfolderId=3. The body opens with provideContext=T, which has no leading
        /// ampersand. A null workspaceId adds nothing after &amp;workspaceId=. m_url is appended
        /// to, so call this once per instance.
        /// </summary>
        public void getSmartFolderContent()
        {
            m_url = m_url + GET_SMART_FOLDER_URI;
            data.Append(PROVIDE_CONTEXT);
            data.Append(SMART_FOLDER_ID + (int)smartFolderType);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(WRKSPC_ID + workspaceId);
            data.Append(HTTP_STATUS);
            data.Append(METHOD);
            data.Append(INCLUDE_ACTIONS);
            data.Append(ENTITY_TYPE);
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // The bytes sent keep the CSF token, while the logged copy has it removed.
            this.LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        private string workspaceId;
        public string WorkspaceId
        {
            get
            { return workspaceId; }
            set { workspaceId = value; }
        }

        private SmartFolderType smartFolderType;
        public SmartFolderType SmartFolderType
        {
            get
            { return smartFolderType; }
            set { smartFolderType = value; }
        }

        /// <summary>
        /// Defaults to false, so unless a caller sets it the request goes to the service URL built
        /// from the connection parameters.
        /// </summary>
        private bool usePrivoNo;
        public bool UsePrivoNo
        {
            get { return usePrivoNo; }
            set { usePrivoNo = value; }
        }

        public override string URI
        {
            // BaseAddress here resolves through this class's own override, so the host follows
            // UsePrivoNo.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// When UsePrivoNo is false, the request goes to the service URL built from the host
        /// name and scheme in the connection parameters instead of the inherited base address. The
        /// URI getter reads this override, so the switch applies at send time.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                if (usePrivoNo)
                {
                    return base.BaseAddress;
                }
                else
                {
                   return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
                }
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDocumentResponse();
            }
        }
    }
}
