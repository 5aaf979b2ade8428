using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for get sync operation type.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetSyncOperationType : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the operation type.
        /// </summary>
        public WorkspaceActionGetSyncOperationType(ObjectId id) : base(id)
        {
        }
    }
}
