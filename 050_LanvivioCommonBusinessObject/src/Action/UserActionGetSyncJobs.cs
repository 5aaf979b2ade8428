using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to get synchronization jobs
    /// </summary>
    [Serializable]
    public class UserActionGetSyncJobs : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the job list.
        /// </summary>
        public UserActionGetSyncJobs (ObjectId id) : base(id)
        {}
    }
}
