/*
 * Builds the form body for a POST that sets document permissions in one workspace, always sending
 * overwritePermissions as T. UpdateDocumentPermission forces the context and status flags on the
 * caller's RequestProperty to T or F, writes workspace, the fixed overwrite switch, client, flags,
 * encoded XML and an UPDATE method value, then appends the token and passes the text to LoadBytes.
 * The logged copy has the token text removed.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This request class encapsulates the method(s) to call from the platform server.
    /// The class extends ARCRequest class
    /// </summary>
    public class UpdateDocumentPermissionRequest : ARCRequest
    {
        #region Constants

        private string UPDATE_DOCUMENT_PERMISSION_URI = "/workspaces/permissions";
        private string WRKSPC_ID = "workspaceId=";
        /// <summary>
        /// The value T is built into the constant, so every request sends it and callers cannot
        /// turn it off.
        /// </summary>
        private string OVERWRITE_PERMISSIONS = "&overwritePermissions=T";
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

        internal void UpdateDocumentPermission(RequestProperty p_request)
        {
            m_url += UPDATE_DOCUMENT_PERMISSION_URI;


            // Any value other than T is saved back on the caller's object as F.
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
            data.Append(OVERWRITE_PERMISSIONS);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // Concatenation calls ToString on HTTPTransferMethod.UPDATE implicitly, like the
            // explicit calls in the other builders.
            data.Append(METHOD + HTTPTransferMethod.UPDATE);
            // Here the token is the last pair, after the XML and the method.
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
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the object of ContentPermissionUpdateResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            // Same response type as the folder permission request.
            get { return new CommunicationManager.Response.ContentPermissionUpdateResponse(); }
        }

        #endregion Properties
    }
}
