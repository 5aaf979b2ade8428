/*
 * Maps a dealResponse root to its status and the deal items wrapped in a deals element, each read
 * as a DealResponse. An absent wrapper leaves the array null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("dealResponse")]
    public class DealCreateResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlArray("deals")]
        [XmlArrayItem("deal")]
        public DealResponse[] DealResponseItems { get; set; }
    }
}
