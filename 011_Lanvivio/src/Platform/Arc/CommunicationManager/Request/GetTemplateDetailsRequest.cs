using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// GetTemplateDetailsRequest: defines variables specific to ARC.svc call get template details
    /// <see cref="Lanvivio.Platform.Arc.CommunicationManager.Request.ARCRequest"/>
    /// </summary>
    internal class GetTemplateDetailsRequest : ARCRequest
    {
        #region data variables
        /// <summary>
        /// Template details are fetched by a workspace id, sent under the workspaceId field name.
        /// </summary>
        private string GET_TEMPLATE_DETAILS_URI = "/templates/templateDetails";
        private string TEMPLATE_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GetTemplateDetailsRequest"/> class.
        /// </summary>
        public GetTemplateDetailsRequest()
        {
        }

        /// <summary>
        /// Sets up the template details request for the template held in the request's workspace id
        /// </summary>
        internal void getTemplateDetailsRequest(RequestProperty p_request)
        {
            // Assigns rather than appends, so the path stays correct if the method runs twice,
            // though data still accumulates.
            m_url = GET_TEMPLATE_DETAILS_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext other than TRUE is normalised to FALSE so the field is always
            // sent with an explicit value; the caller's object is changed.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // The body starts with workspaceId and no ampersand; every later field begins with
            // "&".
            data.Append(TEMPLATE_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The operation travels as "&method=GET" even though the verb is POST.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // Custom Logging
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
        /// ARC Base URL, retrieved from the config files
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        /// <summary>
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetTemplateDetailsResponse();
            }
        }
    }
}
