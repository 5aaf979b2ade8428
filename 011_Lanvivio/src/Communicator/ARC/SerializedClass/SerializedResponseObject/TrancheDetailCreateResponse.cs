/*
 * Maps an xmlTrancheCreateResponse root to its status and the trancheDetail items of a
 * trancheDetails wrapper, each read as a TrancheResponse.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("xmlTrancheCreateResponse")]
    public class TrancheDetailCreateResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlArray("trancheDetails")]
        [XmlArrayItem("trancheDetail")]
        public TrancheResponse[] TrancheResponseItems { get; set; }
    }
}
