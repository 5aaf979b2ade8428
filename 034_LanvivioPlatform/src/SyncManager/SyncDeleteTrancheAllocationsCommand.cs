using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Clear command for tranche allocations; it uses CLEAR rather than a delete type, with the
    /// allocation item as its business object.
    /// </summary>
    [Serializable]
    public class SyncDeleteTrancheAllocationsCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDeleteTrancheAllocationsCommand"/> class.
        /// </summary>
        public SyncDeleteTrancheAllocationsCommand()
        {
            CommandType = CommandType.CLEAR;
            ItemType = ItemType.TrancheAllocations;
            Progress = 0;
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
            // Null when no allocation item was set.
            return TrancheAllocationItem;
        }
    }
}
