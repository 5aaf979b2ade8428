using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to remove Synchronization job
    /// </summary>
    [Serializable]
    public class SyncJobActionRemove : AbstractAction
    {
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public SyncJobActionRemove (ObjectId id) : base(id)
        { }
    }
}
