/*
 * Maps an investorAllocationsUpdateResponse XML document to a status element and a
 * trancheAllocations list whose trancheAllocation entries become TrancheAllocationResponse
 * objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("investorAllocationsUpdateResponse")]
    public class TrancheAllocationUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Uses the same item type and element names as the create response.
        /// </summary>
        [XmlArray("trancheAllocations")]
        [XmlArrayItem("trancheAllocation")]
        public TrancheAllocationResponse[] TrancheAllocationResponseItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
