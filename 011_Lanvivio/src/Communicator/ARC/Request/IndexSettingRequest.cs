namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Linq;
    using System.Text;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Request object to handle Index Setting Call 
    /// </summary>
    internal class IndexSettingRequest : ARCRequest
    {
        /// <summary>
        /// Constant variable for storing Index setting Uri
        /// </summary>
        private string INDEX_SETTING_URI = "/workspaces/workspaceSettings";

        /// <summary>
        /// Constant Variable to store WorkspaceID
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        /// <summary>
        /// Constant Variable to store Client
        /// </summary>
        private string CLIENT = "&client=";

        /// <summary>
        /// Constant Variable to store provideContext
        /// </summary>
        private string PROVIDE_CONTEXT = "&provideContext=";

        /// <summary>
        /// Constant Variable to store HttpStatus
        /// </summary>
        private string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// Constant Variable to store Method Type
        /// </summary>
        private string METHOD = "&method=";

        /// <summary>
        /// Variable to store module specific Uri
        /// </summary>
        private string m_url = String.Empty;

        /// <summary>
        /// StringBuilder Object to store ARC Request Data
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Creating ARC Request body for Workspace Setting 
        /// <param name="p_request">Setting parameter to create ARC Request Body</param>
        /// </summary>
        internal void getIndexSettingRequest(RequestProperty p_request)
        {
            //Creating complete Uri 
            m_url += INDEX_SETTING_URI;

            //Setting Method Type
            this.Method = HTTPTransferMethod.POST.ToString();

            //defaltting the ProvideContext and HttpStatus if not specified explicitly
            if (p_request.ProvideContext != PROVIDECONTEXT.EXCLUDE) { p_request.ProvideContext = PROVIDECONTEXT.INCLUDE; }

            // Unlike ProvideContext, only an explicit INCLUDE keeps the status; anything else
            // becomes EXCLUDE. Both defaults are written back into the caller's p_request.
            if (p_request.HttpStatus != HTTPSTATUS.INCLUDE) { p_request.HttpStatus = HTTPSTATUS.EXCLUDE; }

            //Creating complete ARC Request Data        
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Always INCLUDE or EXCLUDE here because of the defaulting above.
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // CsfToken is appended as it is, with no key or separator added here.
                data.Append(CsfToken);
            }
            // Existing note says method must stay last in the body, so nothing may be appended
            // after it.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());            //This must be at last

            //Loadbytes for ARC Call
            this.LoadBytes(data.ToString());
            // The bytes are already loaded, so removing the token from this copy changes only what
            // is logged, never what is sent.
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData);

        }

        /// <summary>
        /// Overriding URI to get complete URI to perform ARC Call
        /// </summary>
        public override string URI
        {
            // Before getIndexSettingRequest runs, m_url is empty and this returns the base address
            // alone. Each call to that method appends the path again, so build once per instance.
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Overriding BaseAddress to provide base Uri as ARC CGL Url
        /// </summary>
        public override string BaseAddress
        {
            // Read from ConnectionParameters on every access, so a host or scheme change shows up
            // in the next URI read.
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        /// <summary>
        /// Overriding EmptyResponseObject to return Response Object for Index Settings
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.IndexSettingResponse();
            }
        }
    }
}
