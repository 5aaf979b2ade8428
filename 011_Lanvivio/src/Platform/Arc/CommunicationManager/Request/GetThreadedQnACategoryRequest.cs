/*
 * Prepares a POST to the Q&A category path whose body carries a fixed GET operation for a
 * workspace, asking for categories without actions. getThreadedQnACategoryRequest normalises the
 * context and status flags. It writes workspace, method, client, context, includeActions, status
 * and an optional token, then loads and logs the body. EmptyResponseObject returns a
 * GetQnACategoryResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using System.Web;
using System.Net.Sockets;
using Lanvivio.Common.Utilities.Logging;


namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class GetThreadedQnACategoryRequest : ARCRequest
    {
        //GetThreadedQnACategoryRequest.cs
        private string QNA_CATEGORY_URI = "/qa/category";

        /// <summary>
        /// Opens the body, hence no ampersand.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";

        private string PROVIDE_CONTEXT = "&provideContext=";

        private string HTTP_STATUS = "&httpStatus=";

        private string CLIENT = "&client=";

        /// <summary>
        /// The value is built in, so every request from this class sends includeActions=false.
        /// </summary>
        private string INCLUDE_ACTIONS = "&includeActions=false";

        /// <summary>
        /// The GET operation is built into the constant.
        /// </summary>
        private string METHOD = "&method=GET";

        private string m_url = string.Empty;

        private StringBuilder data = new StringBuilder();

        public GetThreadedQnACategoryRequest()
        {
        }

        internal void getThreadedQnACategoryRequest(RequestProperty p_request)
        {
            // Appended, so one call per instance.
            m_url += QNA_CATEGORY_URI;

            Method = HTTPTransferMethod.POST.ToString();

            // Non-True context becomes False; any status other than Success_With_Error becomes
            // Success_Without_Error.
            if (p_request.ProvideContext != PROVIDECONTEXT.True)
            {
                p_request.ProvideContext = PROVIDECONTEXT.False;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Success_With_Error)
            {
                p_request.HttpStatus = HTTPSTATUS.Success_Without_Error;
            }

            

            // Order is workspaceId, method, client, provideContext, includeActions, httpStatus,
            // then the optional token.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(METHOD);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(INCLUDE_ACTIONS);
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Added without a key, only when non-empty.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            LoadBytes(data.ToString());
           
            // Token text is cut from the logged copy only.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info, LogMessagePriority.Medium); 
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.GetQnACategoryResponse(); }
        }
        
    }
}
