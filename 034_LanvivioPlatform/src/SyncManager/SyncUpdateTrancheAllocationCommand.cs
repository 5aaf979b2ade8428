using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Update command for a single tranche allocation, exposing the allocation as its business
    /// object.
    /// </summary>
    [Serializable]
    public class SyncUpdateTrancheAllocationCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateTrancheAllocationCommand"/> class.
        /// </summary>
        public SyncUpdateTrancheAllocationCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.TrancheAllocations;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the tranche allocation item.
        /// </summary>
        /// <value>The tranche allocation item.</value>
        public TrancheAllocation TrancheAllocationItem { get; set; }

        /// <summary>
        /// Get Internal business object
        /// </summary>
        /// <returns></returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // Null until TrancheAllocationItem is assigned.
            return this.TrancheAllocationItem;
        }
    }
}
