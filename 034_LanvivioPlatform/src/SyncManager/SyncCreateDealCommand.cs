namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Platform.ObjectImpl;

    /// <summary>
    /// Create Deal Command implementation.
    /// </summary>
    [Serializable]
    public class SyncCreateDealCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateDealCommand"/> class.
        /// </summary>
        public SyncCreateDealCommand()
        {
            // Fixed to create and deal so the runner can route this command without inspecting the
            // item.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.Deal;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the deal item.
        /// </summary>
        /// <value>
        /// The deal item.
        /// </value>
        public Deal DealItem { get; set; }

        #region ISyncCommand Members

        // <summary>
        /// Gets Internal business object. Child classes MUST override this method.
        /// </summary>
        /// <returns>
        /// Abstract business object.
        /// </returns>
        protected override IBusinessObject getInternalBusinessObject()
        {
            // The deal set on DealItem is the object this command syncs; null until the caller
            // assigns it.
            return this.DealItem;
        }
        #endregion
    }
}
