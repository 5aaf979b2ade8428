/*
 * Builds the form body for deleting a workspace folder. deleteFolderRequest sets the folders path,
 * normalizes the context and status flags, appends each field and passes the text to LoadBytes. It
 * then logs the text with the CSF token removed. The transport is POST, and DELETE travels in the
 * body's method field. URI and EmptyResponseObject then give the target address and a fresh
 * ContentDeleteResponse for the reply.
 */
#region

using System;
using System.Net;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    internal class DeleteFolderRequest : ARCRequest
    {
        private string DELETE_FOLDER_URI = "/workspaces/folders";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        private string DELETEFOLDERCONTENTS = "&deleteFolderContents=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Call once per instance, since m_url is appended to and a second call would repeat the
        /// path. p_request is changed in place: a ProvideContext or HttpStatus other than T is
        /// written back as F, so the caller sees the normalized values.
        /// </summary>
        internal void deleteFolderRequest(RequestProperty p_request)
        {
            m_url = m_url + DELETE_FOLDER_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder sb = new StringBuilder();
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            // workspaceId= has no leading &, so it must stay the first field appended.
            sb.Append(WRKSPC_ID + p_request.WorkspaceId);
            sb.Append(CLIENT + ConnectionParameters.GetClientId());
            sb.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            sb.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The xml is URL encoded, so any & or = in it stays inside this one field.
            sb.Append(XML_STRING + WebUtility.UrlEncode(p_request.Xml));
            sb.Append(METHOD + HTTPTransferMethod.DELETE.ToString());

            // The token is appended as it stands, with no field name or separator added here, and
            // lands just before deleteFolderContents.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                sb.Append(CsfToken);
            }
            sb.Append(DELETEFOLDERCONTENTS + p_request.DeleteFolderContents);
            LoadBytes(sb.ToString());
            // Only this logged copy has the token text removed; the bytes already loaded still
            // carry it. The log line joins the path and this body with a line break.
            string logData = sb.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.INFO);
        }

        public override string URI
        {
            get
            {
                // m_url is empty until deleteFolderRequest runs, so reading this first yields only
                // the base address.
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new ContentDeleteResponse();
            }
        }

    }
}
