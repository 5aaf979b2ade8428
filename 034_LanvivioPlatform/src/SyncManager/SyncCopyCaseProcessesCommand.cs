namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

    /// <summary>
    /// Copies Case processes to target workspace.
    /// </summary>
    [Serializable]
    public class SyncCopyCaseProcessesCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyCaseProcessesCommand"/> class. 
        /// </summary>
        public SyncCopyCaseProcessesCommand()
        {
            // Copy command with no item of its own; the target comes from elsewhere.
            this.CommandType = CommandType.COPY;
            this.ItemType = ItemType.CASE_PROCESS;
            this.Progress = 0;
        }
    }
}
