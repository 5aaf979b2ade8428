/*
 * Builds a POST request to the workspace entry endpoint. Callers set WorkspaceId, ReturnSplash and
 * ReturnContentDeclaration first, then call enterWorkspaceRequest. That call adds the endpoint
 * path, builds a form-style body of name=value pairs, passes it to LoadBytes and logs it. URI
 * joins BaseAddress with the stored path, so it names the endpoint only after
 * enterWorkspaceRequest has run. EmptyResponseObject supplies a fresh EnterWorkspaceResponse to
 * receive the reply.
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

	public class EnterWorkspaceRequest :ARCRequest
	{
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workspaceId = string.Empty;
        private EnterWorkspaceReturnFlag returnSplash;
        /// <summary>
        /// Defaults to Always, which GetEnterWorkspaceFlag sends as "A"; returnSplash has no
        /// initializer and starts at the enum's default value.
        /// </summary>
        private EnterWorkspaceReturnFlag returnContentDeclaration = EnterWorkspaceReturnFlag.Always;

        public EnterWorkspaceRequest()
        {
            // The transport verb is POST, while the body itself carries method=GET.
            Method = HTTPTransferMethod.POST.ToString();
        }		
		
		#region INTERNAL INTERFACE
        string WRKSPC_ID = "workspaceId=";
        string HTTP_STATUS = "&httpStatus=F";
        string CLIENT = "&client=";
        string METHOD = "&method=GET";
        string  RETURN_SPLASH = "&splashReturn=";
        string  RETURN_CONTENT_DECLARATION = "&contentDeclarationReturn=";
        string WORKSPACE_ENTRY_URI = "/workspaces/entry";
		/// <summary>
		/// Reads the properties set beforehand, so set them before calling. The call appends to
		/// m_url and data without clearing them, so a second call on the same instance repeats both
		/// the path and the body.
		/// </summary>
		internal void enterWorkspaceRequest()
		{
            this.m_url = this.m_url + WORKSPACE_ENTRY_URI;
            this.data.Append(WRKSPC_ID + this.workspaceId);
            this.data.Append(HTTP_STATUS);
            this.data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            this.data.Append(METHOD);
            this.data.Append(this.RETURN_SPLASH + this.GetEnterWorkspaceFlag(ReturnSplash));
            this.data.Append(this.RETURN_CONTENT_DECLARATION + this.GetEnterWorkspaceFlag(ReturnContentDeclaration));
            // The token is appended directly after the previous value, with no name or separator
            // added here, so any separator must be part of the token string itself.
            if (!string.IsNullOrEmpty(this.CsfToken))
                this.data.Append(this.CsfToken);
            this.LoadBytes(this.data.ToString());
            // The token is stripped only from the logged copy; the bytes already loaded still
            // contain it.
            string logData = string.IsNullOrEmpty(this.CsfToken) ? this.data.ToString() : this.data.ToString().Replace(this.CsfToken, string.Empty);
            ILCLogging.HandleLogging("API - " + this.m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Information, LogMessagePriority.Medium);
		}

        public string WorkspaceId 
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public EnterWorkspaceReturnFlag ReturnSplash
        {
            get { return returnSplash; }
            set { returnSplash = value; }
        }

          	

        /// <summary>
        /// Empty m_url before enterWorkspaceRequest runs, so this is then just BaseAddress.
        /// </summary>
        public override string URI
		{
			get
			{
                return this.BaseAddress + this.m_url; 
			}
		}

        /// <summary>
        /// Never gives "N", Only_When_Required gives "C", and any other value gives "A". For
        /// example, ReturnSplash = Never produces "&amp;splashReturn=N".
        /// </summary>
        private string GetEnterWorkspaceFlag(EnterWorkspaceReturnFlag enterWorkspaceReturnFlag)
        {
            string flag = "A"; //default
            if(enterWorkspaceReturnFlag == EnterWorkspaceReturnFlag.Never)
            {
                flag = "N";
            }
            else if(enterWorkspaceReturnFlag == EnterWorkspaceReturnFlag.Only_When_Required)
            {
                flag = "C";
            }
            return flag;
        }


        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new EnterWorkspaceResponse();
            }
        }

        public EnterWorkspaceReturnFlag ReturnContentDeclaration
        {
            get { return returnContentDeclaration; }
            set { returnContentDeclaration = value; }
        }

        
		#endregion
	}
}
