/*
 * Maps a workingGroupMemberListResponse root with XmlSerializer into a status and a
 * workingGroupMembers wrapper. Each workingGroupMember child becomes one WorkingGroupMember, and
 * the array is left null when the wrapper is absent.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRoot(ElementName = "workingGroupMemberListResponse")]
    public class WorkingGroupMembersListResponse
    {
        [XmlElement("status")]
        public status Status
        {
            get;
            set;
        }

        [XmlArray("workingGroupMembers"), XmlArrayItem("workingGroupMember")]
        public WorkingGroupMember[] WorkingGroupMembers
        {
            get;
            set;
        }
    }
}
