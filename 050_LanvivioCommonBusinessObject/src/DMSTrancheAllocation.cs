/*
 * Serializable wrapper around a list of investor allocations.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSTrancheAllocation
    {
        public List<DMSInvestorAllocation> InvestorAllocation { get; set; }

    }
}
