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
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.CaseProcess;
            this.Progress = 0;
        }
    }
}
