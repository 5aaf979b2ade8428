namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;

   /// <summary>
   /// Copies Footer settings to target workspace.
   /// </summary>
   [Serializable]
    public class SyncCopyFooterSettingsCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyFooterSettingsCommand"/> class.
        /// </summary>
        public SyncCopyFooterSettingsCommand()
        {
            // Copy command with no item of its own; the target comes from elsewhere.
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.FooterSettings;
            this.Progress = 0;
        }
    }
}
