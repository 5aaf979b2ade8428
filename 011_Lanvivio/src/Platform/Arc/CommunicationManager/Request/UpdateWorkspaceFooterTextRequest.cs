using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// UpdateWorkspaceFooterTextRequest: defines variables specific to ARC.svc call update workspace footer text.
    /// <see cref="Lanvivio.Communication.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// Lanvivio.Communication.ARC.CommunicationManager.Request
    /// </summary>
    internal class UpdateWorkspaceFooterTextRequest : ARCRequest
    {
        /// <summary>
        /// Sent as the "method" field, so the caller picks the operation through the constructor or
        /// the HTTPMethod property.
        /// </summary>
        HTTPTransferMethod m_method;
        public HTTPTransferMethod HTTPMethod
        {
            get
            {
                return this.m_method;
            }
            set
            {
                this.m_method = value;
            }
        }

        #region data variables
        private string GET_FOOTER_URI = "/workspaces/footer";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        public UpdateWorkspaceFooterTextRequest(HTTPTransferMethod method)
        { 
            m_method = method;
        }

        /// <summary>
        /// This method will return the updated Footer if the request user has permission, else it will throw an error
        /// Using content ticket 
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.ARC.CommunicationManager.Request;
        /// using Lanvivio.Platform.ARC.CommunicationManager;
        /// 
        /// namespace TestApp
        /// {
        ///     public class PermSetBOB
        ///     {
        ///         public static void Main()
        ///         {
        ///             //Set up request object
        ///             UpdateWorkspaceFooterTextRequest request = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.POST);
        ///             request.updateWorkspaceFooterText();
        ///             
        ///             //Execute
        ///             ARCResponse dhresult;
        ///             GetWorkspaceFooterTextResponse dhHydrated;
        ///             dhresult = ARCCommunicationManager.ExecuteRequest(request);
        ///             dhHydrated = (UpdateWorkspaceFooterTextResponse)ARCResponse.Response;
        ///             
        ///             //dhHydrated contains Workspace Footer or Errors upon success
        ///             //dhHydrated contains an Error upon errors
        ///          }
        ///     }
        /// }
        /// </code>
        /// </examples>
        internal void updateWorkspaceFooterText(RequestProperty p_request)
        {
            // Assigns the path, so repeated calls keep one path segment, but data keeps growing.
            m_url = GET_FOOTER_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any value other than TRUE becomes FALSE, so both flags are always sent explicitly;
            // this changes the caller's request object.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // workspaceId is first and has no ampersand; every later field starts with "&".
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // Example: with POST set in the constructor this appends "&method=POST".
            data.Append(METHOD + HTTPMethod.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
           
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            
            LoadBytes(data.ToString());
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
        /// Builds the appropriate empty response 
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.UpdateWorkspaceFooterTextResponse();
            }
        }
    }
}
