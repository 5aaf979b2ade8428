/*
 * Declares two serializable action types derived from AbstractAction, each built from an ObjectId.
 * The second also carries the CustomFieldType it applies to.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action.CustomFields
{
    /// <summary>
    /// Of the two classes, only this one also implements IUndoIgnoreAction.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetActivePublishedCustomFields : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetActivePublishedCustomFields(ObjectId id)
            : base(id)
        {
        }
    }

    [Serializable]
    public class WorkSpaceActionSaveDocumentReviewResultCustomFields : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public WorkSpaceActionSaveDocumentReviewResultCustomFields(ObjectId id)
            : base(id)
        {
        }
        /// <summary>
        /// This auto-property defaults to CustomFieldType.Group, the enum's zero member, so callers
        /// must set it whenever another type is meant.
        /// </summary>
        public CustomFieldType customFieldType { get; set; }
    }
}
