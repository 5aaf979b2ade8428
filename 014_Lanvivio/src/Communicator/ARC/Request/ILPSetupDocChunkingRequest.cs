/*
 * Prepares the setup call for a chunked document upload as a multipart/form-data POST.
 * PrepareSetupChunkRequest puts client, the chunked request id, setUp=T, both status flags,
 * method=POST and the workspace id in the query of m_url. It also builds the text sent before and
 * after the payload and sets ContentType with the same boundary. The header holds one Filename
 * field and the footer is a single delimiter line. URI routes through a smart mount point's access
 * URL when the workspace has one, and otherwise through BaseAddress.
 */
using System;
using System.IO;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;
using HttpUtility = System.Web.HttpUtility;

namespace Lanvivio.Communicator.ARC.Request
{
    public class ILPSetupDocChunkingRequest : ARCRequest
    {
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string workSpaceID = string.Empty;
        private const string PROVIDE_CONTEXT = "&provideContext=";
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string WRKSPC_ID = "&workspaceId=";
        private const string METHOD = "&method=";
        private const string CHUNK_REQUEST_ID = "&chunkedRequestId=";
        private const string SETUP = "&setUp=";
        private const string END_CHUNK_DOC_REQUEST_URI = "/workspaces/documents/chunk";

        #region " Internal Methods"

        /// <summary>
        /// The chunked file id goes into the query and p_xml is only logged; the form text itself
        /// carries just the file name.
        /// </summary>
        internal void PrepareSetupChunkRequest(string chunkingFileID, string p_xml, string workspaceId, string fileName)
        {
            // Stored for URI's asset-location lookup.
            workSpaceID = workspaceId;
            m_url += END_CHUNK_DOC_REQUEST_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            StringBuilder s = new StringBuilder();
            s.Append(CLIENT + ConnectionParameters.GetClientId());
            s.Append(CHUNK_REQUEST_ID + chunkingFileID);
            s.Append("&setUp=T");
            s.Append("&httpStatus=F");
            s.Append("&provideContext=F");
            s.Append("&method=POST");
            // A null workspaceId throws on ToString.
            s.Append(WRKSPC_ID + workspaceId.ToString());
            

            m_url = m_url + "?" + s.ToString();

            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + p_xml);

            // Tick count in hex gives a fresh boundary for each request.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            FileHeaderData = CreateBeforeFilePostDataString(chunkingFileID.ToString(), boundary, p_xml, workspaceId, fileName);
            FileFooterData = CreateAfterFilePostDataString(boundary);            
            // Must carry the same boundary used in the header and footer so the receiver can find
            // the part edges.
            ContentType = "multipart/form-data; boundary=" + boundary;
        }

        protected string CreateBeforeFilePostDataString(string chunkingFileID, string boundary, string xmlParam, string workspaceId, string fileName)
        {
            StringBuilder builder = new StringBuilder();

            // The part opens with CRLF, two dashes and the boundary, then its header line, an
            // empty line and the value.
            builder.Append("\r\n--" + boundary + "\r\n");
            // The value written is the result of the LongPaths helper's
            // GetFileNameWithoutExtension, not the name as passed in.
            fileName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(fileName);
            builder.Append(string.Format(@"Content-Disposition: form-data; name=""{0}""

{1}", "Filename", fileName));            

            return builder.ToString();
        }

        protected string CreateAfterFilePostDataString(string boundary)
        {
            StringBuilder builder = new StringBuilder();
            // Returns only a delimiter line, the same form that opens each part.
            builder.Append("\r\n--" + boundary + "\r\n");
            return builder.ToString();
        }

        #endregion " Internal Methods"

        public override string URI
        {
            get
            {
                // Looked up on each read of URI with the id stored by PrepareSetupChunkRequest;
                // before that call the id is empty.
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(workSpaceID);
                if (assetLocationInfo != null)
                {
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string arcServerURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        // Keeps the last path segment of the configured URL with its slash, for
                        // example /svc from a value ending in /svc. A value with no slash makes
                        // Substring throw because LastIndexOf returns -1.
                        string removePath = arcServerURL.Substring(arcServerURL.LastIndexOf("/"));
                        return assetLocationInfo.AssetAccessURL + removePath + m_url;
                    }
                    else
                        return BaseAddress + m_url;
                }
                else
                    return BaseAddress + m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.ILPUploadDocChunkRespose();
            }
        }

    }
}
