/*
 * Data contracts for batch group synchronization, all serialized by XmlSerializer in one XML
 * namespace. A GroupManagementRequest bundles arrays of create, update and delete requests. Each
 * of those requests is scoped to one workspace id and carries per-group data. The matching
 * GroupManagementResponse returns GroupsResponse arrays grouped the same way, each holding a
 * status and a detail per group. Members being added or updated travel as UserData with their
 * group roles, while removals use the lighter UserPartial.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService
{
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class groupRoleData
    {
        /// <summary>
        /// Value type, so it is always serialized, as 0 when unset.
        /// </summary>
        public long id { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserPartial
    {
        public long id { get; set; }

        public string version { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserData : UserPartial
    {
        /// <summary>
        /// Roles the member holds in the group; each role is given only by its numeric id.
        /// </summary>
        public groupRoleData[] groupRoles { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class CreateGroupsData
    {
        public string name { get; set; }

        public string note { get; set; }

        public string type { get; set; }

        /// <summary>
        /// Creation only has an add list; update, with removeMembers and updateMembers, is the only
        /// place members are removed or changed.
        /// </summary>
        public UserData[] addMembers { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UpdateGroupsData
    {
        /// <summary>
        /// Identifies the existing group the other fields of this record apply to.
        /// </summary>
        public long id { get; set; }

        public string name { get; set; }

        public string note { get; set; }

        public string type { get; set; }

        public UserData[] addMembers { get; set; }

        /// <summary>
        /// Removals carry only UserPartial, that is id and version, while additions and updates
        /// carry UserData with its role list.
        /// </summary>
        public UserPartial[] removeMembers { get; set; }

        public UserData[] updateMembers { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class DeleteGroupsData
    {
        /// <summary>
        /// Deletion needs nothing but the group id.
        /// </summary>
        public long id { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class CreateGroupsRequest
    {
        public CreateGroupsData[] groups { get; set; }

        /// <summary>
        /// One workspace id covers every group in the array, so groups from different workspaces
        /// need separate requests.
        /// </summary>
        public long workspaceId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UpdateGroupsRequest
    {
        public UpdateGroupsData[] groups { get; set; }

        public long workspaceId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class DeleteGroupsRequest
    {
        public DeleteGroupsData[] groups { get; set; }

        public long workspaceId { get; set; }
    }

    /// <summary>
    /// One request per kind of change; a kind with nothing to send stays null.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class GroupManagementRequest
    {
        /// <summary>
        /// Each kind is an array of requests, so a single call can touch several workspaces.
        /// </summary>
        public CreateGroupsRequest[] createGroupRequests { get; set; }

        public DeleteGroupsRequest[] deleteGroupRequests { get; set; }

        public UpdateGroupsRequest[] updateGroupRequests { get; set; }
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
    public partial class GroupDetailData
    {
        public string uri { get; set; }

        public string version { get; set; }
    }

    /// <summary>
    /// Outcome for one group of a request, in the order the groups were sent.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class GroupResponseData
    {
        /// <summary>
        /// Status and detail are separate objects; an element absent from the XML leaves its
        /// property null.
        /// </summary>
        public statusData status { get; set; }

        public GroupDetailData detail { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class GroupsResponse
    {
        public GroupResponseData[] groups { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://data.cgl.lanvivio.com")]
    public partial class GroupManagementResponse
    {
        /// <summary>
        /// Grouped by the same three kinds of change as the request's arrays.
        /// </summary>
        public GroupsResponse[] createGroupResponses { get; set; }

        public GroupsResponse[] deleteGroupResponses { get; set; }

        public GroupsResponse[] updateGroupResponses { get; set; }
    }
}
