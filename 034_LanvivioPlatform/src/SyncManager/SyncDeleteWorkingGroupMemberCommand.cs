using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.SyncManager
{
    /// <summary>
    /// Clear command for a working group member; the member item is held only as a property and not
    /// returned as a business object.
    /// </summary>
    [System.Serializable]
    public class SyncDeleteWorkingGroupMemberCommand : SyncCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncDeleteWorkingGroupMemberCommand"/> class.
        /// </summary>
        public SyncDeleteWorkingGroupMemberCommand()
        {
            // CLEAR, not a delete type, is the command type used for removal here.
            this.CommandType = CommandType.CLEAR;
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
