using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to get all the available actions from the server
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetAvailableActions : AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        /// <summary>
        /// Marked IUndoIgnoreAction, so it is a query that does not go on the undo stack.
        /// </summary>
        public WorkspaceActionGetAvailableActions(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
