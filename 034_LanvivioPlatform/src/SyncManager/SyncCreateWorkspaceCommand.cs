namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Creates the workspace.
    /// </summary>
    [Serializable]
    public class SyncCreateWorkspaceCommand : SyncCommand
    {
        /// <summary>
        /// The workspace.
        /// </summary>
        private AbstractWorkspace workspace;

        /// <summary>
        /// Initializes a new instance of the SyncCreateWorkspaceCommand class. 
        /// </summary>
        public SyncCreateWorkspaceCommand()
        {
            // Workspace creation keeps the base empty ID and version.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.Workspace;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace.
        /// </summary>
        public AbstractWorkspace Workspace
        {
            get
            {
                return this.workspace;
            }

            set
            {
                this.workspace = value;
            }
        }
    }
}
