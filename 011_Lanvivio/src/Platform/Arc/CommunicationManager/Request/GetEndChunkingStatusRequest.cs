using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
	/// <summary>
	/// Used for sending Request for GetEndChunkingStatus
	/// </summary>
	public class GetEndChunkingStatusRequest : ARCRequest
    {
        #region Private Member Variables
        /// <summary>
        /// The URI for getting the end chunking status
        /// </summary>
        private string GET_END_CHUNKING_STATUS_URI = "/exchanges/document/file/status";
        /// <summary>
        /// The chunked file ID opens the query string, so this constant has no leading ampersand
        /// and every later parameter must start with one.
        /// </summary>
        private string CHUNKED_FILE_ID = "chunkedFileId=";
        /// <summary>
        /// This is evaluated once when the instance is created, so it uses the client ID current at
        /// that moment.
        /// </summary>
        private string CLIENT_ID = "&client=" + ConnectionParameters.GetClientId();
        private string DLP_ROUTE = "&route=DLP";
        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;
        /// <summary>
        /// The data object that will be populated as per the name value collection.
        /// </summary>
        private StringBuilder data = new StringBuilder();

        #endregion


        #region "Method :: PrepareGetEndChunkingStatusRequest"
        /// <summary>
        /// Prepares the Request for GetEndChunkingStatus
        /// </summary>
        internal void PrepareGetEndChunkingStatusRequest(string chunkingFileID, string p_xml)
        {
            //Prepare the url by appending the getEndChuncking URI
            m_url += GET_END_CHUNKING_STATUS_URI;
            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            // Unlike most requests here, these parameters go into the URL query string; only the
            // XML goes into the POST body.
            StringBuilder getDocumentRequestData = new StringBuilder();
            // chunkingFileID must not be null, because calling ToString on it would throw before
            // anything is sent.
            getDocumentRequestData.Append(CHUNKED_FILE_ID + chunkingFileID.ToString());
            getDocumentRequestData.Append(CLIENT_ID);

            // The token is added only when it is non-empty, so no empty parameter reaches the
            // server.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                getDocumentRequestData.Append(CsfToken);
            }
            // m_url already holds the path, so this adds the query once. Call this method only
            // once per instance, because a second call appends the path and query again.
            m_url = m_url + "?" + getDocumentRequestData.ToString();
            // The XML is URL-encoded so that characters such as ampersand, equals or angle
            // brackets in it do not split or corrupt the form body.
            LoadBytes("xml=" + System.Web.HttpUtility.UrlEncode(p_xml));

            // The log shows the URL, without the token, plus the query data;
            // it does not show the XML body.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? m_url : m_url.Replace(CsfToken, string.Empty)) + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? getDocumentRequestData.ToString() : getDocumentRequestData.ToString().Replace(CsfToken, string.Empty)));

        }
        #endregion


        #region "Properties"
        /// <summary>
        /// Gets the Complete URL of the Web Service to be called
        /// </summary>
        public override string URI
        {
            // The host comes from ConnectionParameters.ArcHostName rather than BaseAddress, so
            // this call goes to the ARC host even when other requests target a different base.
            get
            {
                //Call the CglServiceUrl to fetch the URL with Host name
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme) + m_url;
            }
        }

        /// <summary>
        /// Property to return a blank object of the corresponding response class.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new global::Lanvivio.Communicator.ARC.Response.EndDocumentChunkingStatusResponse(); }
        }

        #endregion
    }
}
