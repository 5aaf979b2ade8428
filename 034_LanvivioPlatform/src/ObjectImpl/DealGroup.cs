/*
 * Keeps lazily loaded lists of a deal group's deals and CRM organizations, plus commentary added
 * during the session, with SynchronizationManager.Instance as the server source. GetDeals and
 * GetCrmOrganizations fill a list on first use and return array copies afterwards. The Synchronize
 * methods load the cache first, then either overwrite the matching entry's details and mark it
 * Updated, or build, register and append a new object marked Created. Incoming actions reach these
 * public methods through handlers that addHandlers maps by action type. ClearCache sets the lists
 * back to null so the next Get call reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// The deal group of the signed-in user, with caches of its deals, CRM organizations and
    /// commentary. Synchronize* merges one incoming record into the matching cache and marks it
    /// New or Changed; UpdateDealGroup then stages the marked items as one sync job.
    /// </summary>
    [Serializable]
    public class DealGroup : AbstractBusinessObject, IDealGroup
    {
        /// <summary>
        /// Null means not loaded; the Get methods fill them and ClearCache sets them back to null.
        /// </summary>
        private List<Deal> dealList = null;
        private List<CrmOrganization> crmOrganizationList = null;
        /// <summary>
        /// Unlike the other two lists, no Get method fills this one; only SynchronizeCommentary
        /// creates and appends to it.
        /// </summary>
        private List<Commentary> commentaryList = null;

        public DealGroup()
            : base()
        {
        }

        public long DealGroupID { get; set; }

        public long WorkSpaceID { get; set; }

        public string InternalOrgId { get; set; }

        public string InternalOrgName { get; set; }

        /// <summary>
        /// Returns the live cached list, not a copy, so changes made through it change the cache;
        /// it is null until loaded.
        /// </summary>
        public List<Deal> DealList
        {
            get { return dealList; }
        }

        public List<CrmOrganization> CrmOrganizationList
        {
            get { return crmOrganizationList; }
        }

        public List<Commentary> CommentaryList
        {
            get { return commentaryList; }
        }

        public override string getDisplayName()
        {
            return InternalOrgName;
        }

        /// <summary>
        /// Only the id and these four properties are set on the proxy; the cached lists are not
        /// carried over.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            DealGroupProxy proxy = new DealGroupProxy(this.Id);
            proxy.DealGroupID = this.DealGroupID;
            proxy.WorkSpaceID = this.WorkSpaceID;
            proxy.InternalOrgId = this.InternalOrgId;
            proxy.InternalOrgName = this.InternalOrgName;
            return proxy;
        }

        /// <summary>
        /// Stages the new and changed deals, organizations and commentary for upload.
        /// </summary>
        public Response UpdateDealGroup()
        {
            return SynchronizationManager.Instance.UpdateDealGroup(this);
        }

        public IDeal[] GetDeals()
        {
            Deal[] deals = null;
            // If the server returns null, dealList stays null, so the next call asks the server
            // again.
            if (dealList == null)
            {
                deals = SynchronizationManager.Instance.GetDeals();
                if (deals != null)
                {
                    // The first call returns the server's array itself while the cache holds a
                    // list copy; later calls return a fresh array from that list, sharing the same
                    // Deal objects.
                    dealList = deals.ToList();
                }
            }
            else
            {
                deals = dealList.ToArray();
            }
            return deals;
        }

        /// <summary>
        /// The cached deal with the given id, else the deal as the server has it.
        /// </summary>
        public IDeal GetDeal(string dealId)
        {
            IDeal[] deals = GetDeals();
            if (deals != null)
            {
                // Matches by comparing the deal id's string form to dealId, so DealID 42 matches
                // "42" but not "042". A miss, or an empty cache, falls through to the server, and
                // that result is not added to the cache.
                IDeal cached = deals.FirstOrDefault(item => (item as Deal).DealID.ToString() == dealId);
                if (cached != null)
                {
                    return cached;
                }
            }
            return SynchronizationManager.Instance.GetDeal(dealId);
        }

        public IDeal GetDealFromId(string dealId)
        {
            // Always asks the server and never reads or fills the deal cache.
            return SynchronizationManager.Instance.GetDealFromId(dealId);
        }

        public ICrmOrganization[] GetCrmOrganizations()
        {
            CrmOrganization[] organizations = null;
            if (crmOrganizationList == null)
            {
                // Same load-once rule as GetDeals: a null server result leaves the cache unloaded.
                organizations = SynchronizationManager.Instance.GetCrmOrganizations();
                if (organizations != null)
                {
                    crmOrganizationList = organizations.ToList();
                }
            }
            else
            {
                organizations = crmOrganizationList.ToArray();
            }
            return organizations;
        }

        /// <summary>
        /// Loads the named organizations from the server into the organization cache.
        /// </summary>
        public WSBResponse CreateCrmOrganizationsCache(List<string> crmOrganizationList)
        {
            WSBResponse response = new WSBResponse();
            // The parameter shadows the field, hence this. for the cache.
            CrmOrganization[] organizations = SynchronizationManager.Instance.CreateCrmOrganizationsCache(crmOrganizationList);
            if (organizations != null)
            {
                if (this.crmOrganizationList == null)
                {
                    // Creating the list here means a later GetCrmOrganizations sees it as loaded
                    // and returns only these entries, without fetching from the server.
                    this.crmOrganizationList = new List<CrmOrganization>();
                }
                foreach (CrmOrganization organization in organizations)
                {
                    // Entries whose CrmOrganizationId is already cached are skipped, and the
                    // cached entry is kept unchanged rather than refreshed.
                    if (!this.crmOrganizationList.Any(item => item.CrmOrganizationDetails.CrmOrganizationId == organization.CrmOrganizationDetails.CrmOrganizationId))
                    {
                        this.crmOrganizationList.Add(organization);
                    }
                }
                // Success even when the server returns an empty array; Failure only when it
                // returns null.
                response.MainResponse = Response.Success;
            }
            else
            {
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        /// <summary>
        /// Updates the cached deal with the same id and marks it Changed, or adds a New deal.
        /// </summary>
        public WSBResponse SynchronizeDeal(DMSDealDetails dmsDealDetail)
        {
            WSBResponse response = new WSBResponse();
            // Called only to make sure the cache is loaded, so a deal that exists on the server is
            // found and updated instead of added twice.
            GetDeals();
            // A DealID of 0 never matches, so each record with id 0 becomes a new deal.
            Deal existing = (dealList == null) ? null : dealList.FirstOrDefault(item => item.DealID == dmsDealDetail.DealID && dmsDealDetail.DealID != 0);
            if (existing != null)
            {
                // Keeps the cached version: with a cached version "3" and an incoming "5", the
                // deal ends up with the new details but version "3". Because existing.DealDetails
                // becomes the incoming object, the next line also writes that version into
                // dmsDealDetail itself.
                string version = (existing.DealDetails != null) ? existing.DealDetails.Version : dmsDealDetail.Version;
                existing.DealDetails = dmsDealDetail;
                existing.DealDetails.Version = version;
                existing.setStatus(ChangeStatus.Updated);
                // Both branches return the WSBResponse without setting MainResponse.
                return response;
            }

            Deal deal = new Deal();
            deal.DealID = dmsDealDetail.DealID;
            deal.DealDetails = dmsDealDetail;
            // Parent and DMSDealGroup both point at this group; the deal is registered under this
            // group's workspace id before being marked Created.
            deal.Parent = this;
            deal.DMSDealGroup = this;
            deal.online();
            deal.register(this.Id.WorkspaceId);
            deal.setStatus(ChangeStatus.Created);
            if (dealList == null)
            {
                dealList = new List<Deal>();
            }
            dealList.Add(deal);
            return response;
        }

        /// <summary>
        /// Updates the cached organization with the same id or name and marks it Changed, or adds
        /// a New organization.
        /// </summary>
        public WSBResponse SynchronizeCrmOrganization(DMSCrmOrganization dmsCrmOrganization)
        {
            WSBResponse response = new WSBResponse();
            // Loads the organization cache first, for the same reason as in SynchronizeDeal.
            GetCrmOrganizations();
            CrmOrganization existing = null;
            if (crmOrganizationList != null)
            {
                // The id test applies only when the incoming id is non-empty; the name test always
                // applies and ignores case, so "Acme" matches a cached "ACME" even with a
                // different id. Two null names also count as equal.
                existing = crmOrganizationList.FirstOrDefault(item => item.CrmOrganizationDetails != null
                    && ((!string.IsNullOrEmpty(dmsCrmOrganization.CrmOrganizationId) && item.CrmOrganizationDetails.CrmOrganizationId == dmsCrmOrganization.CrmOrganizationId)
                        || string.Equals(item.CrmOrganizationDetails.CrmOrganizationName, dmsCrmOrganization.CrmOrganizationName, StringComparison.OrdinalIgnoreCase)));
            }
            if (existing != null)
            {
                // The predicate guarantees CrmOrganizationDetails is non-null here. The cached id
                // is restored after the swap, so a match by name keeps the existing organization's
                // id and the incoming id is overwritten.
                string crmOrganizationId = existing.CrmOrganizationDetails.CrmOrganizationId;
                existing.CrmOrganizationDetails = dmsCrmOrganization;
                existing.CrmOrganizationDetails.CrmOrganizationId = crmOrganizationId;
                existing.setStatus(ChangeStatus.Updated);
                return response;
            }

            CrmOrganization organization = new CrmOrganization();
            organization.CrmOrganizationDetails = dmsCrmOrganization;
            organization.Parent = this;
            organization.DMSDealGroup = this;
            organization.online();
            organization.register(this.Id.WorkspaceId);
            organization.setStatus(ChangeStatus.Created);
            if (crmOrganizationList == null)
            {
                crmOrganizationList = new List<CrmOrganization>();
            }
            crmOrganizationList.Add(organization);
            return response;
        }

        /// <summary>
        /// Adds the commentary as New, linked to its deal when the deal is known.
        /// </summary>
        public WSBResponse SynchronizeCommentary(DMSCommentary dmsCommentary)
        {
            WSBResponse response = new WSBResponse();
            // No matching is done: each call appends a new Created commentary, so the same record
            // sent twice is added twice.
            Commentary commentary = new Commentary();
            commentary.CommentaryDetails = dmsCommentary;
            commentary.DMSDealGroup = this;
            if (!string.IsNullOrEmpty(dmsCommentary.DealId))
            {
                // GetDeal may fall back to the server; if nothing is found, or the result is not a
                // Deal, DealItem stays null.
                commentary.DealItem = GetDeal(dmsCommentary.DealId) as Deal;
            }
            commentary.online();
            commentary.register(this.Id.WorkspaceId);
            commentary.setStatus(ChangeStatus.Created);
            if (commentaryList == null)
            {
                commentaryList = new List<Commentary>();
            }
            commentaryList.Add(commentary);
            return response;
        }

        /// <summary>
        /// Drops the caches, so the next Get call reloads them from the server.
        /// </summary>
        public Response ClearCache()
        {
            if (dealList != null)
            {
                foreach (Deal deal in dealList)
                {
                    // Deals without details are dropped from the list without their own ClearCache
                    // being called.
                    if (deal.DealDetails != null)
                    {
                        deal.ClearCache();
                    }
                }
                dealList = null;
            }
            if (crmOrganizationList != null)
            {
                foreach (CrmOrganization organization in crmOrganizationList)
                {
                    organization.ClearCache();
                }
                crmOrganizationList = null;
            }
            // Commentary is dropped with no per-item clearing, and since no Get method reloads it,
            // Created commentary not yet passed to UpdateDealGroup is no longer held here.
            commentaryList = null;
            return Response.Success;
        }

        protected override void addHandlers()
        {
            // Base handlers are added first, then each action type below is mapped to one handler.
            base.addHandlers();
            addHandler(typeof(DealGroupActionUpdateDealGroup), handleUpdateDealGroup);
            // DealGroupActionGetDeal returns the whole deal array, while
            // DealGroupActionGetDealEntity returns a single deal.
            addHandler(typeof(DealGroupActionGetDeal), handleGetDeals);
            addHandler(typeof(DealGroupActionGetDealEntity), handleGetDeal);
            addHandler(typeof(DealGroupActionGetDealEntityFromId), handleGetDealFromId);
            addHandler(typeof(DealGroupActionGetCrmOrganizations), handleGetCrmOrganizations);
            addHandler(typeof(CrmOrganizationActionCreateOrganizationsCache), handleCreateCrmOrganizationsCache);
            addHandler(typeof(DealGroupActionSynchronizeDeal), handleSynchronizeDeal);
            addHandler(typeof(DealGroupActionSynchronizeCommentary), handleSynchronizeCommentary);
            addHandler(typeof(DealGroupActionSynchronizeCrmOrganization), handleSynchronizeCrmOrganization);
        }

        private object handleUpdateDealGroup(AbstractAction baseAction)
        {
            return UpdateDealGroup();
        }

        private object handleGetDeals(AbstractAction baseAction)
        {
            return GetDeals();
        }

        private object handleGetDeal(AbstractAction baseAction)
        {
            // The as cast relies on the dispatcher passing the registered action type; any other
            // type yields null and the DealId access throws.
            return GetDeal((baseAction as DealGroupActionGetDealEntity).DealId);
        }

        private object handleGetDealFromId(AbstractAction baseAction)
        {
            return GetDealFromId((baseAction as DealGroupActionGetDealEntityFromId).DealId);
        }

        private object handleGetCrmOrganizations(AbstractAction baseAction)
        {
            return GetCrmOrganizations();
        }

        private object handleCreateCrmOrganizationsCache(AbstractAction baseAction)
        {
            return CreateCrmOrganizationsCache((baseAction as CrmOrganizationActionCreateOrganizationsCache).CrmOrganizationList);
        }

        private object handleSynchronizeDeal(AbstractAction baseAction)
        {
            return SynchronizeDeal((baseAction as DealGroupActionSynchronizeDeal).DMSDeal);
        }

        private object handleSynchronizeCommentary(AbstractAction baseAction)
        {
            return SynchronizeCommentary((baseAction as DealGroupActionSynchronizeCommentary).DMSCommentary);
        }

        private object handleSynchronizeCrmOrganization(AbstractAction baseAction)
        {
            return SynchronizeCrmOrganization((baseAction as DealGroupActionSynchronizeCrmOrganization).DMSCrmOrganization);
        }

        /// <summary>
        /// Deal groups are served by the Arc service, so their sync jobs use the Arc communicator
        /// the synchronization manager holds.
        /// </summary>
        public ICommunicator getCommunicator()
        {
            return SynchronizationManager.Instance.GetArcCommunicator;
        }
    }
}
