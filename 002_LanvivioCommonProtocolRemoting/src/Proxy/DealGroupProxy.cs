/*
 * Proxy for a deal group. The four ID and name properties are auto-properties that only store
 * values on this object. Every method instead creates a matching action bound to the inherited Id,
 * copies its argument onto the action and returns the result of the inherited send. Array and
 * entity reads cast with as and yield null on a mismatched result. Response and WSBResponse
 * results use a direct cast, which throws InvalidCastException if send returns another type.
 */
using System;
using System.Collections.Generic;


using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;


namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class DealGroupProxy : AbstractProxy, IDealGroup
    {
        public DealGroupProxy(ObjectId id) :
            base(id)
        {

        }

        public long DealGroupID
        {
            get;
            set;
        }

        public long WorkSpaceID
        {
            get;
            set;
        }

        public string InternalOrgId
        {
            get;
            set;
        }

        public string InternalOrgName
        {
            get;
            set;
        }        
        /// <summary>
        /// Only the Id goes on the action, so the local DealGroupID, WorkSpaceID and org properties
        /// are not attached by this call.
        /// </summary>
        public Response UpdateDealGroup()
        {
            DealGroupActionUpdateDealGroup action = new DealGroupActionUpdateDealGroup(Id);
            return (Response)send(action);
        }

        public ICrmOrganization[] GetCrmOrganizations()
        {
            DealGroupActionGetCrmOrganizations action = new DealGroupActionGetCrmOrganizations(Id);
            return send(action) as ICrmOrganization[];
        }

        /// <summary>
        /// Builds a CrmOrganization-named action, yet keys it by this deal group's Id and attaches
        /// the whole name list to it.
        /// </summary>
        public WSBResponse CreateCrmOrganizationsCache(List<String> crmOrganizationList)
        {
            CrmOrganizationActionCreateOrganizationsCache action = new CrmOrganizationActionCreateOrganizationsCache(Id);
            action.CrmOrganizationList = crmOrganizationList;
            return (WSBResponse)send(action);
        }

        public IDeal[] GetDeals()
        {
            DealGroupActionGetDeal action = new DealGroupActionGetDeal(Id);
            return send(action) as IDeal[];
        }

        /// <summary>
        /// Sends DealGroupActionGetDealEntity; GetDealFromId sets the same DealId but sends
        /// DealGroupActionGetDealEntityFromId, so the choice of method picks the action type.
        /// </summary>
        public IDeal GetDeal(string dealId)
        {
            DealGroupActionGetDealEntity action = new DealGroupActionGetDealEntity(Id);
            action.DealId = dealId;
            return send(action) as IDeal;
        }

        public WSBResponse SynchronizeDeal(DMSDealDetails dmsDealDetail)
        {
            DealGroupActionSynchronizeDeal action = new DealGroupActionSynchronizeDeal(Id);
            action.DMSDeal = dmsDealDetail;
            return (WSBResponse)send(action);
        }

        public WSBResponse SynchronizeCommentary(DMSCommentary dmsCommentary)
        {
            DealGroupActionSynchronizeCommentary action = new DealGroupActionSynchronizeCommentary(Id);
            action.DMSCommentary = dmsCommentary;
            return (WSBResponse)send(action);
        }

        public WSBResponse SynchronizeCrmOrganization(DMSCrmOrganization dmsCrmOrganization)
        {
            DealGroupActionSynchronizeCrmOrganization action = new DealGroupActionSynchronizeCrmOrganization(Id);
            action.DMSCrmOrganization = dmsCrmOrganization;
            return (WSBResponse)send(action);
        }

        public IDeal GetDealFromId(String dealId)
        {
            DealGroupActionGetDealEntityFromId action = new DealGroupActionGetDealEntityFromId(Id);
            action.DealId = dealId;
            return send(action) as IDeal;
        }
    }
}
