using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Create command for a working group member; it differs from the update and clear variants
    /// only in CommandType.
    /// </summary>
    [System.Serializable]
    public class SyncCreateWorkingGroupMemberCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCreateWorkingGroupMemberCommand"/> class.
        /// </summary>
        public SyncCreateWorkingGroupMemberCommand()
        {
            this.CommandType = CommandType.Add;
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
