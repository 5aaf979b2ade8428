using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.AmendmentVoting
{
    /// <summary>
    /// This class holds all the Vote functionalities related data.
    /// </summary>
    public class AVMVoteCommitment
    {
        #region Member variables
        private string voteID;
        private string voteName;
        private string customerId;
        private string consentIndication;
        private string dealCurrency;
        /// <summary>
        /// Not created by the class; AVTrancheGroupList reads null until assigned, so callers must
        /// check before iterating.
        /// </summary>
        private List<AVTrancheGroup> trancheGroup;
        #endregion

        #region Member Properties
        /// <summary>
        /// All identifiers and indications are free text with no validation or defaults here.
        /// </summary>
        public string VoteID
        {
            get { return voteID; }
            set { voteID = value; }
        }
        public string VoteName
        {
            get { return voteName; }
            set { voteName = value; }
        }
        /// <summary>
        /// Will assign to all votes it deal currency
        /// </summary>
        public string DealCurrency
        {
            get { return dealCurrency; }
            set { dealCurrency = value; }
        }

        /// <summary>
        /// DealID.CustomerID
        /// </summary>
        public string CustomerId
        {
            // Per the existing summary this holds the deal and customer ids joined by a dot;
            // nothing here builds or splits that value.
            get { return customerId; }
            set { customerId = value; }
        }

        /// <summary>
        /// whether consenting or not
        /// </summary>
        public string ConsentIndication
        {
            // Stored as a string rather than a bool, so any comparison depends on the text the
            // caller uses.
            get { return consentIndication; }
            set { consentIndication = value; }
        }

        /// <summary>
        /// List of Tranches
        /// </summary>
        public List<AVTrancheGroup> AVTrancheGroupList
        {
            get { return trancheGroup; }
            set { trancheGroup = value; }
        }
        #endregion
    }
}
