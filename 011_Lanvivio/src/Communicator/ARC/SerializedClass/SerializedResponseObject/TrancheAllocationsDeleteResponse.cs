/*
 * Maps an investorAllocationsDeleteResponse XML document, which carries only a status element.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("investorAllocationsDeleteResponse")]
    public class TrancheAllocationsDeleteResponse
    {
        #region XmlElement
        /// <summary>
        /// The only value read; any other elements are ignored.
        /// </summary>
        [XmlElement("status")]
        public status Status { get; set; }        
        #endregion XmlElement
    }
    #endregion XmlRoot
}
