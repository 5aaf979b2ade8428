/*
 * Wraps another ITrancheAllocation and answers its allocation item and investor-contact calls by
 * forwarding them to the wrapped object, which is fetched through getCore on each use.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using System.Collections.Generic;


namespace Lanvivio.Client.Surrogate
{
	/// <summary>
	/// Serializable applies to this type only; the core field it forwards to is declared in the
	/// base class.
	/// </summary>
	[Serializable]
	public class TrancheAllocationsSurrogate : AbstractSurrogate, Lanvivio.Common.BusinessObject.Interface.ITrancheAllocation
	{
        public DMSTrancheAllocation DMSTrancheAllocationItem
        {
            get
            {
                return getCore().DMSTrancheAllocationItem;
            }
        }

        public TrancheAllocationsSurrogate()
		{
		}
		
		public TrancheAllocationsSurrogate(ITrancheAllocation core) :  base(core)
		{					
		}
		
		/// <summary>
		/// The as cast gives null for a missing or non-matching core, and the forwarding members
		/// then throw NullReferenceException.
		/// </summary>
		private ITrancheAllocation getCore()
		{			
			return core as ITrancheAllocation;
		}

        public DMSInvestorContact[] GetInvestorContacts(string investorName)
        {
            return getCore().GetInvestorContacts(investorName);
        }

        /// <summary>
        /// The list is passed to the core as given, with no copy or null check here.
        /// </summary>
        public WSBResponse SynchronizeInvestorContacts(string investorName, List<DMSInvestorContact> dmsInvestorContacts)
        {
            return getCore().SynchronizeInvestorContacts(investorName, dmsInvestorContacts);
        }
    }
}
