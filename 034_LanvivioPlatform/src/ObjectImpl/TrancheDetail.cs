/*
 * Models one tranche of a deal: its tranche data, its parent deal, and a tranche allocation that
 * is loaded on demand and cached. Change state is a set of ChangeStatus bit flags in
 * AggregateStatus, managed by setStatus, removeStatus and hasStatus; Compare and
 * GetTrancheAllocation read these flags. Incoming allocation data goes through
 * SynchronizeTrancheAllocation, which gets or builds the cached allocation and merges investors
 * into it by name with FillTrancheAllocation and FillInvestorAllocation, marking each one Created,
 * Updated or Deleted. createProxy copies the tranche fields into a new proxy, and addHandlers
 * routes three action types to the allocation methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common;


namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class TrancheDetail : AbstractBusinessObject, ITrancheDetail
    {
        public string TrancheId { get; set; }
        public Deal Parent { get; set; }
        public DMSTranche Tranche { get; set; }
        /// <summary>
        /// Cached allocation. GetTrancheAllocation fills it on demand, SynchronizeTrancheAllocation
        /// may replace it, and ClearCache resets it to null. GetObjectData does not write it, so a
        /// deserialized instance starts without one.
        /// </summary>
        TrancheAllocation trancheAllocation;
        public TrancheAllocation TrancheAllocationItem
        {
            get
            {
                return trancheAllocation;
            }
        }
        /// <summary>
        /// Replaced with a new CompareResult on every Compare call, so it only ever holds the
        /// latest result.
        /// </summary>
        CompareResult compareResult;        

        /// <summary>
        /// Neither serialized nor copied into the proxy; createProxy copies
        /// Tranche.SubsidiaryBorrowers instead.
        /// </summary>
        new public List<CrmOrganization> SubsidiaryBorrowers { get; set; }

        public TrancheDetail()
            : base()
        {
        }

        /// <summary>
        /// Holds ChangeStatus values combined as bit flags, so several states can be set at once.
        /// It starts at the enum's default value and is not written by GetObjectData.
        /// </summary>
        public ChangeStatus AggregateStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Reports NotChanged whatever flags AggregateStatus holds.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return ChangeStatus.NotChanged;
            }
        }

        /// <summary>
        /// Writes only TrancheId, Parent and Tranche. Any failure is logged through
        /// ILCException.HandleException and rethrown wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("TrancheId", TrancheId);
                info.AddValue("Parent", Parent);
                info.AddValue("Tranche", Tranche);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving TrancheDetail", ex);
            }
        }

        /// <summary>
        /// Reads back the same three keys that GetObjectData writes, so the key strings in both
        /// methods must stay identical. Every other member keeps its default value after
        /// deserialization.
        /// </summary>
        public TrancheDetail(SerializationInfo info, StreamingContext context)
        {
            try
            {
                TrancheId = (String)PersistenceUtility.GetObjectPropertyValue(info, "TrancheId", typeof(String));
                Parent = (Deal)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(Deal));
                Tranche = (DMSTranche)PersistenceUtility.GetObjectPropertyValue(info, "Tranche", typeof(DMSTranche));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving TrancheDetail", ex);
            }
        }

        /// <summary>
        /// Builds a new DMSTranche for the proxy and copies the tranche fields one at a time
        /// instead of handing over this Tranche object. Tranche must be set before this runs,
        /// because its members are read with no null check.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            TrancheDetailProxy proxy = new TrancheDetailProxy(this.Id);
            proxy.TrancheId = this.TrancheId;
            proxy.Tranche = new DMSTranche();
            proxy.Tranche.TrancheId = Tranche.TrancheId;
            proxy.Tranche.TrancheName = Tranche.TrancheName;
            proxy.Tranche.TrancheType = Tranche.TrancheType;
            proxy.Tranche.TrancheSubType = Tranche.TrancheSubType;
            proxy.Tranche.FacilityCUSIP = Tranche.FacilityCUSIP;
            proxy.Tranche.Secured = Tranche.Secured;
            proxy.Tranche.HighYield = Tranche.HighYield;
            proxy.Tranche.DrawDownAvailability = Tranche.DrawDownAvailability;
            proxy.Tranche.TrancheCurrency = Tranche.TrancheCurrency;
            proxy.Tranche.TargetHoldAmount = Tranche.TargetHoldAmount;
            proxy.Tranche.FinalHoldAmount = Tranche.FinalHoldAmount;
            proxy.Tranche.TrancheAmount = Tranche.TrancheAmount;
            proxy.Tranche.AssociatedWithMaturity = Tranche.AssociatedWithMaturity;
            proxy.Tranche.AllInRate = Tranche.AllInRate;
            proxy.Tranche.AssociatedAllInRate = Tranche.AssociatedAllInRate;
            proxy.Tranche.TrancheInterestType = Tranche.TrancheInterestType;
            proxy.Tranche.BaseRateName = Tranche.BaseRateName;
            proxy.Tranche.BaseRate = Tranche.BaseRate;
            proxy.Tranche.AssociatedBaseRate = Tranche.AssociatedBaseRate;
            proxy.Tranche.PriceTalk = Tranche.PriceTalk;
            proxy.Tranche.AssociatedPriceTalk = Tranche.AssociatedPriceTalk;
            proxy.Tranche.FinalSpread = Tranche.FinalSpread;
            proxy.Tranche.AssociatedFinalSpread = Tranche.AssociatedFinalSpread;
            proxy.Tranche.Status = Tranche.Status;
            proxy.Tranche.Floor = Tranche.Floor;
            proxy.Tranche.AssociatedFloor = Tranche.AssociatedFloor;
            proxy.Tranche.Version = Tranche.Version;
            proxy.Tranche.MaturityValue = Tranche.MaturityValue;
            // The maturity date is copied only when both the date and its MilliSeconds are
            // present; otherwise the proxy's MaturityDate keeps whatever value a new DMSTranche
            // has.
            if (Tranche.MaturityDate != null && Tranche.MaturityDate.MilliSeconds != null)
            {
                proxy.Tranche.MaturityDate = new DMSTrancheDate();
                proxy.Tranche.MaturityDate.MilliSeconds = Tranche.MaturityDate.MilliSeconds.ToString();
            }
            proxy.Tranche.TrancheFees = Tranche.TrancheFees;
            proxy.Tranche.AlternativeCurrencies = Tranche.AlternativeCurrencies;
            proxy.Tranche.UseOfProceeds = Tranche.UseOfProceeds;
            proxy.Tranche.SubsidiaryBorrowers = Tranche.SubsidiaryBorrowers;
            return proxy;
        }

        /// <summary>
        /// Fetches from SynchronizationManager on the first call and then returns the cached value.
        /// No fetch happens while this detail carries the Created flag, so it returns null until an
        /// allocation is set some other way. If a fetch returns null, the next call fetches again.
        /// </summary>
        public ITrancheAllocation GetTrancheAllocation()
        {
            if (trancheAllocation == null && !hasStatus(ChangeStatus.Created))
            {
                trancheAllocation = SynchronizationManager.Instance.GetTrancheAllocation(Parent, this);
            }
            return trancheAllocation;
        }

        /// <summary>
        /// Always fetches, skipping the cache and leaving it unchanged.
        /// </summary>
        public ITrancheAllocation GetTrancheAllocationForLightStreamer()
        {
            return SynchronizationManager.Instance.GetTrancheAllocation(Parent, this);
        }

        /// <summary>
        /// Copies twelve identifying and commitment fields from the source to the destination.
        /// Status flags are left alone; callers set them afterwards.
        /// </summary>
        private void FillInvestorAllocation(DMSInvestorAllocation destinationInvestorAllocation, DMSInvestorAllocation dmsInvestorAllocation)
        {
            destinationInvestorAllocation.InvestorOrgName = dmsInvestorAllocation.InvestorOrgName;
            destinationInvestorAllocation.InvestorOrgId = dmsInvestorAllocation.InvestorOrgId;
            destinationInvestorAllocation.ArrangerCrmOrgId = dmsInvestorAllocation.ArrangerCrmOrgId;
            destinationInvestorAllocation.ArrangerName = dmsInvestorAllocation.ArrangerName;
            destinationInvestorAllocation.OwnerUserId = dmsInvestorAllocation.OwnerUserId;
            destinationInvestorAllocation.OwnerName = dmsInvestorAllocation.OwnerName;
            destinationInvestorAllocation.LevelOfInterest = dmsInvestorAllocation.LevelOfInterest;
            destinationInvestorAllocation.CommitmentSpread = dmsInvestorAllocation.CommitmentSpread;
            destinationInvestorAllocation.CommitmentOrder = dmsInvestorAllocation.CommitmentOrder;
            destinationInvestorAllocation.FinalAllocation = dmsInvestorAllocation.FinalAllocation;
            destinationInvestorAllocation.FinalOID = dmsInvestorAllocation.FinalOID;
            destinationInvestorAllocation.PercentageOfGlobalCommitment = dmsInvestorAllocation.PercentageOfGlobalCommitment;
        }

        /// <summary>
        /// Merges incoming investors into the destination allocation, which is created here if it
        /// is missing. Existing investors are never removed from the list; investors that are no
        /// longer present are only flagged Deleted.
        /// </summary>
        private void FillTrancheAllocation(TrancheAllocation destinationTrancheAllocation, DMSTrancheAllocation dmsTrancheAllocation)
        {
            if (destinationTrancheAllocation.DMSTrancheAllocationItem != null)
            {
                if (dmsTrancheAllocation.InvestorAllocation != null && dmsTrancheAllocation.InvestorAllocation.Count > 0)
                {
                    foreach (DMSInvestorAllocation dmsInvestorAllocation in dmsTrancheAllocation.InvestorAllocation)
                    {
                        DMSInvestorAllocation existingInvestor = null;
                        if (destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation != null)
                        {
                            // Matches investors by InvestorOrgName, ignoring case, so "Fund A" and
                            // "FUND A" are the same investor. When several names match, the first
                            // one is updated.
                            existingInvestor = destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Where(item => (item.InvestorOrgName.ToLower() == dmsInvestorAllocation.InvestorOrgName.ToLower())).FirstOrDefault();
                        }
                        else
                        {
                            // With no existing list there can be no match. The list is created
                            // here so that the Add below has somewhere to put the new investor.
                            destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation = new List<DMSInvestorAllocation>();
                        }
                        if (existingInvestor == null)
                        {
                            DMSInvestorAllocation newInvestorAllocation = new DMSInvestorAllocation();
                            FillInvestorAllocation(newInvestorAllocation, dmsInvestorAllocation);
                            newInvestorAllocation.setStatus(ChangeStatus.Created);                            
                            destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Add(newInvestorAllocation);
                        }
                        else
                        {
                            FillInvestorAllocation(existingInvestor, dmsInvestorAllocation);
                            existingInvestor.setStatus(ChangeStatus.Updated); 
                        }
                    }
                    if (destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation != null)
                    {
                        // Runs after all incoming investors have been merged. Any investor that
                        // was not created or updated in the loop, meaning it is absent from the
                        // incoming data, is flagged Deleted. Example: existing [A, B] and incoming
                        // [b, C] leaves B flagged Updated, C added as Created and A flagged
                        // Deleted.
                        foreach (DMSInvestorAllocation destinationInvestor in destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Where(item => (item.hasStatus(ChangeStatus.Created) == false) && (item.hasStatus(ChangeStatus.Updated) == false)))
                        {
                            destinationInvestor.setStatus(ChangeStatus.Deleted);
                        }
                    }
                }
                else //If lender are not present in new TrancheAllocation, delete all the invester of destinationTrancheAllocation.
                {
                    // When the incoming data has no investors, every existing investor not flagged
                    // Created or Updated is flagged Deleted, and each one stays in the list.
                    if (destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation != null)
                    {
                        foreach (DMSInvestorAllocation destinationInvestor in destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Where(item => (item.hasStatus(ChangeStatus.Created) == false) && (item.hasStatus(ChangeStatus.Updated) == false)))
                        {
                            destinationInvestor.setStatus(ChangeStatus.Deleted);
                        }
                    }
                }
            }
            else
            {
                // With no existing item, a fresh item and list are built and every incoming
                // investor is added as Created. Empty incoming data leaves an empty list.
                destinationTrancheAllocation.DMSTrancheAllocationItem = new DMSTrancheAllocation();
                destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation = new List<DMSInvestorAllocation>();
                if (dmsTrancheAllocation.InvestorAllocation != null && dmsTrancheAllocation.InvestorAllocation.Count > 0)
                {
                    foreach (DMSInvestorAllocation dmsInvestorAllocation in dmsTrancheAllocation.InvestorAllocation)
                    {
                        DMSInvestorAllocation newInvestorAllocation = new DMSInvestorAllocation();
                        FillInvestorAllocation(newInvestorAllocation, dmsInvestorAllocation);
                        newInvestorAllocation.setStatus(ChangeStatus.Created);
                        destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Add(newInvestorAllocation);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new WSBResponse on every path and never changes it, so callers cannot tell
        /// from the response what happened.
        /// </summary>
        public WSBResponse SynchronizeTrancheAllocation(DMSTrancheAllocation dmsTrancheAllocation)
        {
            WSBResponse response = new WSBResponse();
            // Also stores the result in the cache field, so whichever branch runs below works on
            // the cached instance.
            trancheAllocation = this.GetTrancheAllocation() as TrancheAllocation;
            if (trancheAllocation != null)
            {
                TrancheAllocation destinationTrancheAllocation = trancheAllocation as TrancheAllocation;
                this.FillTrancheAllocation(destinationTrancheAllocation, dmsTrancheAllocation);
                // Investors flagged Deleted stay in the list, so the count stays positive after
                // deletions. Example: two existing investors and no incoming ones gives two
                // Deleted entries, and the allocation is still flagged Updated.
                if (destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation != null && destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Count > 0)
                {
                    destinationTrancheAllocation.setStatus(ChangeStatus.Updated);
                    return response;
                }
            }
            else
            {
                // Builds a new allocation linked to the current user's deal group and to this
                // detail. It is brought online, registered under the workspace of Parent.Parent,
                // flagged Created and cached, but only if at least one investor came in. Otherwise
                // it is discarded and the cache stays null.
                TrancheAllocation destinationTrancheAllocation = new TrancheAllocation();
                DealGroup destinationDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
                destinationTrancheAllocation.DMSDealGroup = destinationDealGroup;
                destinationTrancheAllocation.Parent = this;
                FillTrancheAllocation(destinationTrancheAllocation, dmsTrancheAllocation);
                if (destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation != null && destinationTrancheAllocation.DMSTrancheAllocationItem.InvestorAllocation.Count > 0) // ignore lender if null or blank
                {
                    destinationTrancheAllocation.online();
                    destinationTrancheAllocation.register(this.Parent.Parent.Id.WorkspaceId);
                    destinationTrancheAllocation.setStatus(ChangeStatus.Created);
                    trancheAllocation = destinationTrancheAllocation;
                }
            }
            return response;
        }


        /// <summary>
        /// Builds a new result on each call. The Updated flag sets IsChanged and the Created flag
        /// sets IsNew, and both can be true together. Errors are logged and rethrown.
        /// </summary>
        public CompareResult Compare()
        {
            try
            {
                compareResult = new CompareResult(this.Id);
                if (this.hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }
                if (hasStatus(ChangeStatus.Created))
                {
                    compareResult.IsNew = true;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                throw ex;
            }
            return compareResult;
        }

        /// <summary>
        /// Adds the flag with OR and leaves the others in place. For example, calling it with
        /// Created and then Updated leaves both set.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!hasStatus(status))
            {
                AggregateStatus |= status;
            }
        }
        /// <summary>
        /// Clears the flag with XOR, and only when every one of its bits is already set. That check
        /// keeps XOR from switching on bits that were off; a value whose bits are only partly set
        /// clears nothing.
        /// </summary>
        public void removeStatus(ChangeStatus status)
        {
            if (hasStatus(status))
            {
                AggregateStatus ^= status;
            }
        }

        /// <summary>
        /// True only when every bit of the given status is set in AggregateStatus. A value with no
        /// bits set always returns true.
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
        /// Clears the allocation's own cache before dropping the reference, so the next
        /// GetTrancheAllocation call fetches again. It returns Success whether or not an allocation
        /// was cached.
        /// </summary>
        public Response ClearCache()
        {
            if (trancheAllocation != null)
            {
                trancheAllocation.ClearCache();
            }
            trancheAllocation = null;
            return Response.Success;
        }

        /// <summary>
        /// Maps each action type to its handler. Each handler ignores the action except the
        /// synchronize handler, which reads its payload.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(TrancheDetailActionGetTrancheAllocations), new ActionHandler(handleTrancheDetailActionGetTrancheAllocations));
            addHandler(typeof(TrancheDetailActionGetTrancheAllocationForLightStreamer), new ActionHandler(handleTrancheDetailActionGetTrancheAllocationForLightStreamer));
            addHandler(typeof(TrancheDetailActionSynchronizeTrancheAllocation), new ActionHandler(handleTrancheDetailActionSynchronizeTrancheAllocation));
        }

        private object handleTrancheDetailActionGetTrancheAllocations(AbstractAction baseAction)
        {
            return GetTrancheAllocation();
        }
        private object handleTrancheDetailActionGetTrancheAllocationForLightStreamer(AbstractAction baseAction)
        {
            return GetTrancheAllocationForLightStreamer();
        }

        /// <summary>
        /// Relies on being registered only for TrancheDetailActionSynchronizeTrancheAllocation in
        /// addHandlers. Any other action type would make the cast null and fail on the next line.
        /// </summary>
        private object handleTrancheDetailActionSynchronizeTrancheAllocation(AbstractAction baseAction)
        {
            TrancheDetailActionSynchronizeTrancheAllocation trancheAllocationAction = baseAction as TrancheDetailActionSynchronizeTrancheAllocation;
            return SynchronizeTrancheAllocation(trancheAllocationAction.TrancheAllocation);
        }
    }
}
