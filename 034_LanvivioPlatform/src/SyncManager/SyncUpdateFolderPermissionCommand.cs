/*
 * Describes a sync update of a folder's permissions as a SyncCommand wrapping one AbstractFolder.
 * CurrentID and Version read through to the folder and return an empty string when it is null or
 * the value is empty. The constructor sets CommandType Update, ItemType Folder and zero progress.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncUpdateFolderPermissionCommand : SyncCommand
    {
        private AbstractFolder folder = null;

        public override string CurrentID
        {
            get
            {
                if (folder == null || string.IsNullOrEmpty(folder.CurrentID))
                {
                    return string.Empty;
                }
                else
                {
                    return folder.CurrentID;
                }
            }
        }

        public AbstractFolder Folder
        {
            get
            {
                return folder;
            }
            set
            {
                folder = value;
            }
        }

        public override string Version
        {
            get
            {
                if (folder == null || string.IsNullOrEmpty(folder.Version))
                {
                    return string.Empty;
                }
                else
                {
                    return folder.Version;
                }
            }
        }

        public SyncUpdateFolderPermissionCommand()
        {
            this.CommandType = CommandType.Update;
            // These match SyncUpdateFolderCommand exactly, so only the class itself tells the two
            // apart.
            this.ItemType = ItemType.Folder;
            this.Progress = 0;
        }
    }
}
