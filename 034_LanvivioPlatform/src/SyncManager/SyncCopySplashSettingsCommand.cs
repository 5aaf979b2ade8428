namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Copies Splash settings to target workspace.
    /// </summary>
    [Serializable]
    public class SyncCopySplashSettingsCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopySplashSettingsCommand"/> class.
        /// </summary>
        public SyncCopySplashSettingsCommand()
        {
            // Copy command with no item of its own; the target comes from elsewhere.
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.SplashSettings;
            this.Progress = 0;
        }
    }
}
