/*
 * Holds one tranche's voting and commitment data as a serializable business object. Plain
 * properties carry amounts, currency, consent and election details, and a Terminated TrancheStatus
 * drives both IsTrancheTerminated and the proxy built by createProxy. Changes are tracked in a
 * flags-style aggregateStatus that setStatus, removeStatus and hasStatus edit with bitwise
 * operations. GetObjectData writes the fields under their property names and the SerializationInfo
 * constructor reads them back; each passes any failure to ILCException.HandleException and then
 * throws it wrapped in SaveRetrievePersistedDataException.
 */
using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.AmendmentVoting;


using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lanvivio.Platform.ObjectImpl.AmendmentVoting
{
    [Serializable()]
	public class TrancheGroup : AbstractBusinessObject, ITrancheGroup, ISerializable
	{
        private string trancheName;
        private string trancheID;
        private string groupName;
        private TrancheStatusType trancheStatus;
        private double? trancheCommitmentAmt;
        private double? totalCommitmentAmt;
        private double? proposedCommitmentAmt;
        private string currency;
        private string consent;
        private DateTime? submissionDate;
        private bool? agree;
        private ElectionOptions? electionOption;
        private double? currencyConversionPercent;
        private double? convertedCommitmentAmt;
        /// <summary>
        /// Unlike the other amounts this one is not nullable, so it starts at 0 and a missing
        /// stored value is also read back as 0.
        /// </summary>
        private double requestedCommitmentAmt;
        private double? votingPercentage;
        private ChangeStatus status;
        /// <summary>
        /// Accumulates ChangeStatus flags through setStatus and removeStatus, while status holds a
        /// single value assigned directly.
        /// </summary>
        private ChangeStatus aggregateStatus;

        /// <summary>
        /// Used for new instances; restored instances come through the SerializationInfo
        /// constructor instead.
        /// </summary>
        public TrancheGroup()
            : base()
		{
        }

        public string TrancheName
        {
            get { return trancheName; }
            set { trancheName = value; }
        }

        public string TrancheID
        {
            get { return trancheID; }
            set { trancheID = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public TrancheStatusType TrancheStatus
        {
            get { return trancheStatus; }
            set { trancheStatus = value; }
        }

        public double? TrancheCommitmentAmt
        {
            get { return trancheCommitmentAmt; }
            set { trancheCommitmentAmt = value; }
        }

        public double? TotalCommitmentAmt
        {
            get { return totalCommitmentAmt; }
            set { totalCommitmentAmt = value; }
        }

        public double? ProposedCommitmentAmt
        {
            get { return proposedCommitmentAmt; }
            set { proposedCommitmentAmt = value; }
        }

        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        public string Consent
        {
            get { return consent; }
            set { consent = value; }
        }

        public DateTime? SubmissionDate
        {
            get { return submissionDate; }
            set { submissionDate = value; }
        }

        public bool? Agree
        {
            get { return agree; }
            set { agree = value; }
        }

        public ElectionOptions? ElectionOption
        {
            get { return electionOption; }
            set { electionOption = value; }
        }

        public double? CurrencyConversionPercent
        {
            get { return currencyConversionPercent; }
            set { currencyConversionPercent = value; }
        }

        public double? ConvertedCommitmentAmt
        {
            get { return convertedCommitmentAmt; }
            set { convertedCommitmentAmt = value;}
        }

        public double RequestedCommitmentAmt
        {
            get { return requestedCommitmentAmt; }
            set { requestedCommitmentAmt = value; }
        }

        public double? VotingPercentage
        {
            get { return votingPercentage; }
            set { votingPercentage = value; }
        }
       
        public ChangeStatus Status 
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Assigning here replaces the whole flag set and skips the rules that setStatus applies.
        /// </summary>
        public ChangeStatus AggregateStatus
        {
            get { return aggregateStatus; }
            set { aggregateStatus = value; }
        }

        /// <summary>
        /// Returns TrancheStatus boxed as a ValueType for the overridden base member.
        /// </summary>
        public override ValueType DisplayStatus 
        {
            get { return (ValueType)TrancheStatus; }
        }

        /// <summary>
        /// The demand requires callers to hold serialization formatter permission before the state
        /// can be read out this way.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
             	// Keys come from nameof, so renaming a property changes its stored key and data
             	// saved under the old name no longer matches the constructor's lookups.
             	info.AddValue(nameof(AggregateStatus), AggregateStatus);
                info.AddValue(nameof(Status), Status);
                info.AddValue(nameof(ConvertedCommitmentAmt), ConvertedCommitmentAmt);
                info.AddValue(nameof(Agree), Agree);
                info.AddValue(nameof(Consent), Consent);
                info.AddValue(nameof(Currency), Currency);
                info.AddValue(nameof(CurrencyConversionPercent), CurrencyConversionPercent);
                info.AddValue(nameof(ElectionOption), ElectionOption);
                info.AddValue(nameof(GroupName), GroupName);
                info.AddValue(nameof(ProposedCommitmentAmt), ProposedCommitmentAmt);
                info.AddValue(nameof(RequestedCommitmentAmt), RequestedCommitmentAmt);
                info.AddValue(nameof(TotalCommitmentAmt), TotalCommitmentAmt);
                info.AddValue(nameof(TrancheCommitmentAmt), TrancheCommitmentAmt);
                info.AddValue(nameof(TrancheName), TrancheName);
                info.AddValue(nameof(SubmissionDate), SubmissionDate);
                info.AddValue(nameof(TrancheStatus), TrancheStatus);
                info.AddValue(nameof(VotingPercentage), VotingPercentage);
            }
			catch(Exception ex)
			{
				// The exception goes to the shared handler first, then is rethrown wrapped with
				// the original as its inner exception.
				ILCException.HandleException(ex);
				throw new SaveRetrievePersistedDataException("Error saving TrancheGroup", ex);
			}
	    }
		
		/// <summary>
		/// Rebuilds the object from the keys written by GetObjectData; read order does not matter
		/// because each value is looked up by name.
		/// </summary>
		public TrancheGroup(SerializationInfo info, StreamingContext context)
		{
			try
			{
                // Casting to a non-nullable enum throws if the lookup yields null, and that
                // failure is wrapped like any other below.
                AggregateStatus = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, nameof(AggregateStatus), typeof(ChangeStatus));
                Status = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, nameof(Status), typeof(ChangeStatus));
                // The nullable cast lets a null lookup result become a null ElectionOption rather
                // than an exception.
                ElectionOption = (ElectionOptions?)PersistenceUtility.GetObjectPropertyValue(info, nameof(ElectionOption), typeof(ElectionOptions));
                TrancheStatus = (TrancheStatusType)PersistenceUtility.GetObjectPropertyValue(info, nameof(TrancheStatus), typeof(TrancheStatusType));
                SubmissionDate = PersistenceUtility.GetDatePropertyValue(info, nameof(SubmissionDate));
                TrancheName = PersistenceUtility.GetStringPropertyValue(info, nameof(TrancheName));
                Currency = PersistenceUtility.GetStringPropertyValue(info, nameof(Currency));
                Consent = PersistenceUtility.GetStringPropertyValue(info, nameof(Consent));
                ConvertedCommitmentAmt = PersistenceUtility.GetDoublePropertyValue(info, nameof(ConvertedCommitmentAmt));
                TrancheCommitmentAmt = PersistenceUtility.GetDoublePropertyValue(info, nameof(TrancheCommitmentAmt));
                ProposedCommitmentAmt = PersistenceUtility.GetDoublePropertyValue(info, nameof(ProposedCommitmentAmt));
                // The ?? 0 turns a null stored value into 0 because this property cannot hold
                // null.
                RequestedCommitmentAmt = PersistenceUtility.GetDoublePropertyValue(info, nameof(RequestedCommitmentAmt)) ?? 0;
                TotalCommitmentAmt = PersistenceUtility.GetDoublePropertyValue(info, nameof(TotalCommitmentAmt));
                CurrencyConversionPercent = PersistenceUtility.GetDoublePropertyValue(info, nameof(CurrencyConversionPercent));
                VotingPercentage = PersistenceUtility.GetDoublePropertyValue(info, nameof(VotingPercentage));
                Agree = PersistenceUtility.GetBoolPropertyValue(info, nameof(Agree));
            }
			catch(Exception ex)
			{
				ILCException.HandleException(ex);
				throw new SaveRetrievePersistedDataException("Error retrieving TrancheGroup", ex);
			}
		}

        /// <summary>
        /// The terminated flag is copied into the proxy when it is built, so a later change to
        /// TrancheStatus does not reach an existing proxy.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new TrancheGroupProxy(Id)
            {
                IsTrancheTerminated = TrancheStatus == TrancheStatusType.Terminated
            };
        }

        /// <summary>
        /// Adds status to the flag set unless all its bits are already there; passing NotChanged
        /// also undoes a pending delete. Example: with Created and Deleted set,
        /// setStatus(NotChanged) clears Deleted and then Created, leaving neither flag.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!hasStatus(status))
                aggregateStatus = aggregateStatus | status;

            if ((status == ChangeStatus.NotChanged) && hasStatus(ChangeStatus.Deleted))
            {
                // XOR acts as a clear here only because hasStatus has just confirmed the flag is
                // set; without that check it would turn the flag on.
                aggregateStatus = aggregateStatus ^ ChangeStatus.Deleted;
                if (hasStatus(ChangeStatus.Created))
                    aggregateStatus = aggregateStatus ^ ChangeStatus.Created;
            }
        }

        /// <summary>
        /// Clears status only when all its bits are present, since XOR on an absent flag would set
        /// it instead.
        /// </summary>
        public void removeStatus(ChangeStatus status)
        {
            if (hasStatus(status))
                aggregateStatus = aggregateStatus ^ status;
        }

        /// <summary>
        /// True only when every bit of status is set, so a combined mask needs all its flags.
        /// </summary>
        public bool hasStatus(ChangeStatus status)
        {
            if ((aggregateStatus & status) == status)
                return true;

            return false;
        }

        /// <summary>
        /// Computed on each read from TrancheStatus, unlike the copy taken into the proxy.
        /// </summary>
        public bool IsTrancheTerminated 
        {
            get { return this.TrancheStatus == TrancheStatusType.Terminated;  }
        }
    }
}
