/*
 * Defines plain data holders for a commentary record on a deal or tranche, the organisations
 * linked to it, and a contact record. They have no behaviour: callers fill and read the
 * auto-properties. Identifiers, versions and permissions are all kept as strings.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSCommentary 
    {
        public string Subject { get; set; }

        public string Comment { get; set; }

        public string TrancheID { get; set; }

        public string DealId { get; set; }

        public string TrancheName { get; set; }

        public string DealName { get; set; }

        public string Version { get; set; }

        public string CommentaryId { get; set; }

        public string Permission { get; set; }

        /// <summary>
        /// Array of linked organisation entries. It stays null until assigned, so callers must
        /// check it before iterating.
        /// </summary>
        public CommentaryCRMOrganisation[] CommentaryCrmOrganizationDetails { get; set; }        
    }

    [Serializable]
    public class CommentaryCRMOrganisation
    {
        public string CrmOrganizationId { get; set; }

        public string CrmOrganizationName { get; set; }

        public string CRMContactEmailID { get; set; }

        public string CRMContactID { get; set; }

        public bool IsInternal { get; set; }
    }


    /// <summary>
    /// Unlike the two classes above it, this class has no [Serializable] attribute. Serializers
    /// that require that attribute reject it, along with any object graph that contains it.
    /// </summary>
    public class DMSCrmContact
    {

        public string CrmOrganizationId { get; set; }

        public string OrganizationId { get; set; }

        public string CrmOrganizationName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public string OfficePhone { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public string Industry { get; set; }

        public string Salutation { get; set; }

        public string Status { get; set; }

        public string ReportsTo { get; set; }

        public string Version { get; set; }

        public string CrmContactId { get; set; }

        public string CrmContactOwnerId { get; set; }

        public string ContactOwnerName { get; set; }

        public string ReportsToName { get; set; }

        public string Mobile { get; set; }

        public string FunctionalArea { get; set; }

        public string UserId { get; set; }

    }
}
