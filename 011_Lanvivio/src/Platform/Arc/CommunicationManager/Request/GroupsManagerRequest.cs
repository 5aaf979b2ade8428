using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This request class encapsulates the method(s) to call from the platform server.
    /// The class extends ARCRequest class
    /// </summary>
    internal class GroupsManagerRequest : ARCRequest
    {
        #region Constants
        /// <summary>
        /// Posts group changes as URL-encoded XML to a separate service host, which BaseAddress
        /// overrides below.
        /// </summary>
        private String USER_MANAGER_URI = "/workspaces/groups";
        /// <summary>
        /// This is the first field, so it has no leading ampersand.
        /// </summary>
        private String METHOD = "method=";
        private String XML_STRING = "&xml=";
        #endregion Constants

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion Class level variables

        internal void groupsManagerRequest(RequestProperty p_request)
        {
            // The path is appended with +=, so calling this twice on one instance doubles both the
            // path and the query.
            m_url += USER_MANAGER_URI;
            // The query string rides on the URL while the fields go in the body.
            m_url += "?sendNewErrorCode=T";
            Method = HTTPTransferMethod.POST.ToString();

            data.Append(METHOD + "update");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is URL-encoded so that ampersands and equals signs in it cannot split the
            // form fields.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());

            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);
        }
     #region Properties

        /// <summary>
        /// Get the URI for the API
        /// </summary>
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the server base URL for groups manager.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                // The host is computed on every access, so changes to the connection parameters
                // take effect on the next URI read.
                string gwServerUrl = CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
                return gwServerUrl;
            }
        }

        /// <summary>
        /// Get the object of GroupsManagerResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.GroupsManagerResponse(); }
        }
        #endregion Properties
    }
}
