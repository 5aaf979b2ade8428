/*
 * Uses the same trancheDetails/trancheDetail layout as the create response, but under an
 * xmlTrancheGetResponse root and reading each item as a Tranche.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("xmlTrancheGetResponse")]
    public class TrancheGetResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlArray("trancheDetails")]
        [XmlArrayItem("trancheDetail")]
        public Tranche[] TrancheItems { get; set; }
    }
}
