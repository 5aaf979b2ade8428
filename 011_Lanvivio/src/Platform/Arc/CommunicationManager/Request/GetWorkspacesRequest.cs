/*
 * Builds the request that lists workspaces. The caller sets CreateDocRight and
 * ReturnIndustryTemplateId, then calls getWorkspacesRequest. That method writes those flags, the
 * client id, a fixed method=GET and the context and status choices into a parameter string and
 * loads it as the body. The transport method is POST, and the operation is named inside the body.
 * URI appends the workspaces path to BaseAddress, which is rebuilt from the connection host name
 * and scheme on each read, and EmptyResponseObject supplies a fresh GetWorkspacesResponse.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// GetWorkspacesRequest: defines variables specific to ARC.svc call retrieve workspaces
    /// <see cref="Lanvivio.Platform.Arc.CommunicationManager.Request.ARCRequest"/>
    /// </summary>
    internal class GetWorkspacesRequest : ARCRequest
    {
        #region data variables
        private string WORKSAPCES_URI = "/workspaces";
        private string CREATE_DOC_RIGHT = "createDocRight=";
        private string RETURN_INDUSTRY_TEMPLATE_ID = "&returnIndustryTemplateId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=GET";
        
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// Both flags default to false and are read only inside getWorkspacesRequest, so set them
        /// before calling it.
        /// </summary>
        private bool createDocRight;

        public bool CreateDocRight
        {
            get { return createDocRight; }
            set { createDocRight = value; }
        }

        private bool returnIndustryTemplateId;

        public bool ReturnIndustryTemplateId
        {
            get { return returnIndustryTemplateId; }
            set { returnIndustryTemplateId = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkspacesRequest"/> class.
        /// </summary>
        public GetWorkspacesRequest()
        {
        }
        
        /// <summary>
        /// Gets the workspaces request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        internal void getWorkspacesRequest(RequestProperty p_request)
        {
            m_url += WORKSAPCES_URI;
            Method = HTTPTransferMethod.POST.ToString();
            
            // Anything but TRUE is forced to FALSE on the caller's RequestProperty, so the values
            // sent below are one of those two.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Booleans are sent as T or F. For example, CreateDocRight true and
            // ReturnIndustryTemplateId false give createDocRight=T&returnIndustryTemplateId=F.
            // This pair opens the string, which is why CREATE_DOC_RIGHT has no leading ampersand.
            if (CreateDocRight)
            {
                data.Append(CREATE_DOC_RIGHT + "T");
            }
            else
            {
                data.Append(CREATE_DOC_RIGHT + "F");
            }

            if (ReturnIndustryTemplateId)
            {
                data.Append(RETURN_INDUSTRY_TEMPLATE_ID + "T");
            }
            else
            {
                data.Append(RETURN_INDUSTRY_TEMPLATE_ID + "F");
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // METHOD already holds the whole method=GET pair, so nothing is appended after it.
            data.Append(METHOD);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The token goes on unchanged, with no separator added, and is removed from the logged
            // text.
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
                // Computed on each read from ConnectionParameters, so a changed host name or
                // scheme shows up in the next URI.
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
                return new GetWorkspacesResponse();
            }
        }
    }
}
