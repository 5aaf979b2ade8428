using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.LongPaths;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// UpdateWorkspaceFooterImageRequest: defines variables specific to ARC.svc call Update Workspace Footer Image
    /// <see cref="Lanvivio.Communication.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// Lanvivio.Communication.ARC.CommunicationManager.Request
    /// </summary>
    internal class UpdateWorkspaceFooterImageRequest : ARCRequest
    {
        /// <summary>
        /// Written into the "method" form field; the HTTP verb itself is always POST.
        /// </summary>
        HTTPTransferMethod m_method;
        private string FOOTER_IMAGE_URI = "/workspaces/footer/footerImage";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// The method given here is sent to the service as the operation, for example
        /// "&amp;method=POST".
        /// </summary>
        public UpdateWorkspaceFooterImageRequest(HTTPTransferMethod method)
        { 
            m_method = method;
        }
        /// <summary>
        /// HTTP Method
        /// </summary>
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

        /// <summary>
        /// This method will return the updated Footer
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
        ///             UpdateWorkspaceFooterImageRequest request = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.POST);
        ///             request.UpdateWorkspaceFooterImage();
        ///             
        ///             //Execute
        ///             ARCResponse dhresult;
        ///             UpdateWorkspaceFooterImageResponse dhHydrated;
        ///             dhresult = ARCCommunicationManager.ExecuteRequest(request);
        ///             dhHydrated = (UpdateWorkspaceFooterImageResponse)ARCResponse.Response;
        ///             
        ///             //dhHydrated contains Recon Document or Errors upon success
        ///             //dhHydrated contains an Error upon errors
        ///          }
        ///     }
        /// }
        /// </code>
        /// </examples>
        internal void UpdateWorkspaceFooterImage(RequestProperty p_request)
        {
            // Appends to m_url; each of the three setup methods assumes a fresh instance.
            m_url += FOOTER_IMAGE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Field order: workspaceId, client, provideContext, httpStatus, method, token, xml.
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPMethod.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // The xml goes last in this variant and is URL-encoded into the form body.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));

            LoadBytes(data.ToString());

            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);
        }

        /// <summary>
        /// This method will return the updated Footer with a file (and optionally additional data)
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
        ///             UpdateWorkspaceFooterImageRequest request = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.POST);
        ///             request.UpdateWorkspaceFooterImage();
        ///             
        ///             //Execute
        ///             ARCResponse dhresult;
        ///             UpdateWorkspaceFooterImageResponse dhHydrated;
        ///             dhresult = ARCCommunicationManager.ExecuteRequest(request);
        ///             dhHydrated = (UpdateWorkspaceFooterImageResponse)ARCResponse.Response;
        ///             
        ///             //dhHydrated contains Recon Document or Errors upon success
        ///             //dhHydrated contains an Error upon errors
        ///          }
        ///     }
        /// }
        /// </code>
        /// </examples>
        internal void UpdateWorkspaceFooterImageWithAttachment(RequestProperty p_request)
        {
            // The attachment variant sends its fields in the query string and the xml in the
            // multipart body.
            m_url += FOOTER_IMAGE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // Here method comes before provideContext and httpStatus, unlike the plain variant.
            data.Append(METHOD + HTTPMethod.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The fields become a query string because the body carries multipart content; no
            // token is added in this variant.
            m_url = m_url + "?" + data.ToString();

            // Logs the raw xml, because data holds only the query fields.
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.CoreTrace, LogMessagePriority.Lowest);

            // Establish the attachment
            hasAttachment = true;
            // Opens the file given by FilePath; a missing path fails here before the boundary is
            // built.
            initFileStream(p_request.FilePath);
            // Boundary from the current tick count in hex, e.g. ticks 255 give 28 dashes then
            // "ff"; header, footer and content type must all use this same value.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            // Only the file name, not the full path, is placed in the multipart header.
            FileInfo fileInfo = new FileInfo(p_request.FilePath);
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, fileInfo.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            // The content type must name the same boundary used in FileHeaderData and
            // FileFooterData, or the server cannot split the parts.
            contentType = "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// This method will return the updated Footer with a file (and optionally additional data)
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
        ///             UpdateWorkspaceFooterImageRequest request = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.POST);
        ///             request.UpdateWorkspaceFooterImage();
        ///             
        ///             //Execute
        ///             ARCResponse dhresult;
        ///             UpdateWorkspaceFooterImageResponse dhHydrated;
        ///             dhresult = ARCCommunicationManager.ExecuteRequest(request);
        ///             dhHydrated = (UpdateWorkspaceFooterImageResponse)ARCResponse.Response;
        ///             
        ///             //dhHydrated contains Recon Document or Errors upon success
        ///             //dhHydrated contains an Error upon errors
        ///          }
        ///     }
        /// }
        /// </code>
        /// </examples>
        internal void UpdateWorkspaceFooterImageWithContentBytes(RequestProperty p_request, byte[] contentBytes)
        {
            // Same as the attachment variant, but the content comes from bytes already in memory
            // rather than from a file.
            m_url += FOOTER_IMAGE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD + HTTPMethod.ToString());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The fields go in the query string because the body holds the multipart content; no
            // token and no log line here.
            m_url = m_url + "?" + data.ToString();

            // Establish the file.
            hasContentBytes = true;
            setContentBytes(contentBytes);
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            // FileName is taken from the request because there is no file path to read a name
            // from.
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, p_request.FileName);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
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
                // Footer image updates use the footer text response type.
                return new Response.UpdateWorkspaceFooterTextResponse();
            }
        }
    }
}
