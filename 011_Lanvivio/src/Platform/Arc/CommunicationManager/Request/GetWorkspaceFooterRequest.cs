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
    /// GetWorkspaceFooterRequest: defines variables specific to ARC.svc call Get workspace footer
    /// <see cref="Lanvivio.Platform.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// </summary>
    internal class GetWorkspaceFooterRequest : ARCRequest
    {
        #region data variables
        /// <summary>
        /// Shares the footer path with the footer text update; "&amp;method=GET" selects a read.
        /// </summary>
        private string GET_FOOTER_URI = "/workspaces/footer";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        /// <summary>
        /// This method will return the Footer if the request user has permission, else it will throw an error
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
        ///             GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();
        ///             request.getWorkspaceFooter();
        ///             
        ///             //Execute
        ///             ARCResponse dhresult;
        ///             GetWorkspaceFooterResponse dhHydrated;
        ///             dhresult = ARCCommunicationManager.ExecuteRequest(request);
        ///             dhHydrated = (GetWorkspaceFooterResponse)ARCResponse.Response;
        ///             
        ///             //dhHydrated contains Workspace Footer or Errors upon success
        ///             //dhHydrated contains an Error upon errors
        ///          }
        ///     }
        /// }
        /// </code>
        /// </examples>
        internal void getWorkspaceFooter(RequestProperty p_request)
        {
            // Assigns the path rather than appending, so the URI stays one segment long.
            m_url = GET_FOOTER_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Normalises the caller's flags to explicit TRUE or FALSE before they are written into
            // the body.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Example body: "workspaceId=" plus id, "&client=" plus client id,
            // "&provideContext=FALSE&httpStatus=FALSE&method=GET" when the enums print that way,
            // then the token.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // LoadBytes takes the body as built so far; fields appended after this point would not
            // be sent.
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
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetWorkspaceFooterResponse();
            }
        }
    }
}
