/*
 * Carries a sync job's numeric id, an AsyncLoggingToFile instance and a list of log entry strings
 * in a serializable action whose id goes to the base action.
 */
using System;
using Lanvivio.Common.Utilities;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to process synchronization job
    /// </summary>
    [Serializable]
    public class UserActionProcessSyncJob : AbstractAction
    {
        public UserActionProcessSyncJob(ObjectId id) : base(id)
        {}

        private long syncJobId;
        public long SyncJobId
        {
            get { return syncJobId; }
            set { syncJobId = value; }
        }

        private AsyncLoggingToFile asyncLoggingToFile;
        public AsyncLoggingToFile AsyncLoggingToFile
        {
            get { return asyncLoggingToFile; }
            set { asyncLoggingToFile = value; }
        }

        private List<string> logEntries;
        /// <summary>
        /// The getter hands back the stored list itself, so entries added through it change the
        /// list this action holds; the list stays null until set.
        /// </summary>
        public List<string> LogEntries
        {
            get { return logEntries; }
            set { logEntries = value; }
        }
    }
}
