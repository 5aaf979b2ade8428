/*
 * Reaches a tranche allocation's investor contacts through two actions keyed by the inherited Id,
 * while DMSTrancheAllocationItem is held only on the instance.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Summary description for TrancheAllocationProxy.
    /// Proxy for business object TrancheAllocation.
    /// Implements interface ITrancheAllocation.
    /// </summary>
    [Serializable]
    public class TrancheAllocationProxy : AbstractProxy, ITrancheAllocation
    {
        public TrancheAllocationProxy(ObjectId id) : base(id)
        {            
        }

        /// <summary>
        /// Auto-property kept locally; neither method below reads it or sends it.
        /// </summary>
        public DMSTrancheAllocation DMSTrancheAllocationItem { get; set; }

        public DMSInvestorContact[] GetInvestorContacts(string investorName)
        {
            TrancheAllocationsGetInvestorContacts action = new TrancheAllocationsGetInvestorContacts(Id);
            action.InvestorName = investorName;
            // Returns null when the reply is null or not a DMSInvestorContact array.
            return (send(action) as DMSInvestorContact[]);
        }

        public WSBResponse SynchronizeInvestorContacts(string investorName, System.Collections.Generic.List<DMSInvestorContact> dmsInvestorContacts)
        {
            TrancheAllocationsSynchronizeInvestorContacts action = new TrancheAllocationsSynchronizeInvestorContacts(Id);
            // The caller's list reference is attached as is, together with investorName, and the
            // reply is cast directly to WSBResponse.
            action.DMSInvestorContacts = dmsInvestorContacts;
            action.InvestorName = investorName;
            return (WSBResponse)send(action);
        }
    }
}
