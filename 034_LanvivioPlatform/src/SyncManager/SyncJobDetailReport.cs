namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;

    /// <summary>
    /// Represents sync job detail report for workspace usage report.
    /// </summary>
    [Serializable]
    public class SyncJobDetailReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncJobDetailReport"/> class.
        /// </summary>
        public SyncJobDetailReport()
        {
        }
    }
}
