using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// <see cref="UpdateWorkspaceDataRequest">ARCRequest</see> <br />
    /// Inherits: <see cref="Lanvivio.CommunicationManager.Request.ARCRequest">ARCRequest</see> <br />
    /// Implements: <see cref="Lanvivio.CommunicationManager.Request.ARCRequest.URI">URI</see> <br />
    /// ARC.CommunicationManager.Request
    /// </summary>
    public class UpdateWorkspaceDataRequest : ARCRequest
    {
        #region data variables
        /// <summary>
        /// The workspace update posts to the same "/workspaces" path as the workspace list; the
        /// method field tells them apart.
        /// </summary>
        private const string WORKSPACE_CREATE_URI = "/workspaces";
        private const string CLIENT = "client=";
        private const string WORKSPACE_ID = "&workspaceId=";
        private const string HTTP_STATUS = "&httpStatus=";
        /// <summary>
        /// Declared but unused; the method field is written as the literal "&amp;method=UPDATE"
        /// below.
        /// </summary>
        private const string METHOD = "&method=";
        private const string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateWorkspaceDataRequest"/> class.
        /// </summary>
        public UpdateWorkspaceDataRequest()
        {
           
        }
        /// <summary>
        /// Sets up the update workspace data request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        public void PrepareUpdateWorkspaceDataRequest(string workspaceId, RequestProperty p_request)
        {
            // Appends to m_url; set up one request per instance.
            m_url += WORKSPACE_CREATE_URI;
            
            Method = HTTPTransferMethod.POST.ToString();
            // Only HttpStatus is normalised; provideContext is never sent by this request.
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // workspaceId is passed as a separate argument and is not taken from p_request.
            data.Append(WORKSPACE_ID + workspaceId);

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
         
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            

            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Field order: client, workspaceId, xml, httpStatus, method, token.
            data.Append("&method=UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);

        }

        /// <summary>
        /// ARC Request Method.  This particular Request uses the POST method
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.UpdateWorkspaceDataResponse();
            }
        }
    }
}
