using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Request class for Content Retrieval request
    /// </summary>
    public class ContentRetrievalRequest : ARCRequest
    {
        /// <summary>
        /// The file types to fetch for conversion
        /// </summary>
        public string FileTypesToProcess
        {
            get { return fileTypesToProcess; }
            set { fileTypesToProcess = value; }
        }
        private string CONTENT_RETRIEVAL_URI = "/fileconversion/getMeTheNextFileForConversionPlease";
        private string PROCESSORID = "processorId=MSInterops";
        private string FILEFROM = "&fileFrom=";
        private string FILETO = "&fileTo=pdf";
   
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string fileTypesToProcess = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentRetrievalRequest" /> class
        /// </summary>
        public ContentRetrievalRequest()
        {
            // Marking the request as a download makes the response carry file content rather than
            // plain XML.
            Method = HTTPTransferMethod.POST.ToString();
            IsDownloadContentRequest = true;
        }

        /// <summary>
        /// Prepare Content Retrieval Request
        /// </summary>
        public void PrepareContentRetrievalRequest()
        {
            // data is an instance field, so calling this twice on one object appends the
            // parameters twice.
            data.Append(PROCESSORID);
            

            data.Append(FILEFROM + FileTypesToProcess);
            data.Append(FILETO);
            LoadBytes(data.ToString());
        }

        /// <summary>
        /// Build the URL to ping
        /// </summary>
        public override string URI
        {
            get
            {
                m_url = BaseAddress + CONTENT_RETRIEVAL_URI;
                // The conversion endpoints are outside the "/services" path, so that segment is
                // removed from the base address.
                m_url = m_url.Replace("/services", "");
                ILCLogging.HandleLogging("API - " + m_url, LogMessageType.Debug, LogMessagePriority.Essential);
                return m_url;
            }
        }
        /// <summary>
        /// Get a new empty response object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new ContentRetrievalResponse(); }
        }
    }
}
