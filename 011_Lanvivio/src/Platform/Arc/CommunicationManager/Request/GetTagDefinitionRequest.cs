/*
 * Packages a POST to the collections path of one workspace, with method=GET carried in the form
 * body. getTagDefinitions resets the caller's ProvideContext and HttpStatus to Default unless they
 * are Full. It writes the workspace id, client id, flags and an optional token, loads them with
 * LoadBytes and logs the body without the token. The reply is parsed as a
 * GetTagDefinitionResponse.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{

    public class GetTagDefinitionRequest : ARCRequest
    {
        #region Local variables
        private string GET_WORKSPACE_TAG_URI = "/workspaces/collections";

        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method="; 

        private string m_url = string.Empty;
        /// <summary>
        /// Not cleared between calls, so a second getTagDefinitions call would add its pairs after
        /// the first call's.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        #endregion
        #region Constructor

        public GetTagDefinitionRequest()
        { 
        }

        #endregion

        #region Packaging Request

        /// <summary>
        /// Packages Get TagDefinition request
        /// </summary>
        /// <param name="p_request">The request properties holding the workspace id, context and status flags</param>
        internal void getTagDefinitions(RequestProperty p_request)
        {  
            // Assigned rather than appended, so the path does not grow on a repeated call.
            m_url = GET_WORKSPACE_TAG_URI;
            // The HTTP verb is POST; GET is sent as the method pair below.
            Method = HTTPTransferMethod.POST.ToString();


            // Anything but Full becomes Default, and the caller's object keeps the change.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId is first and alone lacks a leading '&'.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(  CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Enum ToString gives "GET", so this pair reads "&method=GET".
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended without an added separator.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The token is removed from the logged text.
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
                return new GetTagDefinitionResponse();
            }
        }
        #endregion
    }
}
