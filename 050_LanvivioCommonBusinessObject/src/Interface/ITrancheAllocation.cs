/*
 * Declares a business object that exposes one tranche allocation record and reads or synchronizes
 * investor contacts, keyed by investor name.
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
