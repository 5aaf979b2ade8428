using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the WorkspaceActionGetCopyDocumentReviewResult
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetCopyDocumentReviewResult : AbstractAction
    {
        /// <summary>
        /// Placeholder that the handler fills in with the copy review result.
        /// </summary>
        public CopyDocumentReviewResult ReviewResult { get; set; }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionGetCopyDocumentReviewResult class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetCopyDocumentReviewResult(ObjectId id) : base(id)
        {
        }
    }
}
