namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Delete Folder Command.
    /// </summary>
    [Serializable]
    public class SyncDeleteFolderCommand : SyncCommand
    {
        /// <summary>
        /// The folder.
        /// </summary>
        private AbstractFolder folder;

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

        /// <summary>
        /// Check whether the user wants to delete the subfolders and documents of this folder.
        /// </summary>
        private string deleteFolderContents = "T";

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDeleteFolderCommand"/> class.
        /// </summary>
        public SyncDeleteFolderCommand()
        {
            // Fixed to delete and folder so the runner can route this command.
            this.CommandType = CommandType.Delete;
            this.ItemType = ItemType.Folder;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to delete the subfolder and its contents or not.
        /// </summary>
        public string DeleteFolderContents
        {
            get
            {
                // Defaults to "T", so contents are included unless a caller sets another value.
                return this.deleteFolderContents;
            }

            set
            {
                this.deleteFolderContents = value;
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
            // The folder is the object this delete syncs.
            return this.folder;
        }

        #endregion
    }
}
