using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to cancel Synchronization job
    /// </summary>
    [Serializable]
    public class SyncJobActionCancel : AbstractAction
    { 
        /// <summary>
        /// Has no payload beyond the base id.
        /// </summary>
        public SyncJobActionCancel (ObjectId id) : base(id)
        { }
    }
}
