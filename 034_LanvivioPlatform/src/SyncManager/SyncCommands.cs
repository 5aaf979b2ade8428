/*
 * Defines two sync command types; each constructor fixes the command type and item type and starts
 * Progress at 0.
 */
using System;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Alerts;
using Lanvivio.Common;

namespace Lanvivio.Platform.SyncManager
{
    [Serializable]
    public class SyncCreateCommentaryCommand : SyncCommand
    {
        public SyncCreateCommentaryCommand()
        {
            CommandType = Lanvivio.Common.CommandType.CreateCommentary;
            ItemType = Lanvivio.Common.ItemType.Commentary;

            Progress = 0;
        }

        public Commentary Commentary { get; set; }


        


        /// <summary>
        /// The commentary is what this command exposes as its business object, so the result is
        /// null until Commentary is set.
        /// </summary>
        protected override Common.BusinessObject.Interface.IBusinessObject getInternalBusinessObject()
        {
            return this.Commentary;
        }
    }
    [Serializable]
    public class SyncCopyBPMProcessesCommand : SyncCommand
    {
        /// <summary>
        /// Sets only the command and item types; this class does not override the business object
        /// accessor.
        /// </summary>
        public SyncCopyBPMProcessesCommand()
        {
                CommandType = Lanvivio.Common.CommandType.CopyBPMProcesses;
                ItemType = Lanvivio.Common.ItemType.WorkspaceConnections;

            Progress = 0;
        }
    }
}
