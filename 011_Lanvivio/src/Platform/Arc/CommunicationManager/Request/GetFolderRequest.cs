/*
 * Fetches folder details of a workspace from the CGL service address. BaseAddress is overridden to
 * CommonUtilities.GetCGLServiceURL over the ARC host and scheme. getArcMnAFolderRequest normalizes
 * the flag strings, always asks for custom fields and leaves out the folder id when it is zero. It
 * loads the body for POST transport and logs it without the CSF token. EmptyResponseObject
 * supplies a GetFolderResponse.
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
    internal class GetFolderRequest : ARCRequest
    {
        private string GET_FOLDER_URI = "/workspaces/folders";
        private string WRKSPC_ID = "workspaceId=";
        private string FOLDER_ID = "&folderId=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string RETURN_CUSTOM_FIELD = "&returnCustomFields=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        internal void getArcMnAFolderRequest(int p_workspaceID, Int64 p_folderID, string p_includeActions, string p_provideContext, string p_httpStatus, string p_client)
        {


            // The check ignores case and surrounding spaces, and a passing value is sent as given;
            // anything else becomes F. A null value throws.
            if (p_provideContext.ToUpper().Trim() != "T")
            {
                p_provideContext = "F";
            }
            // Anything but F, such as "" or "N", becomes T, the reverse default of the context
            // flag.
            if (p_httpStatus.ToUpper().Trim() != "F")
            {
                p_httpStatus = "T";
            }

            m_url = m_url + GET_FOLDER_URI;
            data.Append(WRKSPC_ID + p_workspaceID.ToString());
            // A folder id of 0 sends no folderId field, so only the workspace id identifies the
            // request.
            if (p_folderID != 0)
            {
                data.Append(FOLDER_ID + p_folderID);
            }
            data.Append(CLIENT + p_client.ToString());
            data.Append(PROVIDE_CONTEXT + p_provideContext.ToString());
            data.Append(HTTP_STATUS + p_httpStatus.ToString());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            data.Append(RETURN_CUSTOM_FIELD + "T");
            // The CSF token is appended raw after returnCustomFields, and only the logged copy has
            // it removed.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }


            LoadBytes(data.ToString());
            Method = HTTPTransferMethod.POST.ToString();
            string logData = data.ToString();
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

        public override string BaseAddress
        {
            get
            {
                // Rebuilt on every read from the current connection parameters.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetFolderResponse();
            }
        }
    }
}
