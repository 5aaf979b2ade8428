/*
 * Serializable action whose only payload is a list of DMSWorkingGroupMember entries, which stays
 * null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DealActionSynchronizeWorkingGroup : AbstractAction
    {
        public DealActionSynchronizeWorkingGroup(ObjectId id) : base(id) { }
        public List<DMSWorkingGroupMember> WorkingGroupMembers { get; set; }
    }
}
