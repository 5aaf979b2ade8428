/*
 * Deal business object with a numeric id and details. It lists tranche details, including inactive
 * ones only when asked. It synchronizes one tranche or a whole working-group list and returns the
 * current working-group members.
 */
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDeal : IBusinessObject
    {
        long DealID { get; }

        DMSDealDetails DealDetails { get; }
        
        ITrancheDetail[] GetTrancheDetails(bool includeInactive);

        WSBResponse SynchronizeTrancheDetail(DMSTranche trancheDetail);

        WSBResponse SynchronizeWorkingGroup(List<DMSWorkingGroupMember> dmsWorkingGroupMembers);

        DMSWorkingGroupMember[] GetWorkingGroupMembers();

    }
}
