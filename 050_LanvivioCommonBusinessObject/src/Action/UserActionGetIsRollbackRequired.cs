using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents User action to get IsRollback required
    /// </summary>
    [Serializable]
    public class UserActionGetIsRollbackRequired : AbstractAction
    {
        /// <summary>
        /// WorkspaceId chooses whose rollback flag is read.
        /// </summary>
        public UserActionGetIsRollbackRequired(ObjectId id) : base (id) { }

        public string WorkspaceId { get; set; }
    }
}
