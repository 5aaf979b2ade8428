namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

    /// <summary>
    /// Custom field definition implementation.
    /// </summary>
    [Serializable]
    public class SyncCopyCustomFieldDefinitionCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyCustomFieldDefinitionCommand"/> class.
        /// </summary>
        public SyncCopyCustomFieldDefinitionCommand()
        {
            // Copy command with no item of its own; the target comes from elsewhere.
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.CustomFields;
            this.Progress = 0;
        }
    }
}
