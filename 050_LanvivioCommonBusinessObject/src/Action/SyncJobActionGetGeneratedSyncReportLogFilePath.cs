using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to export the generated sync report log file.
    /// </summary>
    [Serializable]
    public class SyncJobActionGetGeneratedSyncReportLogFilePath : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler returns the log file path.
        /// </summary>
        public SyncJobActionGetGeneratedSyncReportLogFilePath (ObjectId id) : base(id)
        { }
    }
}
