using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to ask whether index is changed.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIsContainChanged : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        /// <summary>
        /// Query only, kept out of undo history.
        /// </summary>
        public WorkspaceActionIsContainChanged(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
