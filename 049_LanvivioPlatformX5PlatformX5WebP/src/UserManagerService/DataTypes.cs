/*
 * XML data contracts for batch user management in a workspace. A UserManagementRequest bundles
 * add, update and remove requests, each scoped to one workspace id. Adds and updates carry full
 * UserData with profile and address, while removals carry only the UserPartial base. The
 * UserManagementResponse groups UsersResponse arrays by the same three kinds. Each entry pairs a
 * status code and message with a flat UserDetailData record.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService
{
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class alertDetailsData
    {
        /// <summary>
        /// The only alert detail is a free-text note.
        /// </summary>
        public string note { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class address
    {
        /// <summary>
        /// On the input side the address is a nested object, whereas UserDetailData spreads address
        /// fields flat and adds address3.
        /// </summary>
        public string address1 { get; set; }

        public string address2 { get; set; }

        public string city { get; set; }

        public string country { get; set; }

        public string postalCode { get; set; }

        public string state { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserPartial
    {
        /// <summary>
        /// This UserPartial also carries email and alert details besides id and version, unlike the
        /// identically named type in the group manager namespace.
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// Value type, so it is always sent, as 0 when unset.
        /// </summary>
        public long id { get; set; }

        public string version { get; set; }

        public alertDetailsData alertDetails { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserData : UserPartial
    {
        public address address { get; set; }

        public string fax { get; set; }

        public string firstName { get; set; }

        public string functionalArea { get; set; }

        public string industry { get; set; }

        /// <summary>
        /// Value type, sent as false unless set.
        /// </summary>
        public bool isKeyContact { get; set; }

        public string lastName { get; set; }

        public string mobilePhone { get; set; }

        public string org { get; set; }

        public string phone { get; set; }

        public string role { get; set; }

        public string timeZone { get; set; }

        public string title { get; set; }

        /// <summary>
        /// Locale and time zone are free strings here, and this type enforces no format on them.
        /// </summary>
        public string userLocale { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class AddUsersRequest
    {
        public UserData[] users { get; set; }

        /// <summary>
        /// One workspace id covers every user in the array, so users for another workspace need
        /// their own request.
        /// </summary>
        public long workspaceId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UpdateUsersRequest
    {
        public UserData[] users { get; set; }

        public long workspaceId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class RemoveUsersRequest
    {
        /// <summary>
        /// Removal carries only the partial record.
        /// </summary>
        public UserPartial[] users { get; set; }

        public long workspaceId { get; set; }
    }

    /// <summary>
    /// One request per kind of change; a kind with nothing to send stays null.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserManagementRequest
    {
        /// <summary>
        /// Each kind holds an array of requests, so one call can cover several workspaces.
        /// </summary>
        public AddUsersRequest[] addUserRequests { get; set; }

        public RemoveUsersRequest[] removeUserRequests { get; set; }

        public UpdateUsersRequest[] updateUserRequests { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class statusData
    {
        public string code { get; set; }

        public string message { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserDetailData
    {
        /// <summary>
        /// The response detail uses different names from UserData for several values, such as
        /// jobTitle, mobile, zip and industryName, so it cannot be fed back as input without
        /// mapping.
        /// </summary>
        public string address1 { get; set; }

        public string address2 { get; set; }

        public string address3 { get; set; }

        public string aliasEmail { get; set; }

        public string city { get; set; }

        public string country { get; set; }

        public string email { get; set; }

        public string fax { get; set; }

        public string firstName { get; set; }

        /// <summary>
        /// Alphabetical and sort variants of each name travel as separate strings alongside the
        /// plain names.
        /// </summary>
        public string firstNameAlphabetical { get; set; }

        public string firstNameSort { get; set; }

        public string functionalArea { get; set; }

        public long id { get; set; }

        public string industryName { get; set; }

        public string jobTitle { get; set; }

        public string lastName { get; set; }

        public string lastNameAlphabetical { get; set; }

        public string lastNameSort { get; set; }

        public string mobile { get; set; }

        public string org { get; set; }

        public string phone { get; set; }

        public string state { get; set; }

        public string timeZone { get; set; }

        public string version { get; set; }

        public string zip { get; set; }
    }

    /// <summary>
    /// Outcome for one user of a request, in the order the users were sent.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserResponseData
    {
        /// <summary>
        /// Status and detail are separate objects; an element absent from the XML leaves its
        /// property null.
        /// </summary>
        public statusData status { get; set; }

        public UserDetailData detail { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UsersResponse
    {
        public UserResponseData[] users { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserManagementResponse
    {
        /// <summary>
        /// Grouped by the same three kinds of change as the request arrays.
        /// </summary>
        public UsersResponse[] addUserResponses { get; set; }

        public UsersResponse[] removeUserResponses { get; set; }

        public UsersResponse[] updateUserResponses { get; set; }
    }
}
