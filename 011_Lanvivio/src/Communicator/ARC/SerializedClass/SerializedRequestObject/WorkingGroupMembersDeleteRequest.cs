using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in deleting a WorkingGroupMembers.
    /// </summary>
    [Serializable]
    [XmlRoot("workingGroupMemberDeleteRequest")]
    public class WorkingGroupMembersDeleteRequest
    {
        /// <summary>
        /// Only ids are sent here, each as a "workingGroupMemberId" item inside the
        /// "workingGroupMemberIds" wrapper.
        /// </summary>
        [XmlArray("workingGroupMemberIds"), XmlArrayItem("workingGroupMemberId")]
        public string[] workingGroupMemberIds { get; set; }
    }
}
