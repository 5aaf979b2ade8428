/*
 * Serializable record of one written or converted content item. It carries the converted file's
 * path and size, the content id, a failure reason with exception details, and a processing time.
 * Properties have no validation, so every field stays null or zero until set.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class ContentWriterItem
    {
        private string convertedFilePath;
        public string ConvertedFilePath
        {
            get { return this.convertedFilePath; }
            set { this.convertedFilePath = value; }
        }
        private string contentId;
        public string ContentId
        {
            get { return this.contentId; }
            set { this.contentId = value; }
        }
        private string failureReason;
        public string FailureReason
        {
            get { return this.failureReason; }
            set { this.failureReason = value; }
        }
        private string exceptionDetails;
        public string ExceptionDetails
        {
            get { return this.exceptionDetails; }
            set { this.exceptionDetails = value; }
        }
        private long processTime;
        public long ProcessTime
        {
            get { return this.processTime; }
            set { this.processTime = value; }
        }
        /// <summary>
        /// A long, so values beyond the int range fit.
        /// </summary>
        private long convertedFileSize;
        public long ConvertedFileSize
        {
            get { return this.convertedFileSize; }
            set { this.convertedFileSize = value; }
        }
    }
}
