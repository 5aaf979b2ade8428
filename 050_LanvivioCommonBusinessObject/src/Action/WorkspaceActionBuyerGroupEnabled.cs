using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking whether the buyer group is enabled. It has no inputs.
    /// </summary>
    [Serializable]
    public class WorkspaceActionBuyerGroupEnabled : AbstractAction
    {
        /// <summary>
        /// Initializes a new instance of the WorkspaceActionBuyerGroupEnabled class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionBuyerGroupEnabled(ObjectId id) : base (id)
        { }
    }
}
