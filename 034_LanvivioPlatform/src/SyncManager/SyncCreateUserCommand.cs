namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Creates the  user.
    /// </summary>
    [Serializable]
    public class SyncCreateUserCommand : SyncCommand
    {
        /// <summary>
        /// The Workspace user.
        /// </summary>
        private AbstractWorkspaceUser user;

        /// <summary>
        /// Initializes a new instance of the  <see cref="SyncCreateUserCommand"/> class.
        /// </summary>
        public SyncCreateUserCommand()
        {
            // Fixed to create and user so the runner can route this command.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.User;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the workspace user.
        /// </summary>
        public AbstractWorkspaceUser User
        {
            get
            {
                return this.user;
            }

            set
            {
                this.user = value;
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
                // Users expose CurrentId; a missing user or empty ID yields an empty string.
                if (this.user == null || string.IsNullOrEmpty(this.user.CurrentId))
                {
                    return string.Empty;
                }

                return this.user.CurrentId;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // A missing user or empty version yields an empty string.
                if (this.user == null || string.IsNullOrEmpty(this.user.Version))
                {
                    return string.Empty;
                }

                return this.user.Version;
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
            // The user is the object this create syncs.
            return this.user;
        }

        #endregion
    }
}
