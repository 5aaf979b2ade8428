using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action is used for to check whether Dual content management may be performed on content.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsPublicPrivateEnabled : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        /// <summary>
        /// Query only, kept out of undo history.
        /// </summary>
        public WorkspaceActionIsPublicPrivateEnabled(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
