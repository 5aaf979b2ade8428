/*
 * A serializable business object for one customer's vote commitment: vote ID and name, customer,
 * consent indication, deal currency and a list of tranche groups. Each property is a plain getter
 * and setter over a private field. createProxy wraps the inherited Id in a VoteCommitmentProxy.
 * GetObjectData writes the six values under fixed key names for custom serialization, and turns
 * any failure into a SaveRetrievePersistedDataException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.AmendmentVoting;
using System.Security.Permissions;
using Lanvivio.Platform.ThreadSafeCollections;
using Lanvivio.Common.BusinessObject.Interface;



using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl.AmendmentVoting
{
     [Serializable]
    public class VoteCommitment : AbstractBusinessObject, IVoteCommitment, ISerializable
    {
        private string voteID;
        private string voteName;
        private string customerId;
        private string consentIndication;
        private string dealCurrency;
        /// <summary>
        /// Stored by reference: the getter hands back this same list, so a caller that edits it
        /// changes this object. It stays null until the setter is called.
        /// </summary>
        private List<TrancheGroup> _trancheGroup;

        public VoteCommitment() { }

        #region IVoteCommitment Members
        public string VoteID
        {
            get
            {
                return voteID;
            }
            set
            {
                voteID = value;
            }
        }

        public string VoteName
        {
            get
            {
                return voteName;
            }
            set
            {
                voteName = value;
            }
        }

        public string CustomerId
        {
            get
            {
                return customerId;
            }
            set
            {
                customerId = value;
            }
        }

        public string DealCurrency
        {
            get
            {
                return dealCurrency;
            }
            set
            {
                dealCurrency = value;
            }
        }

        public string ConsentIndication
        {
            get
            {
                return consentIndication;
            }
            set
            {
                consentIndication = value;
            }
        }

        public List<TrancheGroup> TrancheGroupList
        {
            get
            {
                return _trancheGroup;
            }
            set
            {
                _trancheGroup = value;
            }
        }

        #endregion
        /// <summary>
        /// The proxy carries only the inherited Id, not the vote fields held here.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new VoteCommitmentProxy(Id);
        }

        #region IBusinessObject Members

        /// <summary>
        /// Always null for this type, so it exposes no display status.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return null; }
        }

        #endregion
        /// <summary>
        /// The demand means callers need serialization formatter permission under code access
        /// security. The list is added as a whole, so a formatter writing it also has to serialize
        /// every TrancheGroup in it.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("VoteID", this.VoteID);
                info.AddValue("VoteName", this.VoteName);
                info.AddValue("DealCurrency", this.DealCurrency);
                info.AddValue("ConsentIndication", this.ConsentIndication);
                info.AddValue("CustomerId", this.CustomerId);
                info.AddValue("TrancheGroupList", this._trancheGroup);
            }
            catch (Exception iajex)
            {

                // The exception is handed to the shared handler first, then rethrown wrapped.
                // Callers see a SaveRetrievePersistedDataException with the original as its inner
                // exception.
                ILCException.HandleException(iajex);
                throw new SaveRetrievePersistedDataException("Error saving TrancheGroup", iajex);


            }
        }
    }
}
