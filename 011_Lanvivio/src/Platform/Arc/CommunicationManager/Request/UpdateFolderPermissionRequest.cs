/*
 * Builds the form body for a POST that sets permissions on workspace folders from caller-supplied
 * XML. UpdateFolderPermission forces the context and status flags on the caller's RequestProperty
 * to T or F, writes workspace, client, flags, encoded XML and a CREATE method value, appends the
 * token last and passes the text to LoadBytes. The reply is parsed into the same
 * ContentPermissionUpdateResponse type that the document permission request uses.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary> Summary description for UpdateFolderPermissionRequest.
    /// Builds the request that updates the permissions of workspace folders.
    /// </summary>
    public class UpdateFolderPermissionRequest : ARCRequest
    {

        #region Constants
        private string UPDATE_FOLDER_PERMISSION_URI = "/workspaces/permissions/folders";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        #endregion Constants

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion Class level variables

        #region Constructor and main function

        public UpdateFolderPermissionRequest()
        {

        }

        /// <summary>
        /// method to create an outbound UpdateFolderPermissionRequest to the Platform Server
        /// </summary>
        internal void UpdateFolderPermission(RequestProperty p_request)
        {

            m_url += UPDATE_FOLDER_PERMISSION_URI;


            // Any value other than T is saved back as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            // The transfer is POST; the CREATE value travels in the body.
            Method = HTTPTransferMethod.POST.ToString();

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // HttpUtility.UrlEncode keeps the XML inside one field; for instance a space becomes +
            // and < becomes %3c.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // Implicit ToString on HTTPTransferMethod.CREATE; unlike the document permission
            // request, no overwrite switch is sent.
            data.Append(METHOD + HTTPTransferMethod.CREATE);
            // The token is the final pair and is skipped when empty.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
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
            // Before UpdateFolderPermission runs, m_url is empty, so this is BaseAddress alone.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the object of ContentPermissionUpdateResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.ContentPermissionUpdateResponse(); }
        }
        #endregion Properties
    }
}
