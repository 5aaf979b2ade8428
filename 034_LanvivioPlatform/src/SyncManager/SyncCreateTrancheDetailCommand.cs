using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Create command for a tranche detail; the detail item is returned as the internal business
    /// object.
    /// </summary>
    [Serializable]
    public class SyncCreateTrancheDetailCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateTrancheDetailCommand"/> class.
        /// </summary>
        public SyncCreateTrancheDetailCommand()
        {
            this.CommandType = CommandType.Add;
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
