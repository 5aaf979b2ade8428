/*
 * Builds a POST request to the settings endpoint for one setting category, with method GET in the
 * body. getSystemSettingRequest appends the path, writes the category, client, the caller's
 * status, the method and then the token, and loads and logs the body without the token. URI
 * reflects the path only after that call, and EmptyResponseObject returns a SystemSettingResponse.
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
    internal class SystemSettingRequest : ARCRequest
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
				return new SystemSettingResponse();
			}
		}
		#endregion

		#region INTERNAL INTERFACE
		
        private string SYSTEM_SETTING_URI = "/settings";
        private string SETTINGCATEGORY = "settingCategory=";
		private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        /// <summary>
        /// Appends to m_url and data without resetting them, so call it once per instance.
        /// </summary>
        internal void getSystemSettingRequest(RequestProperty p_request, string settingCategory)
		{
            this.m_url = this.m_url + SYSTEM_SETTING_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            // ToString on a string returns the same string; a null category throws here before any
            // body is loaded.
            this.data.Append(SETTINGCATEGORY + settingCategory.ToString());
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            // HttpStatus is sent exactly as the caller set it, without being forced to FULL or
            // FINAL.
            this.data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            this.data.Append(METHOD + HTTPTransferMethod.GET.ToString());

            // Here the token comes after the method field.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);
            
            this.LoadBytes(this.data.ToString());
            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
		#endregion
	}
}
