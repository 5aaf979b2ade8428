/*
 * Maps a workingGroupMemberUpdateResponse XML document to a status element and a
 * workingGroupMembers list whose workingGroupMember entries become WorkingGroupMembersResponse
 * objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("workingGroupMemberUpdateResponse")]
    public class WorkingGroupMembersUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Shares its item type and element names with the create response.
        /// </summary>
        [XmlArray("workingGroupMembers")]
        [XmlArrayItem("workingGroupMember")]
        public WorkingGroupMembersResponse[] WorkingGroupMembersResponseItems { get; set; }        
        #endregion XmlElement
    }
    #endregion XmlRoot
}
