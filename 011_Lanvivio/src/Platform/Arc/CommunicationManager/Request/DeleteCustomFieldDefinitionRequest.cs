/*
 * Builds the POST body that deletes custom field definitions in one workspace, loads it into the
 * ARCRequest base and logs it. It posts to the same /workspaces/fieldDefinitions path as the
 * create request, and the method=DELETE form field names the operation.
 * deleteCustomFieldDefinitionRequest has to run before URI is read, since it sets m_url, and the
 * reply is read into a DeleteCustomFieldDefinitionResponse.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class DeleteCustomFieldDefinitionRequest : ARCRequest
    {
        private string GET_WORKSPACE_FIELDDEF_URI = "/workspaces/fieldDefinitions";

        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string WRKSPC_ID = "workspaceId=";
        private string EVENT_TYPE = "&entityType=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        internal void deleteCustomFieldDefinitionRequest(RequestProperty p_request)
        {
            m_url = GET_WORKSPACE_FIELDDEF_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything but T is rewritten to F on the caller's RequestProperty, so both flags are
            // sent as T or F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            // The first field, with no leading ampersand; each later fragment supplies its own &.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            // The enum name, DELETE, becomes the method field while the HTTP verb stays POST.
            data.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            // Unlike the create request, the xml field is optional: a null or empty Xml sends no
            // xml field at all, and otherwise the XML is URL encoded.
            if (!string.IsNullOrEmpty(p_request.Xml))
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));


            LoadBytes(data.ToString());
            // Logged after LoadBytes, from the same body text but with the CsfToken text removed.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new DeleteCustomFieldDefinitionResponse(); }
        }
    }
}
