/*
 * Builds the form body for a POST that updates a workspace's custom field definitions from
 * caller-supplied XML. UpdateCustomFieldDefinition forces the two flags on the caller's
 * RequestProperty to T or F, writes the workspace, client, flags, an UPDATE method value, the
 * token and the encoded XML, then passes the text to LoadBytes and logs it without the token. The
 * reply is parsed into a GetCustomFieldDefinitionResponse.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class UpdateCustomFieldDefinitionRequest : ARCRequest
    {
        #region Constants
        private string UPDATE_WORKSPACE_FIELDDEF_URI = "/workspaces/fieldDefinitions";
        private string WRKSPC_ID = "workspaceId=";
        private string EVENT_TYPE = "&entityType=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        #endregion Constants

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion Class level variables

        #region Constructor and main function

        internal void UpdateCustomFieldDefinition(RequestProperty p_request)
        {
            // Assigned rather than appended, so m_url holds just this path.
            m_url = UPDATE_WORKSPACE_FIELDDEF_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // Any value other than T is written back as F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Literal UPDATE, while the transfer set above is POST.
            data.Append(METHOD + "UPDATE");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is encoded and placed last so its ampersands and equals signs stay inside
            // the xml field.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());

            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Gets The URI for the API
        /// </summary>
        public override string URI
        {
            // Before UpdateCustomFieldDefinition runs, m_url is empty and this is BaseAddress
            // alone.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Gets the object of GetCustomFieldDefinitionResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.GetCustomFieldDefinitionResponse(); }
        }
        #endregion
    }
}
