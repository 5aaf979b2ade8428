using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Carries the custom field values the user entered during copy validation.
    /// </summary>
    [Serializable]
    public class WorkSpaceActionSetCopyDocumentReviewResultCF : AbstractAction
    {
        /*11.3.0 Copy Validation Custom Fields*/       
        public List<CopyDocumentReviewResultCF> uicustomFields { get; set; }
        /// <summary>
        /// Intializes new instance of WorkSpaceActionSetCopyDocumentReviewResultCF
        /// </summary>
        /// <param name="id"></param>
        public WorkSpaceActionSetCopyDocumentReviewResultCF(ObjectId id) : base(id)
        {
        }
    }
}
