using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to remove the synchronization job from the queue
    /// </summary>
    [Serializable]
    public class SyncJobActionRemoveFromQueue : AbstractAction
    {
        /// <summary>
        /// Has no payload; unlike SyncJobActionRemove it only removes the job from the queue.
        /// </summary>
        public SyncJobActionRemoveFromQueue (ObjectId id) : base(id)
        { }
    }
}
