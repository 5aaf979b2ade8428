namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Create Tranche Allocation Command implementation.
    /// </summary>
    [Serializable]
    public class SyncCreateTrancheAllocationCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateTrancheAllocationCommand"/> class.
        /// </summary>
        public SyncCreateTrancheAllocationCommand()
        {
            // Fixed to create and tranche allocation so the runner can route this command without
            // inspecting the item.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.TrancheAllocations;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the tranche allocation item.
        /// </summary>
        /// <value>
        /// The tranche allocation item.
        /// </value>
        public TrancheAllocation TrancheAllocationItem { get; set; }

        #region ISyncCommand Members

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The allocation set on TrancheAllocationItem is the object this command syncs; null
            // until it is assigned.
            return this.TrancheAllocationItem;
        }

        #endregion
    }
}
