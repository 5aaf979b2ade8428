/*
 * Builds a POST request to the users endpoint for one user id, with method=GET and a fixed
 * httpStatus of F in the body. Callers set UserId, then call getUserProfileData, which appends the
 * path, builds and loads the body, and logs it without the token. URI reflects the path only after
 * that call. EmptyResponseObject returns a GetUserProfileResponse.
 */
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Text;
    using System.Web;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.Utilities;

    public class GetUserProfileData : ARCRequest
    {
        private string USER_PROFILE_URI = "/users";
        private string CLIENT = "&client=";
        private string HTTP_STATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        private string USER_ID = "userId=";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        private string userId = string.Empty;

        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        public GetUserProfileData()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }		
		
		#region INTERNAL INTERFACE
		/// <summary>
		/// Appends to m_url and data without resetting them, so call it once, after UserId is set.
		/// </summary>
		internal void getUserProfileData()
		{
            this.m_url = this.m_url + USER_PROFILE_URI;
            // userId is sent as given, without URL encoding; if it was never set the body starts
            // with "userId=" and an empty value.
            this.data.Append(USER_ID + this.userId);
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(HTTP_STATUS);
            this.data.Append(METHOD);
            
            // The token is added after the method field, with no separator of its own.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);
            
            this.LoadBytes(this.data.ToString());

            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}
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
				return new GetUserProfileResponse();
			}
		}
		#endregion		
	}
}
