/*
 * Packages a POST to the categories path of one workspace, with method=GET carried in the form
 * body. getQnACategoryRequest resets the caller's ProvideContext and HttpStatus to Default unless
 * they are Full. It then writes the workspace id, method, client id and flags, adds an optional
 * token, loads the body with LoadBytes and logs it without the token. URI joins BaseAddress with
 * the appended path.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// 
    /// This class is for preparing get QnA request.. 
    /// 
    /// Since: 4.4.6
    /// </summary>
    internal class GetQnACategoryRequest : ARCRequest
    {
        #region Local variables
        private String QNA_CATEGORY_URI = "/workspaces/categories";
        private String WRKSPC_ID = "workspaceId=";
        private String PROVIDE_CONTEXT = "&provideContext=";
        private String HTTP_STATUS = "&httpStatus=";
        private String CLIENT = "&client=";
        private String METHOD = "&method=GET"; 

        /// <summary>
        /// Appended to, so a second call on one instance would give
        /// "/workspaces/categories/workspaces/categories".
        /// </summary>
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        /// <summary>
        /// constructor to get QnA cat request
        /// </summary>
        public GetQnACategoryRequest()
        {
        }
        #endregion
        #region Packaging Request

        /// <summary>
        /// Call once per instance, before URI is read; p_request's flags are changed in place.
        /// </summary>
        internal void getQnACategoryRequest(RequestProperty p_request)
        {                   
            m_url += QNA_CATEGORY_URI;
            // POST is the HTTP verb; GET travels as the method pair in the body.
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

            // workspaceId opens the body without '&', and every later pair carries its own.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(METHOD);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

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
                return new GetQnACategoryResponse();
            }
        }
        #endregion
    }
}
