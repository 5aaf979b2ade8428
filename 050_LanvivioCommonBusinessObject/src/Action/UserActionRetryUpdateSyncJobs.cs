/*
 * Declares no fields or members beyond a constructor that forwards the object id.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionRetryUpdateSyncJobs : AbstractAction
    {
        #region Constructor

        public UserActionRetryUpdateSyncJobs(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
