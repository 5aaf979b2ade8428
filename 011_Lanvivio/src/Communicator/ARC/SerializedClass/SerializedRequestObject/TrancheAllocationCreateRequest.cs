/*
 * Shapes the investorAllocationsCreateRequest XML: every TrancheAllocationItem is written as a
 * trancheAllocation element inside one trancheAllocations wrapper, keeping the array's order.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used to create a TrancheAllocation.
    /// </summary>
    [Serializable]
    [XmlRoot("investorAllocationsCreateRequest")]
    public class TrancheAllocationCreateRequest
    {
        [XmlArray("trancheAllocations"), XmlArrayItem("trancheAllocation")]
        public TrancheAllocationItem[] TrancheAllocationItems { get; set; }
    }
}
