using Lanvivio.Common.BusinessObject;
using System;

namespace Lanvivio.Platform.ObjectImpl.BulkImports
{
    /// <summary>
    /// Holds one row of the report: the review outcome, plus the sync outcome that
    /// UpdateReportEntry fills in later. Updated stays false until that happens, and only updated
    /// entries count toward completion.
    /// </summary>
    public class CopyDocumentReportItem
    {
        /// <summary>
        /// Contains sync result
        /// </summary>
        public string SyncResult { get; set; }

        /// <summary>
        /// Contains document ID of the copied document
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// Contains timestamp of the reported event
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Contains document name of the copied document
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// Contains result details if any
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Contains unique GUID string
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// Flag to indicate entry is updated
        /// </summary>
        public bool Updated { get; set; }

        /// <summary>
        /// Contains Copy operation review result
        /// </summary>
        public CopyDocumentReviewResult ReviewResult { get; set; }
    }
}
