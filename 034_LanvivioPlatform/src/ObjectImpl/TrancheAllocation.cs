/*
 * Wraps one DMS tranche allocation and its parent tranche detail as a business object, reached by
 * clients through two action types for reading and merging investor contacts. Contacts are cached
 * on each investor allocation. GetInvestorContacts fills that cache from SynchronizationManager on
 * first use, SynchronizeInvestorContacts merges a client's list into it and tags each contact
 * Created, Updated or Deleted, and ClearCache empties and drops the investor allocations along
 * with their contacts. Change tracking treats ChangeStatus as bit flags combined in
 * AggregateStatus, which Compare turns into a CompareResult. Custom serialization writes only the
 * parent and the allocation item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable()]
    public class TrancheAllocation : AbstractBusinessObject, ITrancheAllocation, ISerializable
    {
        #region private members

        /// <summary>
        /// Every Compare call overwrites this field and returns it, so it holds only the latest
        /// result.
        /// </summary>
        private CompareResult compareResult;

        #endregion private members

        #region Constructors
        public TrancheAllocation()
            : base()
        {
        }

        #endregion Constructors

        #region properties

        /// <summary>
        /// Holds ChangeStatus values that setStatus combines as bit flags. It starts at the enum's
        /// zero value and GetObjectData does not serialize it.
        /// </summary>
        public Lanvivio.Common.ChangeStatus AggregateStatus
        {
            get;
            set;
        }

        #region IBusinessObject Members

        /// <summary>
        /// DisplayStatus
        /// </summary> 
        public override ValueType DisplayStatus
        {
            get
            {
                // Always NotChanged, whatever flags AggregateStatus holds.
                return ChangeStatus.NotChanged;
            }
        }

        #region Register with object registry

        /// <summary>
        /// addHandlers
        /// </summary> 
        protected override void addHandlers()
        {
            addHandler(typeof(TrancheAllocationsGetInvestorContacts), new ActionHandler(handleTrancheAllocationsGetInvestorContacts));
            addHandler(typeof(TrancheAllocationsSynchronizeInvestorContacts), new ActionHandler(handleTrancheAllocationsSynchronizeInvestorContacts));
        }

        #region ActionHandler

        /// <summary>
        /// handleTrancheAllocationsGetInvestorContacts
        /// </summary>
        /// <param name="baseAction">baseAction</param> 
        private object handleTrancheAllocationsGetInvestorContacts(AbstractAction baseAction)
        {
            // The as cast yields null for any other action type, so such an action throws
            // NullReferenceException on the next line.
            TrancheAllocationsGetInvestorContacts action = baseAction as TrancheAllocationsGetInvestorContacts;
            return GetInvestorContacts(action.InvestorName);
        }

        /// <summary>
        /// handleTrancheAllocationsSynchronizeInvestorContacts
        /// </summary>
        /// <param name="baseAction">baseAction</param> 
        private object handleTrancheAllocationsSynchronizeInvestorContacts(AbstractAction baseAction)
        {
            TrancheAllocationsSynchronizeInvestorContacts action = baseAction as TrancheAllocationsSynchronizeInvestorContacts;
            return SynchronizeInvestorContacts(action.InvestorName, action.DMSInvestorContacts);
        }

        #endregion ActionHandler

        #endregion Register with object registry

        #endregion IBusinessObject Members
        public TrancheDetail Parent
        {
            get;
            set;
        }

        public DMSTrancheAllocation DMSTrancheAllocationItem
        {
            get;
            set;
        }

        #endregion properties

        #region ISerializable Members

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info">info</param> 
        /// <param name="context">context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes only Parent and DMSTrancheAllocationItem. AggregateStatus and compareResult
            // are not saved, so a restored object starts with no change flags set.
            try
            {
                info.AddValue("Parent", this.Parent);
                info.AddValue("DMSTrancheAllocationItem", this.DMSTrancheAllocationItem);
            }
            catch (Exception exception)
            {
                // The error is logged, then rethrown wrapped in SaveRetrievePersistedDataException
                // with the original as its inner exception.
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error saving TrancheAllocation", exception);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">info</param> 
        /// <param name="context">context</param>
        public TrancheAllocation(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.Parent = (TrancheDetail)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(TrancheDetail));
                this.DMSTrancheAllocationItem = (DMSTrancheAllocation)PersistenceUtility.GetObjectPropertyValue(info, "DMSTrancheAllocationItem", typeof(DMSTrancheAllocation));
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving TrancheAllocation", exception);
            }
        }

        #endregion ISerializable Members

        protected override AbstractProxy createProxy()
        {
            TrancheAllocationProxy proxy = new TrancheAllocationProxy(this.Id);
            // The proxy gets a new DMSTrancheAllocation with only InvestorAllocation filled in;
            // DMSTrancheAllocationItem must be non-null here.
            proxy.DMSTrancheAllocationItem = new DMSTrancheAllocation();
            proxy.DMSTrancheAllocationItem.InvestorAllocation = this.DMSTrancheAllocationItem.InvestorAllocation;
            return proxy;
        }

        /// <summary>
        /// Method to compare unpublished changes
        /// </summary>
        /// <returns>CompareResult</returns>
        public CompareResult Compare()
        {
            try
            {
                // A new result is created on every call, keyed by this object's Id.
                compareResult = new CompareResult(this.Id);

                // The two checks run independently, so an object flagged both Created and Updated
                // reports IsNew and IsChanged together.
                if (this.hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }
                if (this.hasStatus(ChangeStatus.Created))
                {
                    compareResult.IsNew = true;
                }
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }
            return compareResult;
        }

        /// <summary>
        /// This method is used to set the status
        /// </summary>
        /// <param name="status">status</param>
        /// returns void
        public void setStatus(ChangeStatus status)
        {
            // OR adds the bits of status to those already set; for example, setting Created and
            // then Updated leaves both flags present.
            if (!hasStatus(status))
            {
                this.AggregateStatus |= status;
            }
        }

        /// <summary>
        /// It is used to remove the current status from the object
        /// </summary>
        /// <param name="status">Status</param>
        public void removeStatus(ChangeStatus status)
        {
            // The guard matters: XOR flips bits, so without it, removing an absent status would
            // set that status instead of clearing it.
            if (hasStatus(status))
            {
                this.AggregateStatus = this.AggregateStatus ^ status;
            }
        }

        /// <summary>
        /// It is used to check whether the current status has been marked 
        /// already or not
        /// </summary>
        /// <param name="status">status</param>
        /// <returns>Returns true if the status has been marked, otherwise false</returns>
        public bool hasStatus(ChangeStatus status)
        {
            // True only when every bit of status is present, so a combined value passed in needs
            // all of its flags set.
            if ((this.AggregateStatus & status) == status)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Finds the first investor allocation whose InvestorOrgName matches investorName ignoring
        /// case, and returns null when none matches. DMSTrancheAllocationItem.InvestorAllocation
        /// must be non-null, and ClearCache leaves it null.
        /// </summary>
        public DMSInvestorContact[] GetInvestorContacts(string investorName)
        {
            DMSInvestorContact[] investorContacts = null;
            DMSInvestorAllocation item = DMSTrancheAllocationItem.InvestorAllocation.Where(p => string.Compare(p.InvestorOrgName, investorName, true) == 0).FirstOrDefault();
            if (item != null)
            {
                // A null contact list means the contacts are not loaded yet. They are fetched from
                // SynchronizationManager and cached, unless this tranche allocation is flagged
                // Created; in that case null is returned without a fetch.
                if (item.InvestorContacts == null)
                {
                    if (!this.hasStatus(ChangeStatus.Created))
                    {
                        investorContacts = SynchronizationManager.Instance.GetInvestorContacts(this, investorName);
                        // A null fetch result is not cached, so the next call asks again. An empty
                        // array is cached as an empty list, which stops further fetches.
                        if (investorContacts != null)
                        {
                            item.InvestorContacts = investorContacts.ToList();
                        }
                    }
                }
                else
                {
                    // Returns a new array built from the cached list, so adding to or removing
                    // from that array does not change the cache.
                    investorContacts = item.InvestorContacts.ToArray();
                }
            }

            return investorContacts;

        }

        /// <summary>
        /// Merges the client's contact list into the cached contacts of the investor matched by
        /// name, ignoring case; if no investor matches, nothing changes. dmsInvestorContacts must
        /// not be null, because it is iterated without a check.
        /// </summary>
        public WSBResponse SynchronizeInvestorContacts(string investorName, List<DMSInvestorContact> dmsInvestorContacts)
        {
            WSBResponse response = default(WSBResponse);

            DMSInvestorAllocation item = DMSTrancheAllocationItem.InvestorAllocation.Where(p => string.Compare(p.InvestorOrgName, investorName, true) == 0).FirstOrDefault();
            if (item != null)
            {
                // This check reads the investor allocation item's Created flag, whereas
                // GetInvestorContacts checks this tranche allocation's own flag.
                if (!item.hasStatus(ChangeStatus.Created))
                {
                    // This call may fetch the contacts and cache them on item as a side effect.
                    DMSInvestorContact[] contactsInServer = GetInvestorContacts(investorName);
                    if (contactsInServer != null)
                    {
                        // Each incoming contact is matched to a cached one by CrmContactName,
                        // ignoring case. A match marks the cached contact Updated and leaves the
                        // incoming object out; a miss appends the incoming contact as Created.
                        // Example: with A and B cached and a and C incoming, A becomes Updated, C
                        // is added as Created, and B is left for the Deleted pass below.
                        foreach (DMSInvestorContact contact in dmsInvestorContacts)
                        {
                            DMSInvestorContact contactFound = null;
                            contactFound = contactsInServer.Where(p => string.Compare(p.CrmContactName, contact.CrmContactName, true) == 0).FirstOrDefault();
                            if (contactFound == null)
                            {
                                item.InvestorContacts.Add(contact);
                                contact.setStatus(ChangeStatus.Created);
                            }
                            else
                            {
                                contactFound.setStatus(ChangeStatus.Updated);
                            }
                        }
                        if (item.InvestorContacts != null)
                        {
                            // Any cached contact flagged neither Created nor Updated is marked
                            // Deleted. Flags persist across calls, so a contact marked Updated or
                            // Created by an earlier call escapes deletion even if the new list
                            // omits it.
                            foreach (var itemx in item.InvestorContacts.Where(p => !p.hasStatus(ChangeStatus.Created) && !p.hasStatus(ChangeStatus.Updated)))
                            {
                                itemx.setStatus(ChangeStatus.Deleted);
                            }
                        }
                    }
                    else
                    {
                        // With no server contacts to compare against, every incoming contact is
                        // appended as Created.
                        if (item.InvestorContacts == null)
                        {
                            item.InvestorContacts = new List<DMSInvestorContact>();
                        }
                        foreach (var contact in dmsInvestorContacts)
                        {
                            item.InvestorContacts.Add(contact);
                            contact.setStatus(ChangeStatus.Created);
                        }
                    }
                }
                else
                {
                    // For a Created investor allocation no lookup is made, and every incoming
                    // contact is appended as Created.
                    if (item.InvestorContacts == null)
                    {
                        item.InvestorContacts = new List<DMSInvestorContact>();
                    }
                    foreach (var contact in dmsInvestorContacts)
                    {
                        item.InvestorContacts.Add(contact);
                        contact.setStatus(ChangeStatus.Created);
                    }
                }
            }


            return response;
        }

        /// <summary>
        /// Empties each investor's contact list before dropping it, so any other holder of the same
        /// list also sees it empty, then does the same for the investor allocation list. Always
        /// returns Response.Success. Afterwards, GetInvestorContacts and
        /// SynchronizeInvestorContacts need InvestorAllocation to be set again.
        /// </summary>
        public Response ClearCache()
        {
            if (DMSTrancheAllocationItem.InvestorAllocation != null)
            {
                foreach (var investorAllocation in DMSTrancheAllocationItem.InvestorAllocation)
                {
                    if (investorAllocation.InvestorContacts != null)
                    {
                        investorAllocation.InvestorContacts.Clear();
                        investorAllocation.InvestorContacts = null;
                    }

                }
                DMSTrancheAllocationItem.InvestorAllocation.Clear();
                DMSTrancheAllocationItem.InvestorAllocation = null;
            }
            return Response.Success;
        }
    }
}
