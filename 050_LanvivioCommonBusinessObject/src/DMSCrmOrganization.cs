/*
 * Carries one organisation record as plain auto-properties, including a link to a parent
 * organisation and nested lists of DMSIndustry and DMSRatings entries.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class to hold the CRM organization details
    /// </summary>
    /// 

    [Serializable]
    public class DMSCrmOrganization
    {

        public string CrmOrganizationId { get; set; }

        public string OrganizationId { get; set; }

        public bool IsInternal { get; set; }

        /// <summary>
        /// ParentId and ParentName are separate strings, and nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public string ParentId { get; set; }

        public string ParentName { get; set; }

        public string CrmOrganizationName { get; set; }

        public string TaxId { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public string Region { get; set; }

        public string OrganizationOwner { get; set; }

        public string OrganizationOwnerName { get; set; }

        public string Status { get; set; }

        public string Summary { get; set; }

      
        /// <summary>
        /// The three array properties start as null, not empty, so an organisation built without
        /// them has no lists to iterate.
        /// </summary>
        public DMSIndustry[] IndustryItems { get; set; }

        public string[] ClassificationItems { get; set; }

        public DMSRatings[] RatingsItems { get; set; }

        public string Version { get; set; }
    }
        
}
