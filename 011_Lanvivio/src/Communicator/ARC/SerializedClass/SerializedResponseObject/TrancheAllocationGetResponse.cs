/*
 * Maps an investorAllocationsListResponse root to its status and the trancheAllocation items
 * nested in a trancheAllocations wrapper. The array is null when that wrapper is missing.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("investorAllocationsListResponse")]
    public class TrancheAllocationGetResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlArray("trancheAllocations")]
        [XmlArrayItem("trancheAllocation")]
        public TrancheAllocationItem[] TrancheAllocationItems { get; set; }
    }
}
