using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Has no payload beyond the base id.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetMultiFactorEntry : AbstractAction
    {
        /// <summary>
        /// Initialized new instance of WorkspaceActionGetMultiFactorEntry
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetMultiFactorEntry(ObjectId id) : base(id)
        {
        }
    }
}
