/*
 * A serializable sync command that creates a commentary item. Its constructor sets the command
 * type, item type and zero progress, and the Commentary property supplies the business object
 * returned by the getInternalBusinessObject override.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.SyncManager;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    [System.Serializable]
    public class SyncCreateCommentaryCommand : SyncCommand
    {
        #region Constructor
        public SyncCreateCommentaryCommand()
            : base()
        {
            this.CommandType = CommandType.CREATE;
            this.ItemType = ItemType.COMMENTARY;
            this.Progress = 0;
        }
        #endregion

        public Commentary Commentary { get; set; }

        /// <summary>
        /// Returns null until Commentary has been assigned.
        /// </summary>
        protected override IBusinessObject getInternalBusinessObject()
        {
            return Commentary;
        }
    }
}
