/*
 * Describes a sync move of a folder as a SyncCommand wrapping one AbstractFolder. CurrentID and
 * Version read through to the folder and return an empty string when the folder is null or the
 * value is empty. The constructor sets CommandType Move, ItemType Folder and zero progress. After
 * loading, SetSyncJobReferences gives the folder its job's Workspace.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncMoveFolderCommand : SyncCommand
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
            { return folder; }
            set
            { folder = value; }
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

        public SyncMoveFolderCommand()
        {
            this.CommandType = CommandType.Move;
            this.ItemType = ItemType.Folder;
            this.Progress = 0;
        }

        /// <summary>
        /// Supplies the wrapped folder as the command's business object; this is null until Folder
        /// is assigned.
        /// </summary>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return this.folder;
        }
    }
}
