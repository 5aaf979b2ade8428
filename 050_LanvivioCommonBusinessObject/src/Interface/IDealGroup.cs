/*
 * Deal group identified by a numeric id plus an internal organization id and name. Deals come back
 * as a full array or singly by string id through GetDeal or GetDealFromId. Its synchronize methods
 * push one deal, commentary or CRM organization, and CreateCrmOrganizationsCache takes a list of
 * organization strings; each returns a WSBResponse.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDealGroup : IBusinessObject
    {
        long DealGroupID { get; }

        string InternalOrgId{ get; }

        string InternalOrgName{ get; }

        Response UpdateDealGroup();

        IDeal[] GetDeals();

        IDeal GetDeal(String dealId);

        ICrmOrganization[] GetCrmOrganizations();

        WSBResponse CreateCrmOrganizationsCache(List<string> crmOrganizationList);

        WSBResponse SynchronizeDeal(DMSDealDetails dmsDealDetail);

        WSBResponse SynchronizeCommentary(DMSCommentary dmsCommentary);

        WSBResponse SynchronizeCrmOrganization(DMSCrmOrganization dmsCrmOrganization);

        IDeal GetDealFromId(string dealId);
    }
}
