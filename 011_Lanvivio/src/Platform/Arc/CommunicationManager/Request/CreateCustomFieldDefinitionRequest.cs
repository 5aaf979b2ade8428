/*
 * Builds the POST body that creates a custom field definition in one workspace, loads it into the
 * ARCRequest base and logs it. The HTTP verb is always POST, and the operation is named by a
 * method=CREATE form field, which is what separates this request from the delete request posting
 * to the same /workspaces/fieldDefinitions path. The reply is read into a
 * GetCustomFieldDefinitionResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class CreateCustomFieldDefinitionRequest : ARCRequest
    {

        private string UPDATE_WORKSPACE_FIELDDEF_URI = "/workspaces/fieldDefinitions";

        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        internal void CreateCustomFieldDefinition(RequestProperty p_request)
        {
            m_url = UPDATE_WORKSPACE_FIELDDEF_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Values other than T are forced to F on the caller's RequestProperty, so the body
            // always carries an explicit flag.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            // workspaceId is the first field, with no leading ampersand, so every later field can
            // start with &.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            // Gives method=CREATE, because the enum value's ToString returns its name.
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            if (!string.IsNullOrEmpty(CsfToken)) data.Append(CsfToken);
            // The xml field is always sent and URL encoded, so XML holding & or = stays one value.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // Written after LoadBytes; the CsfToken text is replaced with nothing so the token
            // does not show in the log.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetCustomFieldDefinitionResponse(); }
        }
    }
}
