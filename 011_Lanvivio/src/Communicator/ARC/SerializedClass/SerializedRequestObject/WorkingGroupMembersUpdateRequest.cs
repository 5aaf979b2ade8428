/*
 * Shapes the workingGroupMemberUpdateRequest XML: each WorkingGroupMemberInfo is written as a
 * workingGroupMember element inside a single workingGroupMembers wrapper, in array order.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in Updating a WorkingGroupMembers.
    /// </summary>
    [Serializable]
    [XmlRoot("workingGroupMemberUpdateRequest")]
    public class WorkingGroupMembersUpdateRequest
    {
        [XmlArray("workingGroupMembers"), XmlArrayItem("workingGroupMember")]
        public WorkingGroupMemberInfo[] workingGroupMembersInfo { get; set; }
    }
}
