/*
 * Proxy for a single deal. DealID and DealDetails are stored locally, and the four methods each
 * send an action bound to the inherited Id. Array results come back through as, and WSBResponse
 * results through a direct cast.
 */
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    public class DealProxy : AbstractProxy, IDeal
    {
        public DealProxy(ObjectId id)
            : base(id)
        {

        }

        public long DealID
        {
            get;
            set;
        }

        public DMSDealDetails DealDetails
        {
            get;
            set;
        }

        public ITrancheDetail[] GetTrancheDetails(bool includeInactive)
        {
            DealActionGetTranches action = new DealActionGetTranches(Id);
            // includeInactive is forwarded unchanged; the proxy itself does no filtering of the
            // returned tranches.
            action.IncludeInactive = includeInactive;
            return send(action) as ITrancheDetail[];
        }

        public WSBResponse SynchronizeTrancheDetail(DMSTranche trancheDetail)
        {
            DealActionSynchronizeTrancheDetail action = new DealActionSynchronizeTrancheDetail(Id);
            action.TrancheDetail = trancheDetail;
            return (WSBResponse)send(action);
        }

        public WSBResponse SynchronizeWorkingGroup(List<DMSWorkingGroupMember> dmsWorkingGroupMembers)
        {
            DealActionSynchronizeWorkingGroup action = new DealActionSynchronizeWorkingGroup(Id);
            // The whole member list goes on one action, so the working group is synchronized in a
            // single send rather than once per member.
            action.WorkingGroupMembers = dmsWorkingGroupMembers;
            return (WSBResponse)send(action);
        }

        public DMSWorkingGroupMember[] GetWorkingGroupMembers()
        {
            DealActionGetWorkingGroup action = new DealActionGetWorkingGroup(Id);
            return send(action) as DMSWorkingGroupMember[];
        }
    }
}
