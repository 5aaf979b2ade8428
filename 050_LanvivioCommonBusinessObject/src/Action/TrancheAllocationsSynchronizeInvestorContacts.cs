/*
 * Serializable action that carries an object id, an investor name and a list of DMSInvestorContact
 * items.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class TrancheAllocationsSynchronizeInvestorContacts : AbstractAction
    {
        public TrancheAllocationsSynchronizeInvestorContacts(ObjectId id)
            : base(id)
        {
        }

        public string InvestorName { get; set; }

        /// <summary>
        /// Null until assigned. The list is held by reference, so later changes the caller makes to
        /// it show up here.
        /// </summary>
        public List<DMSInvestorContact> DMSInvestorContacts
        {
            get;
            set;
        }
    }
}
