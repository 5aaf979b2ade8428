/*
 * Builds a request that downloads one workspace attachment. The caller sets AttachmentId and
 * ImageType, then calls getWorkspaceFooterImage. That method writes these values and the
 * RequestProperty fields into a form-encoded parameter string, loads it as the body and marks the
 * request as a content download. URI joins the inherited BaseAddress with the file path, and
 * EmptyResponseObject supplies the response type the result is read into.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// GetWorkspaceFooterImageRequest: defines variables specific to ARC.svc call Get Workspace FOoter Image.
    /// <see cref="Lanvivio.Platform.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// </summary>
    internal class GetWorkspaceFooterImageRequest : ARCRequest
    {
        #region data variables
        private string GET_FILE_URI = "/workspaces/file";
        private string WRKSPC_ID = "workspaceId=";
        private string ATTACH_ID = "&attachmentId=";
        private string TYPE = "&type=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Read only when the request is built, so set it before calling getWorkspaceFooterImage;
        /// otherwise the attachmentId parameter goes out with an empty value.
        /// </summary>
        private string attachmentId;

        public string AttachmentId
        {
            get { return attachmentId; }
            set { attachmentId = value; }
        }

        /// <summary>
        /// Read only when the request is built; left unset, the type parameter is sent empty.
        /// </summary>
        private string imageType;

        public string ImageType
        {
            get { return imageType; }
            set { imageType = value; }
        }
        #endregion

        /// <summary>
        /// Gets the workspace images using the ticket URL request.
        /// </summary>
        internal void getWorkspaceFooterImage(RequestProperty p_request)
        {
            m_url = GET_FILE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Any ProvideContext or HttpStatus other than TRUE is rewritten to FALSE on the
            // caller's own RequestProperty, so the string carries only one of those two values.
            if (p_request.ProvideContext != PROVIDECONTEXT.TRUE)
            {
                p_request.ProvideContext = PROVIDECONTEXT.FALSE;
            }
            if (p_request.HttpStatus != HTTPSTATUS.TRUE)
            {
                p_request.HttpStatus = HTTPSTATUS.FALSE;
            }

            // Parameters are appended in a fixed order. For example, workspace 12, attachment a1
            // and type png give workspaceId=12&attachmentId=a1&type=png&client=..., followed by
            // the context, status and method=GET fields.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(ATTACH_ID + AttachmentId);
            data.Append(TYPE + ImageType);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token is appended as-is, with no separator added here, and it is stripped from
            // the text that is logged below.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // Both download flags are set before LoadBytes on every call, marking this for the
            // base request as a content download with an encoding check.
            IsDownloadContentRequest = true;
            IsDownloadContentWithEncodingCheckRequest = true;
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
                return new Response.GetWorkspaceFooterImageResponse();
            }
        }
    }
}
