/*
 * Builds the form-encoded POST that creates a workspace from the caller's XML.
 * PrepareCreateWorkspaceRequest must run before URI is read: it sets the path, fills and loads the
 * body, then logs the body without the CsfToken. URI prepends BaseAddress to the path, and replies
 * go to CreateWorkspaceResponse.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateWorkspaceRequest : ARCRequest
    {
        #region private member variables
        private const string WORKSPACE_CREATE_URI = "/workspaces";
        private const string CLIENT = "client=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";

        /// <summary>
        /// URL to be hit 
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// Url string builder
        /// </summary>
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor 
        public CreateWorkspaceRequest()
        {
        }
        /// <summary>
        /// Prepares the create workspace request
        /// </summary>
        /// <param name="p_request"></param>
        public void PrepareCreateWorkspaceRequest(RequestProperty p_request)
        {
            // m_url and data are appended to, not reset, and until this runs URI returns
            // BaseAddress alone.
            m_url += WORKSPACE_CREATE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any HttpStatus other than TRUE is written back to the caller's object as FALSE.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Only the XML is URL-encoded; the client id and status are appended as they are.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append("&method=CREATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The body is loaded before logging, so the token removal below affects only the log
            // text.
            LoadBytes(data.ToString());

            // Creating the request
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Debug, LogMessagePriority.Essential);
        }
        #endregion

        #region Public member functions
        /// <summary>
        /// Build the create workspace request URL
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Get a new Create Workspace Response object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CreateWorkspaceResponse(); }
        }
        #endregion
    }
}
