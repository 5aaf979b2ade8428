/*
 * Builds, in its constructor, a POST request to the workspace entry endpoint whose body asks for
 * method CREATE. The body carries the given workspace id and URL-encoded XML. The constructor
 * stores the id and path, forces the caller's status to FULL or FINAL, loads the body and logs it
 * with the token removed. URI joins BaseAddress with the stored path, and EmptyResponseObject
 * returns a WorkspaceEntryDataResponse.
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
    public class GetWorkspaceEntryRequest : ARCRequest
	{
		#region PUBLIC VARIABLES
		private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workspaceId = string.Empty;
		#endregion

		public GetWorkspaceEntryRequest(string wsId, RequestProperty p_request)
		{
			workspaceId = wsId;
            this.m_url = this.m_url + WORKSPACE_ENTRY_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // This changes the caller's RequestProperty, not a copy: anything but FULL becomes
            // FINAL.
            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            // wsId is appended as given, without URL encoding.
            this.data.Append(WRKSPC_ID + wsId);
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            

            // Here the token sits between the status field and the xml field.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);

            this.data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            // The method is the literal text "CREATE" rather than an enum value.
            this.data.Append(METHOD + "CREATE");
            this.LoadBytes(this.data.ToString());
            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
		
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
				return new WorkspaceEntryDataResponse();
			}
		}
		#endregion

		#region INTERNAL METHODS
		#region PRIVATE CONSTANTS
		
        /// <summary>
        /// Instance field initializers run before the constructor body, so these values are already
        /// set when the constructor reads them, even though they are declared after it.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";       
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string SESSIONID = "&sessionId=";        
        private string METHOD = "&method=";       
        private string XML_STRING = "&xml=";
        private string WORKSPACE_ENTRY_URI = "/workspaces/entry";
		#endregion
		
		#region internal methods
		#endregion
		#endregion
	}
}
