/*
 * Updates a workspace's splash through /workspaces/splash in one of three ways, each using
 * method=UPDATE over POST. UpdateWorkspaceSplash sends every field, including the URL-encoded XML,
 * as a form body. The two other methods move the form fields into the query string of m_url and
 * build a multipart body instead: its header part carries the XML and a file name, the file
 * content comes from a file stream or an in-memory byte array, and a footer closes it. The base
 * class sends whatever these set up, and URI adds BaseAddress to m_url.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class UpdateWorkspaceSplashRequest : ARCRequest
    {
        private string UPDATE_SPLASH_URI = "/workspaces/splash";
        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";

        internal void UpdateWorkspaceSplash(RequestProperty p_request)
        {
            m_url = m_url + UPDATE_SPLASH_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // A value other than T is stored back on the caller's RequestProperty as F, so the
            // body always carries T or F.
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            // Concatenating the enum gives its name, so the field reads method=UPDATE.
            data.Append(METHOD + HTTPTransferMethod.UPDATE);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            // With no attachment the XML travels in the form body, URL encoded so its & and = stay
            // inside the value.
            data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            LoadBytes(data.ToString());
            // Logged after LoadBytes, with the CsfToken text removed from the body.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// Sends the splash as a file upload, reading the file at p_request.FilePath; the XML goes
        /// in the multipart header part rather than in a form field.
        /// </summary>
        internal void UpdateWorkspaceSplashWithAttachment(RequestProperty p_request)
        {
            m_url = m_url + UPDATE_SPLASH_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD + HTTPTransferMethod.UPDATE);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            // The form fields go into the query string because the body becomes multipart, so URI
            // ends up like BaseAddress/workspaces/splash?workspaceId=...&client=....
            m_url = m_url + "?" + data.ToString();
            // The token is removed from the logged URL, and the XML is logged unencoded because it
            // is not part of the URL.
            Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? m_url : m_url.Replace(CsfToken, string.Empty)) + Environment.NewLine + "XML - " + p_request.Xml, LogMessageType.Information);

            // hasAttachment and the file stream opened by initFileStream let the base class stream
            // the file as the body content, between the header and footer built below.
            hasAttachment = true;
            initFileStream(p_request.FilePath);
            // The boundary is a run of dashes plus the current tick count in lowercase hex, so
            // requests built at different ticks get different boundaries.
            String boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

            // FileInfo here comes from the imported LongPaths namespace, as System.IO is not
            // imported; its Name is the file name without directory, used in the part header.
            FileInfo f = new FileInfo(p_request.FilePath);
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, f.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            // The content type announces the same boundary used in the header and footer, which is
            // how the receiver finds where each multipart part starts and ends.
            contentType = "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// Same query-string and multipart layout as the file variant, but the content comes from
        /// contentBytes in memory and the part's file name from p_request.FileName, so no file path
        /// is needed.
        /// </summary>
        internal void UpdateWorkspaceSplashWithContentBytes(RequestProperty p_request, byte[] contentBytes)
        {
            m_url = m_url + UPDATE_SPLASH_URI;
            Method = HTTPTransferMethod.POST.ToString();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD + HTTPTransferMethod.UPDATE);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext);
            data.Append(HTTP_STATUS + p_request.HttpStatus);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            m_url = m_url + "?" + data.ToString();

            // hasContentBytes replaces hasAttachment, so the base class sends the bytes stored by
            // setContentBytes rather than a file stream.
            hasContentBytes = true;
            setContentBytes(contentBytes);
            String boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            FileHeaderData = CreateBeforeFilePostDataString(boundary, p_request.Xml, p_request.FileName);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// For the multipart variants m_url already includes the query string, so the URI holds
        /// every form field.
        /// </summary>
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new UpdateWorkspaceSplashResponse(); }
        }
    }
}
