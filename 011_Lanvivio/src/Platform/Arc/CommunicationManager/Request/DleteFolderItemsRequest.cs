/*
 * Builds the body that deletes items inside a workspace folder. It posts to the folders items
 * endpoint with DELETE in the method field and yields a ContentDeleteResponse as its empty reply.
 * Unlike the folder and group deletes, it sends ProvideContext and HttpStatus exactly as set, with
 * no T/F normalization. It gathers fields in the instance-level data builder.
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
    internal class DleteFolderItemsRequest : ARCRequest
    {
        private string DELETE_FOLDER_ITEMS_URI = "/workspaces/folders/items";
        private string WRKSPC_ID = "&workspaceId=";
        private string CLIENT = "&client=";
        private string PROVIDECONTEST = "&provideContext=";
        private string HTTPSTATUS = "&httpStatus=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";
        private String m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// data and m_url live on the instance, so a second call on the same object would append a
        /// second full set of fields and repeat the path; use a new request per delete.
        /// </summary>
        internal void deleteFolderItems(RequestProperty p_request)
        {
            m_url = m_url + DELETE_FOLDER_ITEMS_URI;
            Method = HTTPTransferMethod.POST.ToString();
            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDECONTEST + p_request.ProvideContext.ToString());
            data.Append(HTTPSTATUS + p_request.HttpStatus.ToString());
            // The CSF token is appended raw, with no field name added, ahead of the xml field.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The xml is URL-encoded. A null Xml throws at ToString.
            data.Append(XML_STRING + WebUtility.UrlEncode(p_request.Xml.ToString()));
            data.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            LoadBytes(data.ToString());
            // The logged copy has the token text removed; the loaded bytes keep it.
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
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new ContentDeleteResponse();
            }
        }
       
    }
}
