/*
 * Builds the POST body that lists the top-level folders of a workspace, with actions and full
 * paths, for loading a folder tree on demand. The constructor sets POST, and
 * PrepareLazyLoadRequest then sets the path and loads the body. After that, URI and the
 * GetFolderEntityResponce reply object are used.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using System.Text;
    using System;

    public class LazyLoadGetTopLevelFoldersRequest : ARCRequest
    {
        private string GET_TOP_LEVEL_FOLDERS_URL = "/workspaces/folders/items";
        private string WORKSPACEID = "workspaceId=";
        private string METHOD = "&method=GET";
        private string INCLUDEACTIONS = "&includeActions=T";
        private string CLIENT = "&client=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string TYPE = "&type=FOLDER";
        private string INCLUDEFULLPATH = "&includeFullPath=T";
        
        private string m_url = string.Empty;
        StringBuilder data = new StringBuilder();

        public LazyLoadGetTopLevelFoldersRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }
        
        /// <summary>
        /// Every flag is fixed, and only the workspace id and client id vary. For workspace 42 the
        /// body starts workspaceId=42&amp;method=GET&amp;includeActions=T. m_url is appended to, so
        /// call this once per instance.
        /// </summary>
        public void PrepareLazyLoadRequest(string workspaceId)
        {
            m_url = m_url + GET_TOP_LEVEL_FOLDERS_URL;
            data.Append(WORKSPACEID + workspaceId);            
            data.Append(METHOD);
            data.Append(INCLUDEACTIONS);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTPSTATUS);
            data.Append(TYPE);
            data.Append(INCLUDEFULLPATH);

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            this.LoadBytes(data.ToString());
            // The logged copy has the CSF token removed, while the bytes sent keep it.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.API_DETAIL, LogMessagePriority.VERY_LOW);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetFolderEntityResponce();
            }
        }
    }
}
