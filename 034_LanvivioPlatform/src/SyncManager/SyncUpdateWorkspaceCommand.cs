/*
 * Holds a workspace and a frozen-state flag for a sync command that updates a workspace; the
 * caller fills in both after construction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateWorkspaceCommand : SyncCommand
    {
        /// <summary>
        /// Starts false and changes only through SetFrozen.
        /// </summary>
        private bool setFrozen = false;
        private AbstractWorkspace workspace=null;

        /// <summary>
        /// Gets or sets the set frozen state flag.
        /// </summary>
        /// <value>The set frozen state flag.</value>
        public bool SetFrozen {
            get { return setFrozen; }
            set { setFrozen = value; }
        }

		/// <summary>
		/// Sets the command and item types for a workspace update, with progress at zero.
		/// </summary>
		public SyncUpdateWorkspaceCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.Workspace;
            this.Progress = 0;
        }

        public AbstractWorkspace Workspace {
            get { return workspace; }
            set { workspace = value; }
        }
    }

}
