using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to add synchronization job to the queue
    /// </summary>
    [Serializable]
    public class SyncJobActionAddSyncJobToQueue : AbstractAction
    {
        /// <summary>
        /// SyncJobId identifies the job to queue; UploadPermissions filters the tree.
        /// </summary>
        public SyncJobActionAddSyncJobToQueue(ObjectId id) : base(id)
        { }

        private long syncJobId;
        public long SyncJobId
        {
            get { return syncJobId; }
            set { syncJobId = value; }
        }

        /// <summary>
        /// Starts null; null and empty lists are passed on to the handler as given.
        /// </summary>
        private List<Permissions> uploadPermissions;
        /// <summary>
        /// Gets or sets the value to be used for tree filtering based on upload permission
        /// </summary>
        public List<Permissions> UploadPermissions
        {
            get { return uploadPermissions; }
            set { uploadPermissions = value; }
        }
    }
}
