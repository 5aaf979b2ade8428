using System;

namespace Lanvivio.Common.BusinessObject.DMS
{
    /// <summary>
    /// A user of a deal group as the DMS returns it; dates are the server's millisecond strings
    /// and the created/modified by values are display names.
    /// </summary>
    [Serializable]
    public class DmsUser
    {
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public string CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string DMSUserId { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string FunctionalArea { get; set; }

        public string Industry { get; set; }

        public string LastName { get; set; }

        public string LastModifiedBy { get; set; }

        public string LastModifiedOn { get; set; }

        public string OfficePhone { get; set; }

        public string OrganizationName { get; set; }

        public string PostalCode { get; set; }

        public string Role { get; set; }

        public string State { get; set; }

        public string Status { get; set; }

        public string Title { get; set; }

        public string UserId { get; set; }

        public string Version { get; set; }
    }
}
