/*
 * Wraps a core IDeal and answers every IDeal member by forwarding to it, including tranche and
 * working group synchronization. The core is reached through the inherited core field and is cast
 * again on every call.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using System.Windows.Forms;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class DealSurrogate : AbstractSurrogate, IDeal
    {
        public long DealID
        {
            get { return getCore().DealID; }
        }

        public DMSDealDetails DealDetails
        {
            get { return getCore().DealDetails; }
        }

        public DealSurrogate() 
        {
            
        }

        public DealSurrogate(IDeal core)
            : base(core)
        {
        }
    	
        /// <summary>
        /// The core is re-cast on each call rather than stored as a typed field. If the core is
        /// null or not an IDeal, every member throws NullReferenceException.
        /// </summary>
        private  IDeal getCore() 
        {
        	return core as IDeal;
        }

        /// <summary>
        /// The includeInactive flag is passed straight through, so any filtering of inactive
        /// tranches happens in the core.
        /// </summary>
        public ITrancheDetail[] GetTrancheDetails(bool includeInactive)
        {
            return getCore().GetTrancheDetails(includeInactive);
        }

        public WSBResponse SynchronizeTrancheDetail(DMSTranche trancheDetail)
        {
            return getCore().SynchronizeTrancheDetail(trancheDetail);
        }

        public WSBResponse SynchronizeWorkingGroup(System.Collections.Generic.List<DMSWorkingGroupMember> dmsWorkingGroupMembers)
        {
            // The member list goes to the core as the same List reference. GetWorkingGroupMembers
            // reads the core's members back as an array.
            return getCore().SynchronizeWorkingGroup(dmsWorkingGroupMembers);
        }

        public DMSWorkingGroupMember[] GetWorkingGroupMembers()
        {
             return getCore().GetWorkingGroupMembers();
        }
    }
}
