using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for setting values to perform Rollback for Freeze Index
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetFreezeIndexRollbackRequired : AbstractAction
    {
        /// <summary>
        /// Carries a single flag that says whether a freeze index rollback is needed.
        /// </summary>
        public WorkspaceActionSetFreezeIndexRollbackRequired(ObjectId id) : base(id) { }

        public bool IsRollBackRequired { get; set; }
    }
}
