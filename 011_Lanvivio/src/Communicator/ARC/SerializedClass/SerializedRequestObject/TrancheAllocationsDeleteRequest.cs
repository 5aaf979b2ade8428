/*
 * Builds the investorAllocationsDeleteRequest XML, which carries only ids: each string becomes an
 * investorTrancheAssociationId element inside investorTrancheAssociationIds, and an empty array
 * gives an empty wrapper.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used to delete a TrancheAllocations.
    /// </summary>
    [Serializable]
    [XmlRoot("investorAllocationsDeleteRequest")]
    public class TrancheAllocationsDeleteRequest
    {
        [XmlArray("investorTrancheAssociationIds"), XmlArrayItem("investorTrancheAssociationId")]
        public string[] InvestorTrancheAssociationId { get; set; }
    }
}
