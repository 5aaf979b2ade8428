using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Update command for a working group member, carrying the member item as a plain property.
    /// </summary>
    [System.Serializable]
    public class SyncUpdateWorkingGroupMemberCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncUpdateWorkingGroupMemberCommand"/> class.
        /// </summary>
        public SyncUpdateWorkingGroupMemberCommand()
        {
            this.CommandType = CommandType.Update;
            this.ItemType = ItemType.WorkingGroupMember;
            this.Progress = 0;
        }

        /// <summary>
        /// Gets or sets the WorkingGroupMember item.
        /// </summary>
        /// <value>The WorkingGroupMember item.</value>
        public DMSWorkingGroupMember WorkingGroupMemberItem { get; set; }
    }
}
