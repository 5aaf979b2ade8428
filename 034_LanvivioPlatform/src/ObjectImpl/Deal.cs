/*
 * Represents a deal on the client side. It turns its details into a DealProxy for the server,
 * answers tranche and working-group requests, and merges data received from outside into cached
 * lists by flagging items with ChangeStatus values. Tranche details are cached in trancheList and
 * working-group members in DealDetails.WorkingGroupMembers. Both caches start null, are filled on
 * first read through SynchronizationManager unless the deal itself is flagged Created, and are
 * dropped again by ClearCache. The synchronize methods read through the same getters, so they
 * extend the cached lists. addHandlers maps four DealAction types onto these getters and
 * synchronize methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// A Deal.
    /// </summary>
    [Serializable]
    public class Deal : AbstractBusinessObject, IDeal
    {
        public long DealID { get; set; }

        /// <summary>
        /// createProxy, ClearCache, GetWorkingGroupMembers and SynchronizeWorkingGroup all
        /// dereference this without a null check, so it must be set before any of them runs. It
        /// also holds the cached working-group list.
        /// </summary>
        public DMSDealDetails DealDetails { get; set; }

        /// <summary>
        /// Null means the tranches have not been loaded. GetTrancheDetails(true) or
        /// SynchronizeTrancheDetail fills it, and ClearCache resets it to null.
        /// </summary>
        List<TrancheDetail> trancheList = null;

        public List<TrancheDetail> TrancheDetailList
        {
            get { return trancheList; }
        }
        private CompareResult compareResult;

        /// <summary>
        /// primaryBorrower associated with this Deal
        /// </summary>
        public CrmOrganization PrimaryBorrower { get; set; }

        /// <summary>
        /// Arrangers associated with this Deal
        /// </summary>
        public List<CrmOrganization> Arrangers { get; set; }

        /// <summary>
        /// parent DealGroup
        /// </summary>
        public DealGroup Parent { get; set; }

        #region Abstract Overrides

        /// <summary>
        /// Builds a fresh DMSDealDetails for the proxy and copies the fields across one by one.
        /// Collection-typed members such as ArrangerList, FeeDetails and WorkingGroupMembers are
        /// assigned as they are rather than rebuilt here.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            //
            // Create proxy to be passed to server
            //
            DealProxy proxy = new DealProxy(this.Id);

            proxy.DealID = this.DealID;

            proxy.DealDetails = new DMSDealDetails();
            proxy.DealDetails.DealID = this.DealDetails.DealID;
            proxy.DealDetails.DealName = this.DealDetails.DealName;
            proxy.DealDetails.Stage = this.DealDetails.Stage;
            proxy.DealDetails.Status = this.DealDetails.Status;
            proxy.DealDetails.Version = this.DealDetails.Version;
            proxy.DealDetails.ClientRelationshipRank = this.DealDetails.ClientRelationshipRank;
            proxy.DealDetails.Commitment = this.DealDetails.Commitment;
            proxy.DealDetails.Currency = this.DealDetails.Currency;
            proxy.DealDetails.CusIp = this.DealDetails.CusIp;
            proxy.DealDetails.DealTeamRegion = this.DealDetails.DealTeamRegion;
            proxy.DealDetails.IsJbr = this.DealDetails.IsJbr;
            proxy.DealDetails.Sector = this.DealDetails.Sector;
            proxy.DealDetails.SyndicationType = this.DealDetails.SyndicationType;
            proxy.DealDetails.ArrangerList = this.DealDetails.ArrangerList;
            proxy.DealDetails.EffectiveDate = this.DealDetails.EffectiveDate;
            proxy.DealDetails.ProposedCloseDate = this.DealDetails.ProposedCloseDate;
            proxy.DealDetails.PrimaryBorrowerId = this.DealDetails.PrimaryBorrowerId;
            proxy.DealDetails.PrimaryBorrowerName = this.DealDetails.PrimaryBorrowerName;

            // When a PrimaryBorrower object is attached, its CRM organization name replaces the
            // name copied from DealDetails just above.
            if (this.PrimaryBorrower != null)
            {
                proxy.DealDetails.PrimaryBorrowerName = this.PrimaryBorrower.CrmOrganizationDetails.CrmOrganizationName;
            }
            proxy.DealDetails.Version = DealDetails.Version;
            proxy.DealDetails.LendingType = this.DealDetails.LendingType;
            proxy.DealDetails.InternalArranger = this.DealDetails.InternalArranger;
            proxy.DealDetails.FeeDetails = this.DealDetails.FeeDetails;
            // DealOwner is created new on every call, and only its DMSUserId is filled, taken from
            // DealDetails.DmsUserId.
            proxy.DealDetails.DealOwner = new DMSDealOwner();
            proxy.DealDetails.DealOwner.DMSUserId = this.DealDetails.DmsUserId;
            proxy.DealDetails.ExternalId = this.DealDetails.ExternalId;
            proxy.DealDetails.BorrowerRegion = this.DealDetails.BorrowerRegion;
            proxy.DealDetails.WorkingGroupMembers = this.DealDetails.WorkingGroupMembers;

            return proxy;
        }

        /// <summary>
        /// Holds ChangeStatus bit flags that setStatus combines and removeStatus clears.
        /// GetTrancheDetails and GetWorkingGroupMembers skip the server fetch when Created is among
        /// them.
        /// </summary>
        public ChangeStatus AggregateStatus { get; set; }
        #endregion

        /// <summary>
        /// DisplayStatus always returns NoChange
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        #region Constructors (2)

        /// <summary>
        /// Initializes a new instance of the <see cref="Deal"/> class.
        /// </summary>
        public Deal()
            : base()
        {
        }

        #endregion Constructors

        #region Serializable Contract

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Only these five values are written. trancheList, compareResult and
                // AggregateStatus are left out, so a deserialized Deal starts with no tranche
                // cache and AggregateStatus at its default.
                info.AddValue("DealID", DealID);
                info.AddValue("DealDetails", DealDetails);
                info.AddValue("PrimaryBorrower", PrimaryBorrower);
                info.AddValue("Arrangers", Arrangers);
                info.AddValue("Parent", Parent);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving Deal", exc);
            }
        }

        /// <summary>
        /// The special constructor is used to deserialize values.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        public Deal(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Keys and types mirror GetObjectData. Each value comes back as object and is
                // cast, with DealID unboxed to long.
                DealID = (long)PersistenceUtility.GetObjectPropertyValue(info, "DealID", typeof(long));
                DealDetails = (DMSDealDetails)PersistenceUtility.GetObjectPropertyValue(info, "DealDetails", typeof(DMSDealDetails));
                PrimaryBorrower = (CrmOrganization)PersistenceUtility.GetObjectPropertyValue(info, "PrimaryBorrower", typeof(CrmOrganization));
                Arrangers = (List<CrmOrganization>)PersistenceUtility.GetObjectPropertyValue(info, "Arrangers", typeof(List<CrmOrganization>));
                Parent = (DealGroup)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(DealGroup));
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving Deal", exc);
            }
        }

        /// <summary>
        /// Gets all Tranche Details
        /// </summary>
        /// <returns></returns>
        public ITrancheDetail[] GetTrancheDetails(bool includeInactive)
        {
            // There are three paths. With false the server is asked every time and nothing is
            // cached. With true and no cache, the server is asked once unless the deal is Created,
            // and a non-null answer becomes the cache. With true and a cache present, a new array
            // over the cached items is returned. A Created deal with no cache therefore gets null.
            var tList = default(TrancheDetail[]);

            //always fetch from the cloud when called with false parameter
            if (!includeInactive)
            {
                tList = SynchronizationManager.Instance.GetTrancheDetails(this, includeInactive);
            }
            else if (trancheList == null)  //synchronize with the cloud only if it is not available in #trancheList
            {
                //if there are no new tranches  add the ones from cloud
                if (!hasStatus(ChangeStatus.Created))
                {
                    tList = SynchronizationManager.Instance.GetTrancheDetails(this, includeInactive);
                    // A null answer leaves the cache null, so the next call with true asks the
                    // server again.
                    if (tList != null) trancheList = tList.ToList();
                }
            }
            else
            {
                // ToArray yields a new array, so callers cannot add to or remove from the cache
                // through it.
                tList = trancheList.ToArray();
            }

            return tList;
        }

        #endregion

        /// <summary>
        /// Compares this instance.
        /// </summary>
        /// <returns></returns>
        public CompareResult Compare()
        {
            try
            {
                // A new CompareResult is built on every call. IsChanged and IsNew are set
                // independently, so both are true when the deal carries Updated and Created
                // together.
                this.compareResult = new CompareResult(this.Id);

                if (this.hasStatus(ChangeStatus.Updated))
                {
                    this.compareResult.IsChanged = true;
                }

                if (this.hasStatus(ChangeStatus.Created))
                {
                    this.compareResult.IsNew = true;
                }
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc, LogMessageType.EXCEPTION);
                throw exc;
            }

            return this.compareResult;
        }

        public void setStatus(ChangeStatus status)
        {
            // ORs the flag bits into AggregateStatus. For example, a deal holding Created that is
            // then set Updated holds both, and hasStatus answers true for each.
            if (!hasStatus(status))
                this.AggregateStatus |= status;
        }

        public void removeStatus(ChangeStatus status)
        {
            // The guard lets XOR run only when all bits of status are present, so it clears
            // exactly those bits. Unguarded, XOR would set a missing flag instead.
            if (hasStatus(status))
                this.AggregateStatus ^= status;
        }

        // Return true if the change has the supplied status
        public bool hasStatus(ChangeStatus status)
        {
            // True only when every bit of status is set, so a combined value such as
            // Created|Updated needs both. A status whose value is zero always counts as present.
            if ((this.AggregateStatus & status) == status)
                return true;

            return false;
        }
        public Response ClearCache()
        {
            // Each cached tranche clears its own cache first. The list is then emptied and set to
            // null, so the next GetTrancheDetails(true) goes back to the server.
            if (trancheList != null)
            {
                foreach (var item in trancheList)
                {
                    item.ClearCache();
                }
                trancheList.Clear();
                trancheList = null;
            }
            //clear Working group list
            if (DealDetails.WorkingGroupMembers != null)
            {
                // Nulling the list makes GetWorkingGroupMembers fetch again on its next call,
                // unless the deal is Created.
                DealDetails.WorkingGroupMembers.Clear();
                DealDetails.WorkingGroupMembers = null;
            }

            return Response.Success;
        }

        /// <summary>
        /// Gets all Working Group Members
        /// </summary>
        /// <returns></returns>
        public DMSWorkingGroupMember[] GetWorkingGroupMembers()
        {
            // Follows the same caching rule as tranches, but the cache lives in
            // DealDetails.WorkingGroupMembers. Null means unloaded, a Created deal is not fetched
            // and gets null, and a loaded list is returned as a new array.
            var memberList = default(DMSWorkingGroupMember[]);
            if (DealDetails.WorkingGroupMembers == null)
            {
                //if there are no new members  add the ones from cloud
                if (!hasStatus(ChangeStatus.Created))
                {
                    memberList = SynchronizationManager.Instance.GetWorkingGroupMembers(this);
                    if (memberList != null)
                    {
                        // A null answer from the server leaves the cache unloaded.
                        DealDetails.WorkingGroupMembers = memberList.ToList();
                    }
                }
            }
            else
            {
                memberList = DealDetails.WorkingGroupMembers.ToArray();
            }
            return memberList;
        }

        /// <summary>
        /// Synchronizes the working group
        /// by going through the supplied members and comparing each with the stored working group members:
        /// unknown members are marked New, known members are marked Changed and the remaining stored members are marked Removed
        /// </summary>
        /// <param name="dmsWorkingGroupMembers">The working group members.</param>
        /// <returns>Response.</returns>
        public WSBResponse SynchronizeWorkingGroup(List<DMSWorkingGroupMember> dmsWorkingGroupMembers)
        {
            // Returned unchanged on every path, so the result is always default(WSBResponse).
            // Outcomes are recorded only as status flags on the members.
            WSBResponse response = default(WSBResponse);

            // A non-null result means DealDetails.WorkingGroupMembers is loaded too, either
            // already cached or just filled from the server, so the Add below has a list to append
            // to.
            var dbMemberList = GetWorkingGroupMembers();
            if (dbMemberList != null)
            {
                foreach (var member in dmsWorkingGroupMembers)
                {
                    // A member matches only when both email address and organization name agree,
                    // ignoring case; the first match wins.
                    var dbMember = (from item in dbMemberList
                                    where string.Compare(item.EmailAddress, member.EmailAddress, true) == 0 && string.Compare(item.OrganizationName, member.OrganizationName, true) == 0
                                    select item).FirstOrDefault();
                    // New members are appended to the cached list and flagged Created, while
                    // matched ones take the incoming IsLead and are flagged Updated. For example,
                    // with a@x/OrgA and b@y/OrgB stored and A@X/orga (lead) plus c@z/OrgC
                    // supplied, a becomes lead and Updated, c is added as Created, and b is left
                    // for the Removed pass.
                    if (dbMember == null)
                    {
                        DealDetails.WorkingGroupMembers.Add(member);
                        member.setStatus(ChangeStatus.Created);
                    }
                    else
                    {
                        dbMember.IsLead = member.IsLead;
                        dbMember.setStatus(ChangeStatus.Updated);
                    }

                }

                //marks for delete those members who exist in DB and not in cloud
                if (DealDetails.WorkingGroupMembers != null)
                {
                    // Every stored member without a Created or Updated flag, set in this run or an
                    // earlier one, is flagged Removed. No flags are cleared in this method.
                    foreach (var item in (from item in DealDetails.WorkingGroupMembers where !item.hasStatus(ChangeStatus.Created) && !item.hasStatus(ChangeStatus.Updated) select item))
                    {
                        item.setStatus(ChangeStatus.Removed);
                    }
                }

            }
            else //this block could be attained only on very first getworkinggroupmember method call where there are no members in db
            {
                // Reached when the cache could not be loaded, for example on a Created deal. Every
                // supplied member is then added as Created and nothing is marked Removed.
                if (DealDetails.WorkingGroupMembers == null)
                {
                    DealDetails.WorkingGroupMembers = new List<DMSWorkingGroupMember>();
                }
                foreach (var member in dmsWorkingGroupMembers)
                {
                    DealDetails.WorkingGroupMembers.Add(member);
                    member.setStatus(ChangeStatus.Created);
                }
            }

            return response;
        }


        public WSBResponse SynchronizeTrancheDetail(DMSTranche tranche)
        {
            ITrancheDetail[] tList=null;
            WSBResponse response = default(WSBResponse);

            // Passing true takes the cached path, so for a deal that is not Created the list is
            // loaded once and later calls reuse and extend it.
            tList = GetTrancheDetails(true);

            if (tList != null && tList.Length > 0)
            {
                // Both names are lower-cased before comparing, so 'Term Loan A' and 'term loan a'
                // count as the same tranche.
                var fromDbTrancheDetail = tList.Where(item => item.Tranche.TrancheName.ToLower() == tranche.TrancheName.ToLower()).FirstOrDefault();
                if (fromDbTrancheDetail != null)
                {
                    var trancheDetail = (TrancheDetail)fromDbTrancheDetail;
                    // An existing tranche is refilled in Updated mode, which keeps its stored
                    // name, then flagged Updated. It stays in the cache where it is.
                    this.FillTrancheDetail(trancheDetail, tranche, ChangeStatus.Updated);
                    trancheDetail.Tranche.Version = fromDbTrancheDetail.Tranche.Version;   
                    trancheDetail.setStatus(ChangeStatus.Updated);
                
                    return response;
                }
                else
                {
                    // A tranche not found by name is built new with the current user's deal group
                    // and this Deal as parent. It is filled in Created mode so its name is copied,
                    // then online() and register() are called with the parent DealGroup's
                    // workspace id before it is flagged and cached. Parent must be set here.
                    var trancheDetail = new TrancheDetail();
                    var dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
                    trancheDetail.DMSDealGroup = dealGroup;
                    trancheDetail.Parent = this;
                    
                    this.FillTrancheDetail(trancheDetail, tranche, ChangeStatus.Created);

                    trancheDetail.online();
                    trancheDetail.register(Parent.Id.WorkspaceId);
                    trancheDetail.setStatus(ChangeStatus.Created);
                    
                    // trancheList cannot be null here, because a non-empty tList either came from
                    // it or was just cached into it by GetTrancheDetails.
                    this.trancheList.Add(trancheDetail);

                    return response;
                }
            }
            else
            {
                // Taken when the cache or server answer is null or empty, or when the deal is
                // Created. The tranche is built the same way as in the branch above.
                var trancheDetail = new TrancheDetail();
                var dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
                trancheDetail.DMSDealGroup = dealGroup;
                trancheDetail.Parent = this;

                this.FillTrancheDetail(trancheDetail, tranche, ChangeStatus.Created);

                trancheDetail.online();
                trancheDetail.register(Parent.Id.WorkspaceId);
                trancheDetail.setStatus(ChangeStatus.Created);
                                
                // The cache can still be null here, for a Created deal or a null server answer, so
                // it is created holding this first tranche.
                if (trancheList == null)
                {
                    trancheList = new List<TrancheDetail>();
                    trancheList.Add(trancheDetail);
                    return response;
                }
                else
                {
                    this.trancheList.Add(trancheDetail);
                    return response;
                }
            }
        }

        /// <summary>
        /// Copies the incoming DMSTranche onto the target field by field. TrancheName is taken only
        /// for Created. MaturityDate, fees and subsidiary borrowers are replaced only when the
        /// incoming side carries them, so missing values keep what the target already had.
        /// </summary>
        private void FillTrancheDetail(TrancheDetail trancheDetail, DMSTranche dmsTranche, ChangeStatus status)
        {
            // required for update. Cannot be null
            if (dmsTranche.TrancheId != null)
            {
                trancheDetail.Tranche.TrancheId = dmsTranche.TrancheId;
            }

            if (trancheDetail.Tranche == null)
            {
                trancheDetail.Tranche = new DMSTranche();
            }

            //tranch name is not an updatable attribute
            if (status == ChangeStatus.Created)
            {
                trancheDetail.Tranche.TrancheName = dmsTranche.TrancheName;
            }
            trancheDetail.Tranche.TrancheType = dmsTranche.TrancheType;
            trancheDetail.Tranche.TrancheSubType = dmsTranche.TrancheSubType;
            trancheDetail.Tranche.FacilityCUSIP = dmsTranche.FacilityCUSIP;
            trancheDetail.Tranche.Secured = dmsTranche.Secured;
            trancheDetail.Tranche.HighYield = dmsTranche.HighYield;
            trancheDetail.Tranche.DrawDownAvailability = dmsTranche.DrawDownAvailability;
            trancheDetail.Tranche.TrancheCurrency = dmsTranche.TrancheCurrency;
            trancheDetail.Tranche.TargetHoldAmount = dmsTranche.TargetHoldAmount;
            trancheDetail.Tranche.FinalHoldAmount = dmsTranche.FinalHoldAmount;
            trancheDetail.Tranche.TrancheAmount = dmsTranche.TrancheAmount;

            // The target always ends up with a MaturityDate object, but its MilliSeconds changes
            // only when the incoming date has a non-empty value.
            if (trancheDetail.Tranche.MaturityDate == null)
            {
                trancheDetail.Tranche.MaturityDate = new DMSTrancheDate();
            }
            if (dmsTranche.MaturityDate != null && !string.IsNullOrEmpty(dmsTranche.MaturityDate.MilliSeconds))
            {
                trancheDetail.Tranche.MaturityDate.MilliSeconds = dmsTranche.MaturityDate.MilliSeconds.ToString();
            }
         
            trancheDetail.Tranche.MaturityValue = dmsTranche.MaturityValue;
            trancheDetail.Tranche.AssociatedWithMaturity = dmsTranche.AssociatedWithMaturity;
            trancheDetail.Tranche.AllInRate = dmsTranche.AllInRate;
            trancheDetail.Tranche.AssociatedAllInRate = dmsTranche.AssociatedAllInRate;
            trancheDetail.Tranche.TrancheInterestType = dmsTranche.TrancheInterestType;
            trancheDetail.Tranche.BaseRateName = dmsTranche.BaseRateName;
            trancheDetail.Tranche.BaseRate = dmsTranche.BaseRate;
            trancheDetail.Tranche.AssociatedBaseRate = dmsTranche.AssociatedBaseRate;
            trancheDetail.Tranche.PriceTalk = dmsTranche.PriceTalk;
            trancheDetail.Tranche.AssociatedPriceTalk = dmsTranche.AssociatedPriceTalk;
            trancheDetail.Tranche.FinalSpread = dmsTranche.FinalSpread;
            trancheDetail.Tranche.AssociatedFinalSpread = dmsTranche.AssociatedFinalSpread;
            trancheDetail.Tranche.Status = dmsTranche.Status;
            trancheDetail.Tranche.Floor = dmsTranche.Floor;
            trancheDetail.Tranche.AssociatedFloor = dmsTranche.AssociatedFloor;
            trancheDetail.Tranche.UseOfProceeds = dmsTranche.UseOfProceeds;
            trancheDetail.Tranche.AlternativeCurrencies = dmsTranche.AlternativeCurrencies;

            // Fees are rebuilt as new DMSFee objects from six copied fields, replacing the
            // target's array. With null incoming fees the old array stays.
            if (dmsTranche.TrancheFees != null)
            {
                var fees = new List<DMSFee>();
                foreach (var fee in dmsTranche.TrancheFees)
                {
                    var tmpFee = new DMSFee()
                    {
                        FeeId = fee.FeeId,
                        FeeType = fee.FeeType,
                        AssociatedFeeAmount = fee.AssociatedFeeAmount,
                        FeeAmount = fee.FeeAmount,
                        FeeFrequency = fee.FeeFrequency,
                        PlCode = fee.PlCode,
                    };
                    fees.Add(tmpFee);
                }
                trancheDetail.Tranche.TrancheFees = fees.ToArray();
            }

            // The list is replaced by organizations looked up by legal name under the parent
            // DealGroup. Names with no match are dropped, so the result can be shorter than the
            // incoming list.
            if (dmsTranche.SubsidiaryBorrowers != null)
            {
                trancheDetail.SubsidiaryBorrowers = new List<CrmOrganization>();

                foreach (var subsidiaryBorrower in dmsTranche.SubsidiaryBorrowers)
                {
                    var org = GetSubsidiaryBorrowers(subsidiaryBorrower.LegalName);
                    if (org != null)
                    {
                        var crmOrg = org as CrmOrganization;
                        trancheDetail.SubsidiaryBorrowers.Add(crmOrg);
                    }
                }
            }

        }

        /// <summary>
        /// Returns the first of the parent DealGroup's CRM organizations whose name equals
        /// borrowerName after both are lower-cased. Returns null when nothing matches or the parent
        /// returns no list. Parent must be set.
        /// </summary>
        private ICrmOrganization GetSubsidiaryBorrowers(string borrowerName)
        {
            var orgList = Parent.GetCrmOrganizations();
            ICrmOrganization crmOrganization = null;
            if (orgList != null)
            {
                 crmOrganization = orgList.Where(item => item.CrmOrganizationDetails.CrmOrganizationName.ToLower() == borrowerName.ToLower()).FirstOrDefault();
            }
            return crmOrganization;
        }



        #region IMessageHandler

        /// <summary>
        /// Adds the handlers.
        /// </summary>
        protected override void addHandlers()
        {
            // Each action type is routed to one handler below. This override does not call
            // base.addHandlers, so only these four registrations come from Deal.
            base.addHandler(typeof(DealActionGetTranches), handleDealGetTranches);
            base.addHandler(typeof(DealActionSynchronizeTrancheDetail), handleDealSynchronizeTrancheDetail);
            base.addHandler(typeof(DealActionSynchronizeWorkingGroup), handleDealSynchronizeWorkingGroupMember);
            base.addHandler(typeof(DealActionGetWorkingGroup), handleDealActionGetWorkingGroup);
        }

        private object handleDealGetTranches(AbstractAction baseAction)
        {
            // The as cast gives null for any other action type, so each handler relies on being
            // registered only for its own type.
            DealActionGetTranches action = baseAction as DealActionGetTranches;
            return this.GetTrancheDetails(action.IncludeInactive);
        }

        private object handleDealSynchronizeTrancheDetail(AbstractAction baseAction)
        {
            var action = baseAction as DealActionSynchronizeTrancheDetail;
            return this.SynchronizeTrancheDetail(action.TrancheDetail);
        }

        private object handleDealSynchronizeWorkingGroupMember(AbstractAction baseAction)
        {
            var action = baseAction as DealActionSynchronizeWorkingGroup;
            return this.SynchronizeWorkingGroup(action.WorkingGroupMembers);
        }

        private object handleDealActionGetWorkingGroup(AbstractAction baseAction)
        {
            return this.GetWorkingGroupMembers();
        }
        #endregion

    }
}
