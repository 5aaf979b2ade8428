/*
 * Wraps a DMSTrancheAllocation item; investor contacts are synchronized and read back keyed by
 * investor name.
 */
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ITrancheAllocation : IBusinessObject
    {
        DMSTrancheAllocation DMSTrancheAllocationItem { get; }
        WSBResponse SynchronizeInvestorContacts(string investorName, List<DMSInvestorContact> dmsInvestorContacts);
        DMSInvestorContact[] GetInvestorContacts(string investorName);
    }
}
