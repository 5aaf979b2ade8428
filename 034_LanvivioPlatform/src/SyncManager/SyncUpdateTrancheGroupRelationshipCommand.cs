namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Tranche group Relationship Command implementation.
    /// </summary>
    [Serializable]
    public class SyncUpdateTrancheGroupRelationshipCommand : SyncCommand
    {
        /// <summary>
        /// The workspace group.
        /// </summary>
        private WorkspaceUserGroup workspaceUserGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateTrancheGroupRelationshipCommand"/> class.
        /// </summary>
        public SyncUpdateTrancheGroupRelationshipCommand()
        {
            // Recorded as an update to a tranche group, not a plain group.
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.TrancheGroup;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace user group.
        /// </summary>
        /// <value>
        /// The workspace user group.
        /// </value>
        public WorkspaceUserGroup WorkspaceUserGroup
        {
            get
            {
                return this.workspaceUserGroup;
            }

            set
            {
                this.workspaceUserGroup = value;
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
                if (this.workspaceUserGroup == null || string.IsNullOrEmpty(this.workspaceUserGroup.CurrentID))
                {
                    return string.Empty;
                }

                return this.workspaceUserGroup.CurrentID;
            }
        }

        // <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // A missing group or empty version yields an empty string, so the proxy never
                // receives null.
                if (this.workspaceUserGroup == null || string.IsNullOrEmpty(this.workspaceUserGroup.Version))
                {
                    return string.Empty;
                }

                return this.workspaceUserGroup.Version;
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
            // The group is the object this relationship update syncs.
            return this.workspaceUserGroup;
        }

        #endregion
    }
}
