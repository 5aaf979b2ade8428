/*
 * Exposes a deal group by holding a core IDealGroup in the inherited core field and forwarding
 * every property read and method call to it unchanged. Nothing is cached here, so each read goes
 * to the core again and sees its current state. The core has to be supplied through the IDealGroup
 * constructor before any member is used. Otherwise the cast yields null and the member access
 * fails.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    public class DealGroupSurrogate : AbstractSurrogate, IDealGroup 
	{
		public Int64 DealGroupID
		{
            get { return getCore().DealGroupID; }
		}

        public string InternalOrgId
        {
            get { return getCore().InternalOrgId; }
        }

        public string InternalOrgName
        {
            get { return getCore().InternalOrgName; }
        }

        public DealGroupSurrogate()
    	{    
    	}

    	public DealGroupSurrogate( IDealGroup core ) : base(core)
    	{
    	}

    	/// <summary>
    	/// The cast uses as, so a core that is null or not an IDealGroup gives null, and the
    	/// caller's member access then throws NullReferenceException.
    	/// </summary>
    	private  IDealGroup getCore()
        {
            return core as IDealGroup;
        }

        public Response UpdateDealGroup()
        {
            return getCore().UpdateDealGroup();
        }

        public ICrmOrganization[] GetCrmOrganizations()
        {
            return getCore().GetCrmOrganizations();
        }

        /// <summary>
        /// The list reference is handed to the core as it is, so the core works on the caller's own
        /// list object.
        /// </summary>
        public WSBResponse CreateCrmOrganizationsCache(List<string> crmOrganizationList)
        {
            return getCore().CreateCrmOrganizationsCache(crmOrganizationList);
        }

        public IDeal[] GetDeals()
        {
            return getCore().GetDeals();
        }

        public IDeal GetDeal(string dealId)
        {
            return getCore().GetDeal(dealId);
        }

        public WSBResponse SynchronizeDeal(DMSDealDetails dmsDealDetail)
        {
            return getCore().SynchronizeDeal(dmsDealDetail);
        }

        public WSBResponse SynchronizeCommentary(DMSCommentary dmsCommentary)
        {
            return getCore().SynchronizeCommentary(dmsCommentary);
        }

        public WSBResponse SynchronizeCrmOrganization(DMSCrmOrganization dmsCrmOrganization)
        {
            return getCore().SynchronizeCrmOrganization(dmsCrmOrganization);
        }

        /// <summary>
        /// This calls a different core member from GetDeal, and the two are not merged here, so
        /// each keeps whatever lookup rules the core gives it.
        /// </summary>
        public IDeal GetDealFromId(String dealId)
        {
            return getCore().GetDealFromId(dealId);
        }
    }
}
