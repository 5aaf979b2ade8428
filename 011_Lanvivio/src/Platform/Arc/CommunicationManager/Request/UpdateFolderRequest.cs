/*
 * Builds the form body for a POST that updates workspace folders from caller-supplied XML.
 * updateFolderRequest writes workspace, client, the context and status flags, the token, the
 * encoded XML and a PUT method value, passes the text to LoadBytes and logs it without the token.
 * The reply is parsed into an UpdateFolderResponse.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary> Summary description for UpdateFolderRequest.
    /// Builds the request that updates workspace folders.
    /// </summary>
    internal class UpdateFolderRequest : ARCRequest
    {
        #region Constants
        private string UPDATE_FOLDER_URI = "/workspaces/folders";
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

        public UpdateFolderRequest()
        {

        }

        /// <summary>
        /// method to create an outbound UpdateFolderRequest to the Platform Server
        /// </summary>
        internal void updateFolderRequest(RequestProperty p_request)
        {
            m_url += UPDATE_FOLDER_URI;

            Method = HTTPTransferMethod.POST.ToString();

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // The flags are written as the caller set them; this builder does not force them to T
            // or F as the others here do.
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // Encoded with HttpUtility.UrlEncode, so for instance an ampersand becomes %26 and
            // stays inside the xml field.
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
            // An empty m_url before updateFolderRequest runs leaves just BaseAddress.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the object of UpdateFolderResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            // A new empty response object on every read.
            get { return new CommunicationManager.Response.UpdateFolderResponse(); }
        }
        #endregion Properties

    }
}
