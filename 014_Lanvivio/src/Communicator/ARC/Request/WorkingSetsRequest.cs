/*
 * Builds a POST request to the working sets endpoint for one WorkingSetType, with method GET and
 * includeActions=T in the body. GetWorkingSetsRequest appends the path and normalizes the caller's
 * context and status flags. It writes the fields, then the token, and loads and logs the body
 * without the token. URI reflects the path only after that call, and EmptyResponseObject returns a
 * WorkingSetsResponse.
 */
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
    internal class WorkingSetsRequest : ARCRequest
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
				return new WorkingSetsResponse();
			}
		}
		#endregion

		#region INTERNAL INTERFACE
        
        private string WORKINGSETS_URI = "/workingsets";
        private string WORKING_SET_TYPE = "workingSetType=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";       
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string INCLUDEACTIONS = "&includeActions=";

		

		/// <summary>
		/// Appends to m_url and data without resetting them, so call it once per instance.
		/// </summary>
		internal void GetWorkingSetsRequest(RequestProperty p_request, WorkingSetType workingSetType)
		{
            this.m_url = this.m_url + WORKINGSETS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // The caller's flags are rewritten in place: context becomes YES or NO, and status
            // becomes FULL or FINAL.
            if (p_request.ProvideContext != PROVIDECONTEXT.YES)
                p_request.ProvideContext = PROVIDECONTEXT.NO;

            if (p_request.HttpStatus != HTTPSTATUS.FULL)
                p_request.HttpStatus = HTTPSTATUS.FINAL;

            // Enum ToString writes the member's name, so the server receives "workingSetType="
            // followed by that name.
            this.data.Append(WORKING_SET_TYPE + workingSetType.ToString());
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            this.data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // includeActions is always sent as "T" by this builder.
            this.data.Append(INCLUDEACTIONS + "T");

            // The token comes last, after includeActions, with no separator added here.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);
            
            this.LoadBytes(this.data.ToString());
            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
		#endregion 
	}
}
