using System;
using System.Security;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This builds a form POST to the aggregator endpoint. The request XML is streamed after the
    /// form fields, so the "&amp;xml=" key must be the last field written.
    /// </summary>
    class AggregatorRequest : ARCRequest
    {
        /// <summary>
        /// URL to be hit
        /// </summary>
        private string UPDATE_FOLDER_URI = "/aggregator?sendNewErrorCode=T";
        public string WorkSpaceId { get; set; }

        /// <summary>
        /// url to hit in parameters
        /// </summary>
        private string CLIENT = "client=";
        private string XML_STRING = "&xml=";
        private string METHOD = "&method=";

        /// string holding the URL to hit
        private string m_url = string.Empty;
        /// <summary>
        /// Default constructor
        /// </summary>
        public AggregatorRequest()
        {
        }
        /// <summary>
        /// Prepares the aggregator request
        /// </summary>
        /// <param name="p_request"></param>
        internal void aggregatorRequest(RequestProperty p_request)
        {
            // below request is make postrequest for update folder                   
            StringBuilder data = new StringBuilder();
            // This appends to m_url instead of assigning it, so a second call on the same instance
            // repeats the path.
            m_url += UPDATE_FOLDER_URI;
            Method = HTTPTransferMethod.POST.ToString();

            //append the parameters to the querystring
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            //append service request type
            data.Append(METHOD + HTTPTransferMethod.POST.ToString());

            #region Append csftoken
            // When present, the token is added as a complete query fragment, so it must carry its
            // own "&" separator.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            #endregion

            //append xml 
            data.Append(XML_STRING);

            // Creating the request
            string logData = data.ToString();
            // The token is removed before logging, so it never reaches the debug log.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData, LogMessageType.Debug, LogMessagePriority.Essential);

            contentType = "application/x-www-form-urlencoded";

            //Load the request with the data
            var dataBytes = Encoding.UTF8.GetBytes(data.ToString().Trim());

            // making data to free
            data = null;
            GC.Collect();
            // The form fields go first and the XML stream follows, which makes the stream the
            // value of the trailing xml key.
            LoadStream(p_request.XMLAsMemoryStream, dataBytes);

            // dispose the memory stream after it is sent
            if (p_request.XMLAsMemoryStream != null)
            {
                // The caller's stream is closed and set to null once it is loaded, so the same
                // RequestProperty cannot be sent twice.
                p_request.XMLAsMemoryStream.Close();
                p_request.XMLAsMemoryStream.Dispose();
                p_request.XMLAsMemoryStream = null;
            }
        }

        /// <summary>
        /// Build the aggregator request URL
        /// </summary>
        public override string URI
        {
            get
            {
                AssetLocationInfo assetLocationInfo = CommonUtilities.GetAsssetLocation(WorkSpaceId);
                if (assetLocationInfo != null)
                {
                    //GCM SMPT Implementation 
                    if (assetLocationInfo.IsSmartMountPoint)
                    {
                        string baseAddress = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
                        int index = baseAddress.LastIndexOf("/");
                        string worekspaceURL = baseAddress.Substring(index);
                        return assetLocationInfo.AssetAccessURL + worekspaceURL + m_url;
                    }
                    return BaseAddress + m_url;
                }
                else
                    return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Get a new Aggregator Response object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new AggregatorResponse(); }
        }
    }
}
