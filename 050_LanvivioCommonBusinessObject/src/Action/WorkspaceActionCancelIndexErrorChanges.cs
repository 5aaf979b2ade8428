using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action is used to cancel the index error changes.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCancelIndexErrorChanges : AbstractAction
    {
        #region Constructor
        /// <summary>
        /// Carries only the base id.
        /// </summary>
        public WorkspaceActionCancelIndexErrorChanges(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
