namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Delete Group Command.
    /// </summary>
    [Serializable]
    public class SyncDeleteGroupCommand : SyncCommand
    {
        /// <summary>
        /// The workspace group.
        /// </summary>
        private WorkspaceUserGroup group;

        /// <summary>
        /// Initializes a new instance of the  <see cref="SyncDeleteGroupCommand"/> class.
        /// </summary>
        public SyncDeleteGroupCommand()
        {
            // Fixed to delete and group so the runner can route this command.
            this.CommandType = CommandType.Delete;
            this.ItemType = ItemType.Group;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace group.
        /// </summary>
        public WorkspaceUserGroup Group
        {
            get
            {
                return this.group;
            }

            set
            {
                this.group = value;
            }
        }

        #region ISyncCommand Members

        /// <summary>
        /// Gets Current ID.
        /// </summary>
        public override string CurrentID
        {
            get
            {
                // A missing group or empty ID yields an empty string, so the proxy never receives
                // null.
                if (this.group == null || string.IsNullOrEmpty(this.group.CurrentID))
                {
                    return string.Empty;
                }

                return this.group.CurrentID;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // A missing group or empty version yields an empty string.
                if (this.group == null || string.IsNullOrEmpty(this.group.Version))
                {
                    return string.Empty;
                }

                return this.group.Version;
            }
        }

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The group is the object this delete syncs.
            return this.group;
        }

        #endregion
    }
}
