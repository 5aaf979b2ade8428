/*
 * Packages the POST that creates a folder in a workspace. createFolderRequest resets the caller's
 * ProvideContext and HttpStatus to Default unless they are Full. It then writes the workspace id,
 * client id, both flags, an optional token and the URL-encoded xml into a form body, loads the
 * body with LoadBytes and logs it with the token removed. URI joins BaseAddress with the path the
 * method appended.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// CreateFolder Request
    /// </summary>
    internal class CreateFolderRequest : ARCRequest
    {
        #region Local Variables
        private String CREATE_FOLDER_URI = "/workspaces/folders";
        private String WRKSPC_ID = "workspaceId=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String CLIENT = "&client=";
        private String XML_STRING = "&xml=";

        /// <summary>
        /// Appended to by createFolderRequest, so one instance serves one call; calling it twice
        /// would double the path to "/workspaces/folders/workspaces/folders".
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for CreateFolder request
        /// </summary>
        public CreateFolderRequest()
        {
        }
        #endregion

        #region Methods
        #region Override
        /// <summary>
        /// Gets the Uri of the request
        /// </summary>
        public override string URI
        {
            get
            {
                // Reads m_url, so the address is complete only after createFolderRequest has run;
                // before that it is BaseAddress alone.
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Packages Create Folder request
        /// </summary>
        /// <param name="p_request">The request properties holding the workspace id, context and status flags and xml</param>
        internal void createFolderRequest(RequestProperty p_request)
        {
            m_url += CREATE_FOLDER_URI;
            Method = HTTPTransferMethod.POST.ToString();

            // A local builder, so the body starts empty on every call.
            StringBuilder data = new StringBuilder();
            // Anything but Full becomes Default, and the change is written back into the caller's
            // RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.Full)
            {
                p_request.ProvideContext = PROVIDECONTEXT.Default;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Full)
            {
                p_request.HttpStatus = HTTPSTATUS.Default;
            }

            // workspaceId opens the body without '&'; each later pair brings its own.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
      
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The xml comes last and is URL-encoded, so an '&' or '=' inside it cannot end the xml
            // field early.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
 
            LoadBytes(data.ToString());
            // The token is cut out of the logged body.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.EnableConsoleDebug, LogMessagePriority.Normal);
        }

        /// <summary>
        /// Empty flavor of the corresponding response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new CreateFolderResponse();
            }
        }
        #endregion
        #endregion
    }
}
