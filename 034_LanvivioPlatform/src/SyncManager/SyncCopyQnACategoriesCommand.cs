namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

    /// <summary>
    /// Copies QnA categories to target workspace.
    /// </summary>
    [Serializable]
    public class SyncCopyQnACategoriesCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyQnACategoriesCommand"/> class. 
        /// </summary>
        public SyncCopyQnACategoriesCommand()
        {
            // Copy command with no item of its own; the target comes from elsewhere.
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.QnA;
            this.Progress = 0;
        }
    }
}
