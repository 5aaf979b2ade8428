/*
 * Pairs a workspace with a sync command typed as an update of workspace settings; the workspace is
 * assigned through Workspace after construction.
 */
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;


namespace Lanvivio.Platform.SyncManager
{
    [System.Serializable]
    public class SyncUpdateWorkspaceSettingsDataCommand : SyncCommand
    {
        private AbstractWorkspace workspace = null;


        public AbstractWorkspace Workspace
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateWorkspaceSettingsDataCommand"/> class.
        /// </summary>
        public SyncUpdateWorkspaceSettingsDataCommand()
        {
            this.CommandType = CommandType.Update;
            // The copy settings command uses the same item type, so only CommandType Update tells
            // the two apart.
            this.ItemType = ItemType.WorkspaceUpdateSettings;
            this.Progress = 0;
        }
    }
}
