namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Creates the folder.
    /// </summary>
    [Serializable]
    public class SyncCreateFolderCommand : SyncCommand
    {
        /// <summary>
        /// The folder.
        /// </summary>
        private AbstractFolder folder;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateFolderCommand"/> class.
        /// </summary>
        public SyncCreateFolderCommand()
        {
            // Fixed to create and folder so the runner can route this command.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.Folder;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the folder.
        /// </summary>
        public AbstractFolder Folder
        {
            get
            {
                return this.folder;
            }

            set
            {
                this.folder = value;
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
                // A missing folder or empty ID yields an empty string, so the proxy never receives
                // null.
                if (this.folder == null || string.IsNullOrEmpty(this.folder.CurrentID))
                {
                    return string.Empty;
                }

                return this.folder.CurrentID;
            }
        }

        /// <summary>
        /// Gets Version.
        /// </summary>
        public override string Version
        {
            get
            {
                // A missing folder or empty version yields an empty string.
                if (this.folder == null || string.IsNullOrEmpty(this.folder.Version))
                {
                    return string.Empty;
                }

                return this.folder.Version;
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
            // The folder is the object this create syncs.
            return this.folder;
        }

        #endregion
    }
}
