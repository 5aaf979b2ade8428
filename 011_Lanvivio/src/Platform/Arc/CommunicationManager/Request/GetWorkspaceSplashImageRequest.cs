/*
 * Builds the POST body that asks /workspaces/splashImage for a workspace's splash image, loads it
 * into the ARCRequest base and logs it. Besides the path, it differs from the other body-only
 * requests here by setting the base-class download flags before LoadBytes. The method field says
 * GET while the transport stays POST, and the reply is read into a
 * GetWorkspaceSplashImageResponse.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class GetWorkspaceSplashImageRequest : ARCRequest
    {
        private string GET_WORKSPACE_URI = "/workspaces/splashImage";
        private string m_url = string.Empty;
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private StringBuilder data = new StringBuilder();

        internal void getWorkspaceSplashImage(RequestProperty p_request)
        {
            m_url = GET_WORKSPACE_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Anything but T is written back to the caller's RequestProperty as F, so both flags
            // are sent explicitly.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            // The workspace id is the first field and has no leading ampersand.
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            // The enum is concatenated without ToString, which gives the same text, GET, as the
            // explicit ToString calls elsewhere.
            data.Append(METHOD + HTTPTransferMethod.GET);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            // These download flags on the ARCRequest base are set before LoadBytes; they are the
            // only place in these request classes that sets them.
            IsDownloadContentRequest = true;
            IsDownloadContentWithEncodingCheckRequest = true;
            LoadBytes(data.ToString());
            // Logged after LoadBytes, with the CsfToken text removed from the body.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        public override string URI
        {
            get { return BaseAddress + m_url; }
        }
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetWorkspaceSplashImageResponse(); }
        }
    }
}
