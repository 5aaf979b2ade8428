/*
 * Builds a POST request to the workspace settings endpoint for one workspace id, with method GET
 * in the body. BaseAddress is overridden to the CGL service URL built from the connection's ARC
 * host name and URL scheme, so the request goes there. getIndexSettingRequest adds the path,
 * normalizes the caller's flags, writes the fields, token and method, loads the bytes and logs the
 * body without the token. EmptyResponseObject returns an IndexSettingResponse.
 */
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Text;
    using System.Web;
    using msxml;
    using GeneratedCode;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.Utilities;
    internal class IndexSettingRequest : ARCRequest
	{
		#region PUBLIC VARIABLES
		private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
		#endregion

		#region PUBLIC PROPERTIES
		public override string URI
		{
			get
			{
                return this.BaseAddress + this.m_url; 
			}
		}

        /// <summary>
        /// Because URI concatenates this with m_url, the override also redirects URI. The value is
        /// recomputed from the connection parameters on every read.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                return Lanvivio.Common.Utilities.CommonUtilities.GetCGLServiceURL
                    (Common.BusinessObject.ConnectionParameters.ArcHostName
                    , Common.BusinessObject.ConnectionParameters.UrlScheme);
            }
        }
		
		public override ARCResponse EmptyResponseObject
		{
			get
			{
				return new IndexSettingResponse();
			}
		}
		#endregion

		#region INTERNAL METHODS
        
        private string INDEX_SETTING_URI = "/workspaces/workspaceSettings";
        private string WRKSPC_ID = "workspaceId=";
		private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";      
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

		/// <summary>
		/// Appends to m_url and data without clearing them, so call it once per instance.
		/// </summary>
		internal void getIndexSettingRequest(RequestProperty p_request)
		{
            this.m_url = this.m_url + INDEX_SETTING_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Both flags are rewritten on the caller's object: context becomes YES or NO, and
            // status becomes FULL or FINAL.
            if (p_request.ProvideContext != PROVIDECONTEXT.YES)
                p_request.ProvideContext = PROVIDECONTEXT.NO;

            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            this.data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            

            // The token is inserted before the method field, so method=GET ends the body.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);
            
            this.data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            this.LoadBytes(this.data.ToString());
            // The token is stripped only from the logged copy; the loaded bytes still include it.
            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
		#endregion		
	}
}
