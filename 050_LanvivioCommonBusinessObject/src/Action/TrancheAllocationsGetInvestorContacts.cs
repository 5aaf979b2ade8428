/*
 * Serializable action that pairs an object id with an investor name.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class TrancheAllocationsGetInvestorContacts : AbstractAction
    {
        public TrancheAllocationsGetInvestorContacts(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Null until assigned. The class does not check or trim the value.
        /// </summary>
        public string InvestorName { get; set; }
    }
}
