/*
 * Serializable record of one investor's allocation, with its contacts and a flag-style
 * AggregateStatus that setStatus and hasStatus update and test bitwise.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSInvestorAllocation
    {
        public string InvestorTrancheAssociationId { get; set; }

        public ChangeStatus Status { get; set; }

        public string InvestorOrgName { get; set; }

        public string InvestorOrgId { get; set; }

        public string ArrangerCrmOrgId { get; set; }

        public string ArrangerName { get; set; }

        public string OwnerUserId { get; set; }

        public string OwnerName { get; set; }

        public string LevelOfInterest { get; set; }

        public string CommitmentSpread { get; set; }

        public string CommitmentOrder { get; set; }

        public string FinalAllocation { get; set; }

        public string FinalOID { get; set; }

        public string WsGroupId { get; set; }

        public string PercentageOfGlobalCommitment { get; set; }

        public List<DMSInvestorContact> InvestorContacts { get; set; }

        public string Version { get; set; }

        public ChangeStatus AggregateStatus { get; set; }

		/// <summary>
		/// Adds bits with OR unless all of them are already set; for example, with AggregateStatus
		/// = A, setStatus(A|B) yields A|B.
		/// </summary>
		public void setStatus(ChangeStatus status)
		{
			if (!hasStatus(status))
			{
				AggregateStatus = AggregateStatus | status;
			}
		}

		/// <summary>
		/// True only when every bit of status is set: with AggregateStatus = A, hasStatus(A|B) is
		/// false. A status value of zero always returns true.
		/// </summary>
		public bool hasStatus(ChangeStatus status)
		{
			if ((AggregateStatus & status) == status)
			{
				return true;
			}

			return false;
		}
    }
}
