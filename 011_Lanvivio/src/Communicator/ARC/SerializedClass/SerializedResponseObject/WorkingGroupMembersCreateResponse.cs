/*
 * Maps a workingGroupMemberCreateResponse XML document to a status element and a
 * workingGroupMembers list whose workingGroupMember entries become WorkingGroupMembersResponse
 * objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("workingGroupMemberCreateResponse")]
    public class WorkingGroupMembersCreateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Items sit inside the workingGroupMembers wrapper; an absent wrapper leaves the array
        /// null.
        /// </summary>
        [XmlArray("workingGroupMembers")]
        [XmlArrayItem("workingGroupMember")]
        public WorkingGroupMembersResponse[] WorkingGroupMembersResponseItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
