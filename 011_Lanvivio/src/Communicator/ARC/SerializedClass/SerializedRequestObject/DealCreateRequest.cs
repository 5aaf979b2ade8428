using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used to create a Deal.
    /// </summary>
    [Serializable]
    [XmlRoot("dealCreateRequest")]
    public class DealCreateRequest
    {
        /// <summary>
        /// Deals go in a "deals" wrapper, with one "deal" element each.
        /// </summary>
        [XmlArray("deals"), XmlArrayItem("deal")]
        public DealContent[] DealContent { get; set; }
    }
}
