namespace Lanvivio.Platform.SyncManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Investor Contact Command implementation.
    /// </summary>
    [Serializable]
    public class SyncCreateInvestorContactCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateInvestorContactCommand"/> class.
        /// </summary>
        public SyncCreateInvestorContactCommand()
        {
            // Investor contacts are recorded as deal members; this command carries no business
            // object override.
            this.CommandType = CommandType.Add;
            this.ItemType = ItemType.WorkingGroupMember;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the Investor Contact item.
        /// </summary>
        /// <value>
        /// The Investor Contact item.
        /// </value>
        public DMSInvestorContact InvestorContactItem { get; set; }
    }
}
