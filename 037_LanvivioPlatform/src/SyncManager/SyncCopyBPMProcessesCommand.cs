/*
 * A serializable sync command that marks itself as a COPY_BPM_PROCESSES operation on BPM items,
 * starting at zero progress, and adds no data of its own.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.SyncManager;

namespace Lanvivio.Platform.SyncManager
{
    [System.Serializable]
    public class SyncCopyBPMProcessesCommand : SyncCommand
    {
        #region Constructor
        public SyncCopyBPMProcessesCommand()
            : base()
        {
            this.CommandType = CommandType.COPY_BPM_PROCESSES;
            this.ItemType = ItemType.BPM;
            this.Progress = 0;
        }
        #endregion
    }
}
