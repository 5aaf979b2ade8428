using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// The class defines the XML node for Web Service API URL and response data.
    /// </summary>
    public class GetCustomFieldDefinitionRequest : ARCRequest
    {
        private string GET_WORKSPACE_FIELDDEF_URI = "/workspaces/fieldDefinitions";
        private string WRKSPC_ID = "workspaceId=";
        private string EVENT_TYPE = "&entityType=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string INCLUDE_IN_USE = "&includeIsInUse=";        
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private bool includeInUse;

        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void getCustomFieldDefinitions(RequestProperty p_request)
        {
            // Assigned, so the path stays single even if the method runs again.
            m_url = GET_WORKSPACE_FIELDDEF_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Values other than Y become N, changing the caller's request object in place.
            if (p_request.ProvideContext != PROVIDECONTEXT.Y)
            {
                p_request.ProvideContext = PROVIDECONTEXT.N;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Y)
            {
                p_request.HttpStatus = HTTPSTATUS.N;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Operation GET is passed as a form field while the transport is POST.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            // IncludeInUse must be set before this call; the default false sends includeIsInUse=F,
            // and this field comes after the token.
            if (this.IncludeInUse)
            {
                data.Append(INCLUDE_IN_USE + "T");
            }
            else
            {
                data.Append(INCLUDE_IN_USE + "F");
            }
            LoadBytes(data.ToString());
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (String.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// Gets or sets IncludeInUse.
        /// When set, the in-use state of each field definition
        /// is requested in the same call.
        /// </summary>
        public bool IncludeInUse
        {
            get { return includeInUse; }
            set { includeInUse = value; }
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Return the GetCustomFieldDefinitionResponse class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                // Named in full to pick the Response namespace type.
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse();
            }
        }
    }
}
