/*
 * Pairs a workspace with a sync command typed as an update of workspace data; the workspace is
 * supplied through Workspace after construction.
 */
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;


namespace Lanvivio.Platform.SyncManager
{
    [System.Serializable]
    public class SyncUpdateWorkspaceDataCommand : SyncCommand
    {
        private AbstractWorkspace workspace = null;

        public AbstractWorkspace Workspace
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateWorkspaceDataCommand"/> class.
        /// </summary>
        public SyncUpdateWorkspaceDataCommand()
        {
            this.CommandType = CommandType.Update;
            // The item type WorkspaceUpdateData is what separates this command from the settings
            // update command.
            this.ItemType = ItemType.WorkspaceUpdateData;
            this.Progress = 0;
        }
    }
}
