/*
 * Lists the items of one folder from the folders items endpoint. getFolderEntityData takes the
 * workspace, folder, flags and client as parameters and sends them with method=GET and
 * includeActions=T over POST. It loads the body and logs it without the CSF token. URI uses the
 * default base address, and EmptyResponseObject supplies a GetFolderEntityResponce.
 */
#region

using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetFolderEntityRequest : ARCRequest
    {
        private string GET_FOLDER_URI = "/workspaces/folders/items";
        private string WRKSPC_ID = "workspaceId=";
        private string METHOD = "&method=";
        private string FOLDER_ID = "&folderId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// The flag strings are sent exactly as passed, with no T/F normalization, so callers
        /// supply the final values; a null flag or client throws at ToString. The body uses a local
        /// builder, but m_url still grows with each call.
        /// </summary>
        internal void getFolderEntityData(Int64 p_workspaceID, Int64 p_folderID, string p_includeActions, string p_provideContext, string p_httpStatus, string p_client)
        {
            m_url = m_url + GET_FOLDER_URI;
            Method = HTTPTransferMethod.POST.ToString();
            StringBuilder sb = new StringBuilder();
            // workspaceId= has no leading &, so it must stay first.
            sb.Append(WRKSPC_ID + p_workspaceID.ToString());
            sb.Append(METHOD + HTTPTransferMethod.GET.ToString());
            sb.Append(FOLDER_ID + p_folderID.ToString());
            sb.Append(CLIENT + p_client.ToString());
            sb.Append(PROVIDE_CONTEXT + p_provideContext.ToString());
            sb.Append(HTTP_STATUS + p_httpStatus.ToString());
            sb.Append("&includeActions=T");
            // The CSF token is appended raw after includeActions and stripped from the logged copy
            // below.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                sb.Append(CsfToken);
            }
            LoadBytes(sb.ToString());
            Method = HTTPTransferMethod.POST.ToString();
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
                return BaseAddress + m_url;
            }
        }
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetFolderEntityResponce();
            }
        }
    }
}
