/*
 * Maps a dealGroupListResponse to a status block and a dealGroups element. Its repeated dealGroup
 * children become DealGroupItem entries with numeric ids and text org fields.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("dealGroupListResponse")]
    public class GetDealGroupResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlElement("dealGroups")]
        public DealGroups dealGroups { get; set; }
    }

    [Serializable]
    public class DealGroups
    {
        [XmlElement("dealGroup")]
        public DealGroupItem[] dealGroup { get; set; }
    }

    [Serializable]
    public class DealGroupItem
    {
        /// <summary>
        /// XmlSerializer parses this as a long: non-numeric text makes Deserialize throw
        /// InvalidOperationException, and a missing element leaves 0.
        /// </summary>
        [XmlElement("dealGroupId")]
        public long DealGroupId { get; set; }
        [XmlElement("workspaceId")]
        public long WorkspaceId { get; set; }
        [XmlElement("internalCrmOrgId")]
        public string InternalOrgId { get; set; }
        [XmlElement("internalCrmOrgName")]
        public string InternalOrgName { get; set; }

    }
}
