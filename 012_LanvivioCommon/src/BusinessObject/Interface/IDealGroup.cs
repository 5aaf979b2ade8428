/*
 * Declares the contract for a deal group identified by a long id. It exposes the group's deals and
 * CRM organizations, and Synchronize calls that push DMS deal, commentary and organization data,
 * each returning a WSBResponse.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDealGroup : IBusinessObject
    {
        long DealGroupID { get; }
        string InternalOrgId { get; }
        string InternalOrgName { get; }
        Response UpdateDealGroup();
        IDeal[] GetDeals();
        IDeal GetDeal(string dealId);
        ICrmOrganization[] GetCrmOrganizations();
        WSBResponse CreateCrmOrganizationsCache(System.Collections.Generic.List<string> crmOrganizationList);
        WSBResponse SynchronizeDeal(DMSDealDetails dmsDealDetail);
        WSBResponse SynchronizeCommentary(DMSCommentary dmsCommentary);
        WSBResponse SynchronizeCrmOrganization(DMSCrmOrganization dmsCrmOrganization);
        IDeal GetDealFromId(string dealId);
    }
}
