/*
 * Builds the POST that fetches permissions on one folder of a workspace. Instead of reading flags
 * from a RequestProperty, it sends fixed ones: httpStatus=F, includeLPPermissions=T and
 * provideContext=T. PreparePermissionsRequest writes these pairs and an optional token into the
 * body, loads it and logs it without the token. The reply is parsed as a
 * GetContentPermissionedGroupsResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetPermissionsOnFolderRequest : ARCRequest
    {
        #region Local Variables
        private String GET_PERMISSIONS_ON_FOLDER_URL = "/workspaces/permissions/folders";
        private String FOLDERID = "folderId=";
        private String METHOD = "&method=GET"; 
        private String WORKSPACEID = "&workspaceId=";
        private String HTTPSTATUS = "&httpStatus=F";
        private String INCLUDEPERMISSIONS = "&includeLPPermissions=T";
        private String PROVIDECONTEXT = "&provideContext=T";
        private String CLIENT = "&client=";

        /// <summary>
        /// Appended to, so one instance serves one PreparePermissionsRequest call.
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public GetPermissionsOnFolderRequest()
        {
            // The verb is set in the constructor, so it is in place before
            // PreparePermissionsRequest runs.
            Method = HTTPTransferMethod.POST.ToString();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prepares the get permissions on folder request
        /// </summary>
        public void PreparePermissionsRequest(string workspaceId, string folderId)
        {
            m_url += GET_PERMISSIONS_ON_FOLDER_URL;
            // folderId opens the body, so it alone has no leading '&'. Both ids are inserted as
            // given, without encoding.
            data.Append(FOLDERID + folderId);
            data.Append(METHOD);
            data.Append(WORKSPACEID + workspaceId);
            data.Append(HTTPSTATUS);
            data.Append(INCLUDEPERMISSIONS);
            data.Append(PROVIDECONTEXT);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
           
            // The token is appended as it is.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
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
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetContentPermissionedGroupsResponse();
            }
        }
        #endregion
    }
}
