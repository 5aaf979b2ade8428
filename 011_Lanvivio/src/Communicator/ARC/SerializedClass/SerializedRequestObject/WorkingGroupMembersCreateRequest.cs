using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in creating a WorkingGroupMembers.
    /// </summary>
    [Serializable]
    [XmlRoot("workingGroupMemberCreateRequest")]
    public class WorkingGroupMembersCreateRequest
    {
        /// <summary>
        /// Members go in a "workingGroupMembers" wrapper, with one "workingGroupMember" element
        /// each.
        /// </summary>
        [XmlArray("workingGroupMembers"), XmlArrayItem("workingGroupMember")]
        public WorkingGroupMemberInfo[] workingGroupMembersInfo { get; set; }
    }//end of class
}
