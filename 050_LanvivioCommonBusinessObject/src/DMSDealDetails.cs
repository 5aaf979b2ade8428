/*
 * Defines the data carried for a deal: the deal itself with its nested arrangers, fees, dates,
 * owner and working group members, plus a borrower entity record. Only DMSWorkingGroupMember has
 * behaviour; it keeps a bit-flag set of ChangeStatus values alongside its sync outcome fields.
 * Most values, including amounts and dates, are strings; DealID is a long and FeeAmount a nullable
 * double.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSDealDetails
    {
        public string CusIp { get; set; }

        /// <summary>
        /// DealID is numeric here, while DMSCommentary and DMSTransferStatus keep the deal id as a
        /// string, so passing it between them needs a conversion.
        /// </summary>
        public long DealID { get; set; }

        public string Version { get; set; }

        public string DealName { get; set; }

        public bool IsJbr { get; set; }

        public string DealTeamRegion { get; set; }

        public string Sector { get; set; }

        public string Currency { get; set; }

        public string Stage { get; set; }

        public string Commitment { get; set; }

        public string Status { get; set; }

        public string SyndicationType { get; set; }

        public string LendingType { get; set; }

        public string ClientRelationshipRank { get; set; }

        public string PrimaryBorrowerName { get; set; }

        public string PrimaryBorrowerId { get; set; }

        public DMSDealInternalArranger InternalArranger { get; set; }

        public DMSDealArranger[] ArrangerList { get; set; }

        public DMSFee[] FeeDetails { get; set; }

        public DMSDealDate ProposedCloseDate { get; set; }

        public DMSDealDate EffectiveDate { get; set; }

        public string DmsUserId { get; set; }

        public string ExternalId { get; set; }

        public string BorrowerRegion { get; set; }

        public DMSDealOwner DealOwner { get; set; }

        /// <summary>
        /// A List rather than an array, and null until assigned.
        /// </summary>
        public List<DMSWorkingGroupMember> WorkingGroupMembers { get; set; }
    }

    [Serializable]
    public class DMSDealOwner
    {
        public String DMSUserId { get; set; }

    }

    [Serializable]
    public class DMSDealInternalArranger
    {
        public string OrganizationId { get; set; }

        public string OrganizationName { get; set; }

        public string UnderwrittenValue { get; set; }

        public string JbrPermissionType { get; set; }

        public string[] Titles { get; set; }

        public string ArrangerId { get; set; }
    }

    [Serializable]
    public class DMSDealArranger
    {
        public string OrganizationId { get; set; }

        public string UnderwrittenValue { get; set; }

        public string OrganizationName { get; set; }

        public string ArrangerId { get; set; }

        public string JbrPermissionType { get; set; }

        public string[] Titles { get; set; }
    }

    /// <summary>
    /// Wraps a date as a string of milliseconds. No conversion to DateTime happens here.
    /// </summary>
    [Serializable]
    public class DMSDealDate
    {
        public string MilliSeconds { get; set; }
    }

    /// <summary>
    /// Class to place the working group member details
    /// </summary>
    [Serializable]
    public class DMSWorkingGroupMember
    {
        public string WorkingGroupMemberId { get; set; }

        public string MemberUserId { get; set; }

        public string MemberOrganizationId { get; set; }

        public bool IsLead { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string EmailAddress { get; set; }

        public string Phone { get; set; }

        public string OrganizationName { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Treated as a set of flags: setStatus ORs bits in and hasStatus tests them. Neither
        /// method ever clears a bit.
        /// </summary>
        public ChangeStatus AggregateStatus { get; set; }

        /// <summary>
        /// ORs the bits of status into AggregateStatus. Skipping the OR when the bits are already
        /// present changes nothing, because OR-ing set bits again leaves the value the same. For
        /// example, AggregateStatus 1 with status 4 gives 5.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!hasStatus(status))
            {
                AggregateStatus = AggregateStatus | status;
            }
        }

        /// <summary>
        /// True only when every bit of status is set in AggregateStatus. With AggregateStatus 5,
        /// status 4 gives 5 &amp; 4 = 4 and returns true, while status 6 gives 4 and returns false.
        /// A status of 0 always returns true.
        /// </summary>
        public bool hasStatus(ChangeStatus status)
        {
            if ((AggregateStatus & status) == status)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DateTime EndDateTime { get; set; }

        public string WSBErrorCode { get; set; }

        public string ErrorReason { get; set; }

        public SyncCommandStatus SyncStatus { get; set; }

        public ItemType ItemType { get; set; }
    }

    [Serializable]
    public class DMSFee
    {
        public string FeeId { get; set; }

        public string FeeType { get; set; }

        /// <summary>
        /// Nullable, so a missing amount stays distinct from 0. AssociatedFeeAmount, by contrast,
        /// is kept as text.
        /// </summary>
        public double? FeeAmount { get; set; }

        public string AssociatedFeeAmount { get; set; }

        public string FeeFrequency { get; set; }

        public string PlCode { get; set; }
    }

    [Serializable]
    public class DMSBorrowerEntityDetail
    {
        public string TrancheBorrowerId { get; set; }

        public string CrmOrganizationId { get; set; }

        public string LegalName { get; set; }

        public string Region { get; set; }
    } 
}
