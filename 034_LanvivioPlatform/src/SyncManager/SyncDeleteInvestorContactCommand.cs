namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Delete Investor Contact Command Implementation.
    /// </summary>
    [Serializable]
    public class SyncDeleteInvestorContactCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDeleteInvestorContactCommand"/> class.
        /// </summary>
        public SyncDeleteInvestorContactCommand()
        {
            // Deletes are recorded against deal members, the same item type used when the contact
            // was created.
            this.CommandType = CommandType.Delete;
            this.ItemType = ItemType.WorkingGroupMember;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the investor contact item.
        /// </summary>
        /// <value>
        /// The investor contact item.
        /// </value>
        public DMSInvestorContact InvestorContactItem { get; set; }
    }
}
