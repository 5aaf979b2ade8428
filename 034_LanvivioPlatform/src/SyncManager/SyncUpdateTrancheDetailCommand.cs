using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Update command for a tranche detail; same shape as the create command, differing only in
    /// CommandType.
    /// </summary>
    [Serializable]
    public class SyncUpdateTrancheDetailCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateTrancheDetailCommand"/> class.
        /// </summary>
        public SyncUpdateTrancheDetailCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.TrancheDetail;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the tranche detail item.
        /// </summary>
        /// <value>The tranche detail item.</value>
        public TrancheDetail TrancheDetailItem { get; set; }

        /// <summary>
        /// Get Internal business object
        /// </summary>
        /// <returns></returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // Null until TrancheDetailItem is assigned.
            return this.TrancheDetailItem;
        }
    }
}
