/*
 * Maps an investorAllocationsCreateResponse XML document to a status element and a
 * trancheAllocations list whose trancheAllocation entries become TrancheAllocationResponse
 * objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("investorAllocationsCreateResponse")]
    public class InvestorAllocationCreateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Each trancheAllocation element inside the wrapper becomes one entry; an absent wrapper
        /// leaves the array null.
        /// </summary>
        [XmlArray("trancheAllocations")]
        [XmlArrayItem("trancheAllocation")]
        public TrancheAllocationResponse[] TrancheAllocationResponseItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
