/*
 * Builds a POST request to the workspace sort-order endpoint. Its body asks for method CREATE and
 * carries a workspace id, context and status flags, and URL-encoded XML. getSortOrderCreateRequest
 * must run before URI is read, because it appends the endpoint path to m_url. It also normalizes
 * the caller's flags, loads the body bytes and logs the body with the token stripped.
 * EmptyResponseObject returns a GetSortOrderCreateResponse.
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
    internal class GetSortOrderCreateRequest : ARCRequest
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
		
		
		public override ARCResponse EmptyResponseObject
		{
			get
			{
				return new GetSortOrderCreateResponse();
			}
		}
		#endregion

		#region INTERNAL METHODS	
		#region PRIVATE CONSTANTS

        private string SORT_ORDER_URI = "/workspaces/sortOrder";
        private string WRKSPC_ID = "workspaceId=";
		private string CLIENT = "&client=" ;
        private string PROVIDE_CONTEXT = "&provideContext=";       
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
		#endregion
		
		#region internal methods
        /// <summary>
        /// Appends to m_url and data without resetting them, so it is meant to run once per
        /// instance.
        /// </summary>
        internal void getSortOrderCreateRequest(RequestProperty p_request)
		{
            this.m_url = this.m_url + SORT_ORDER_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // ProvideContext is reduced to YES or NO, and HttpStatus to FULL or FINAL. Both
            // assignments change the caller's RequestProperty, not a copy.
            if (p_request.ProvideContext != PROVIDECONTEXT.YES)
                p_request.ProvideContext = PROVIDECONTEXT.NO;

            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            this.data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The body's method value comes from HTTPTransferMethod.CREATE, while POST stays the
            // transport verb.
            this.data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            // URL-encoding keeps characters inside the XML from being read as field separators.
            this.data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));


            // The token goes after the xml field, appended with no separator of its own.
            if (!string.IsNullOrEmpty(this.CsfToken)) 
                this.data.Append(this.CsfToken);
            

            this.LoadBytes(this.data.ToString());

            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
		#endregion
		#endregion
	}
}
