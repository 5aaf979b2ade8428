/*
 * Serializable record of one investor contact, plus sync result fields: end time, error code and
 * reason, sync status and item type. AggregateStatus follows the same bitwise setStatus and
 * hasStatus rules as DMSInvestorAllocation.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSInvestorContact
    {
        public string TrancheId { get; set; }

        public string TrancheName { get; set; }

        public string CrmOrganizationId { get; set; }

        public string Organization { get; set; }

        public string CrmContactId { get; set; }

        public string CrmContactName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Version { get; set; }

        public ChangeStatus AggregateStatus { get; set; }

		public void setStatus(ChangeStatus status)
		{
			if (!hasStatus(status))
			{
				AggregateStatus = AggregateStatus | status;
			}
		}

		/// <summary>
		/// Requires every bit of status to be present; partial overlap returns false.
		/// </summary>
		public bool hasStatus(ChangeStatus status)
		{
			if ((AggregateStatus & status) == status)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A non-nullable DateTime, so it reads DateTime.MinValue until assigned.
		/// </summary>
		public DateTime EndDateTime { get; set; }

		public string WSBErrorCode { get; set; }

		public string ErrorReason { get; set; }
		
		public SyncCommandStatus SyncStatus { get; set; }
		public ItemType ItemType { get; set; }
    }
}
