/*
 * Builds the request for information about the chunks already uploaded for a chunked file.
 * Workspace id, chunked file id, a method=GET parameter, client and any CsfToken go into the POST
 * body, and m_url keeps only the path. URI puts the service base URL from the connection
 * parameters in front.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Communicator.ARC.Request
{
    public class UploadedDocumentChunksInfoRequest : ARCRequest
    {
        string CREATE_Package_URI = "/exchanges/document/chunkedFile";
        /// <summary>
        /// No leading &amp; because the workspace id is the first body parameter.
        /// </summary>
        string WRKSPC_ID = "workspaceId=";
        string CHUNKED_FILE_ID = "&chunkedFileId=";
        string METHOD = "&method=";
        string CLIENT = "&client=";

        

        string m_url = String.Empty;


        System.Text.StringBuilder data = new System.Text.StringBuilder();

        public UploadedDocumentChunksInfoRequest()
        {
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        #region " Internal Methods"

        ///<summary>
        ///Creates the request string.
        ///</summary>
        internal void prepareRequest(string p_workspaceID,string chunkedFileID)
        {
            // Appended to m_url and data, so a second call on one instance repeats the path and
            // every parameter.
            m_url += CREATE_Package_URI;
            // ToString on a null workspace or chunked file id throws NullReferenceException.
            data.Append(WRKSPC_ID + p_workspaceID.ToString());
            data.Append(CHUNKED_FILE_ID + chunkedFileID.ToString());
            data.Append(METHOD+"GET");
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            if (!String.IsNullOrEmpty(CsfToken))
            {
                // A non-empty token is appended as-is after the client id.
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());

            // Only the path is logged, so the ids and the token stay out of the log.
            ILCLogging.HandleLogging("API - " + m_url);
        }

        #endregion " Internal Methods"

        public override string URI
        {
            get { return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url; }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new Lanvivio.Communicator.ARC.Response.UploadedDocumentChunksInfoResponse(); }
        }
    }
}
