using Lanvivio.Common;


namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Copy command for workspace settings; it carries no payload, so the type pair alone tells the
    /// receiver what to do.
    /// </summary>
    [System.Serializable]
    public class SyncCopyWorkspaceSettingsDataCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCopyWorkspaceSettingsDataCommand"/> class.
        /// </summary>
        public SyncCopyWorkspaceSettingsDataCommand()
        {
            this.CommandType = CommandType.Copy;
            this.ItemType = ItemType.WorkspaceUpdateSettings;
            this.Progress = 0;
        }
    }
}
