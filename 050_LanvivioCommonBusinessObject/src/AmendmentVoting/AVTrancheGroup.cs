/*
 * Holds one tranche's voting data as plain get/set properties with no validation: identity,
 * status, commitment amounts, currency, consent answers, election choice and submission date.
 * Unlike the neighbouring business objects, it carries no Serializable attribute.
 */
using System;


namespace Lanvivio.Common.BusinessObject.AmendmentVoting
{
    /// <summary>
    /// This class holds all the Vote tranche related data.
    /// </summary>
    public class AVTrancheGroup
    {
        #region Member variables
        private string trancheName;
        private string trancheId;
        private string groupName;
        /// <summary>
        /// This is a non-nullable enum, so an unset tranche reports the enum's zero value rather
        /// than no status.
        /// </summary>
        private TrancheStatusType trancheStatus;
        /// <summary>
        /// The amounts are nullable so that a missing figure stays null instead of reading as 0.
        /// Callers need HasValue or a null check before doing arithmetic on them.
        /// </summary>
        private Nullable<Double> trancheCommitmentAmt;
        private Nullable<Double> totalCommitmentAmt;
        private Nullable<Double> proposedCommitmentAmt;
        private string currency;
        /// <summary>
        /// Consent and agreement are kept as free strings, so any value is accepted and no
        /// comparison rule is enforced here.
        /// </summary>
        private string consent;
        private string agree;
        /// <summary>
        /// Null means no election was made, which an enum field could not express on its own.
        /// </summary>
        private Nullable<ElectionOptions> electionOption;
        private Nullable<DateTime> submissionDate;
        /// <summary>
        /// Nothing in this class derives ConvertedCommitmentAmt from the conversion percent or the
        /// other amounts, so whoever sets one must keep the related values consistent.
        /// </summary>
        private Nullable<double> currencyConversionPercent;
        private Nullable<double> convertedCommitmentAmt;
        private Nullable<Double> votingPercentage;

        #endregion

        #region  Member Properties
        public string TrancheName
        {
            get { return trancheName; }
            set { trancheName = value; }
        }
        public string TrancheID
        {
            get { return trancheId; }
            set { trancheId = value; }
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
        public Nullable<Double> TrancheCommitmentAmt
        {
            get { return trancheCommitmentAmt; }
            set { trancheCommitmentAmt = value; }
        }
        public Nullable<Double> TotalCommitmentAmt
        {
            get { return totalCommitmentAmt; }
            set { totalCommitmentAmt = value; }
        }
        public Nullable<Double> ProposedCommitmentAmt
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
        public string Agree
        {
            get { return agree; }
            set { agree = value; }
        }
        public Nullable<ElectionOptions> ElectionOption
        {
            get { return electionOption; }
            set { electionOption = value; }
        }
        public Nullable<DateTime> SubmissionDate
        {
            get { return submissionDate; }
            set { submissionDate = value; }
        }
        public Nullable<double> CurrencyConversionPercent
        {
            get { return currencyConversionPercent; }
            set { currencyConversionPercent = value; }
        }
        public Nullable<double> ConvertedCommitmentAmt
        {
            get { return convertedCommitmentAmt; }
            set { convertedCommitmentAmt = value; } 
        }
        public Nullable<double> VotingPercentage
        {
            get { return votingPercentage; }
            set { votingPercentage = value; }
        }
        #endregion
    }
}
