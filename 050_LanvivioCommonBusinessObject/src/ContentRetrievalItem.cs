/*
 * Serializable record of one content retrieval: the file path, content id and type, exception text
 * and a processing time, all plain properties with no validation.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class ContentRetrievalItem
    {
        private string filePath;
        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }
        private string contentId;
        public string ContentId
        {
            get { return this.contentId; }
            set { this.contentId = value; }
        }
        private string contentType;
        public string ContentType
        {
            get { return this.contentType; }
            set { this.contentType = value; }
        }
        private string exceptionDetails;
        public string ExceptionDetails
        {
            get { return this.exceptionDetails; }
            set { this.exceptionDetails = value; }
        }
        /// <summary>
        /// No unit is fixed here; whoever fills and reads it must agree on one.
        /// </summary>
        private long processTime;
        public long ProcessTime
        {
            get { return this.processTime; }
            set { this.processTime = value; }
        }
    }
}
