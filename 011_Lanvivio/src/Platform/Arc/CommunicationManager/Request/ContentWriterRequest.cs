/*
 * Reports a converted file, or a failed conversion, back to the server as a multipart POST. The
 * caller sets ContentId, FilePath and optionally FailedReason, ProcessedTime and ProcessedSize. It
 * then calls ContentWriterWithAttachment, which hands the file path to initFileStream and builds
 * the multipart header, footer and content type. The URI getter turns the same fields into query
 * parameters, so a failure reason travels both in the query string and as a form field. Replies
 * are parsed through ContentWriterResponse.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;


namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
   public class ContentWriterRequest : ARCRequest
    {
       /// <summary>
       /// Holds Content ID of the document
       /// </summary>
       public string ContentId { get { return contentId; } set { contentId = value; } }

       /// <summary>
       /// Holds the file path of the converted document
       /// </summary>
       public string FilePath { get { return filePath; } set { filePath = value; } }

       /// <summary>
       /// Holds the reason for failed document
       /// </summary>
       public string FailedReason { get { return failedReason; } set { failedReason = value; } }

       /// <summary>
       /// Holds the Processed Time
       /// </summary>
       public long ProcessedTime { get { return processedTime; } set { processedTime = value; } }

       /// <summary>
       /// Holds the Processed Size
       /// </summary>
       public long ProcessedSize { get { return processedSize; } set { processedSize = value; } }

       /// <summary>
       /// {0} receives contentId through string.Format in the URI getter, and optional parameters
       /// are appended after method=update.
       /// </summary>
       private string CONTENT_WRITER_URI = "/fileconversion/hereIsTheConvertedFileThankYou?processorId=MSInterops&processorType=windows&UUID={0}&method=update";

       private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        private string contentId = string.Empty;
        private string filePath = string.Empty;
        private string failedReason = string.Empty;
        private long processedTime;
        private long processedSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentWriterRequest" /> class
        /// </summary>
        public ContentWriterRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Build the URL to ping
        /// </summary>
        public override string URI
        {
            get
            {
                if (!string.IsNullOrEmpty(failedReason))
                {
                    // HttpUtility.UrlEncode writes spaces as '+', which are swapped for %20, so
                    // "disk full" becomes disk%20full. Braces are encoded too, so the reason
                    // cannot disturb the {0} placeholder used by the later string.Format.
                    CONTENT_WRITER_URI = CONTENT_WRITER_URI + "&failureReason=" + HttpUtility.UrlEncode(failedReason).Replace("+", "%20");
                }

                // A zero or negative time or size is left out of the query string.
                if (processedTime > 0)
                {
                    CONTENT_WRITER_URI = CONTENT_WRITER_URI + "&processedTime=" + processedTime;
                }
                if (processedSize > 0)
                {
                    CONTENT_WRITER_URI = CONTENT_WRITER_URI + "&processedSize=" + processedSize;
                }
                m_url = string.Format(CONTENT_WRITER_URI, contentId);
                m_url = BaseAddress + m_url;
                // Strips every "/services" from the full address, so a base address ending in
                // /services posts to .../fileconversion/... directly under the host part.
                m_url = m_url.Replace("/services", "");
                ILCLogging.HandleLogging("API - " + m_url, LogMessageType.Debug, LogMessagePriority.Essential);
                return m_url;
            }
        }

        /// <summary>
        /// Prepare Content Writer Request
        /// </summary>
        internal void ContentWriterWithAttachment()
        {
            hasAttachment = true;

            initFileStream(filePath);

            // The boundary is dashes plus the current tick count in hex. The same boundary must
            // appear in the header, the footer and the Content-Type, otherwise the server cannot
            // split the parts.
            string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
            var fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filePath);
            FileHeaderData = CreateRequestHeader(boundary, failedReason, fileInfo.Name);
            FileFooterData = CreateAfterFilePostDataString(boundary);
            contentType = "multipart/form-data; boundary=" + boundary;
        }

        /// <summary>
        /// Get a new empty response object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new ContentWriterResponse(); }
        }

        /// <summary>
        /// Creates the content writer request header.
        /// </summary>
        /// <param name="boundary">The boundary.</param>
        /// <returns></returns>
        protected string CreateRequestHeader(string boundary, string failedReason, string fileName)
        {
            // Each part is preceded by CRLF, two dashes and the boundary, so the text opens with a
            // delimiter. Each optional field appends its own trailing delimiter to keep that
            // pattern.
            StringBuilder formItemTemplate = new StringBuilder();
            formItemTemplate.Append("\r\n--" + boundary + "\r\n");

            formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "Filename", fileName));

            formItemTemplate.Append("\r\n--" + boundary + "\r\n");

            formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "client", ConnectionParameters.GetClientId()));

            formItemTemplate.Append("\r\n--" + boundary + "\r\n");

            // This parameter shadows the field of the same name, and an empty value drops this
            // part.
            if (!string.IsNullOrEmpty(failedReason))
            {
                formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "failureReason", failedReason));
                formItemTemplate.Append("\r\n--" + boundary + "\r\n");
            }

            // if authentication enabled at layer, then add sid to the form
            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {

                // Session parts are added only when a context and a client session exist and the
                // value is non-empty; a missing value omits its part.
                if (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getGlobalSessionID()))
                {
                    formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "sessionId", Context.currentContext.ClientSession.getGlobalSessionID().ToString()));
                    formItemTemplate.Append("\r\n--" + boundary + "\r\n");

                }
                if (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()))
                {
                    formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "connect.sid", Context.currentContext.ClientSession.getConnectSid()));
                    formItemTemplate.Append("\r\n--" + boundary + "\r\n");
                }
            }
            // The file part comes last and ends with a blank line, so the raw file bytes follow
            // directly and the footer then closes the body.
            formItemTemplate.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "documentFile", fileName));

            return formItemTemplate.ToString();
        }
    }
}
