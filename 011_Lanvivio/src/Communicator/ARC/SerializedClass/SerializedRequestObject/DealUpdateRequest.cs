using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used to update a Deal.
    /// </summary>
    [Serializable]
    [XmlRoot("dealUpdateRequest")]
    public class DealUpdateRequest
    {
        /// <summary>
        /// Same shape as the create request. Only the root element name marks this as an update.
        /// </summary>
        [XmlArray("deals"), XmlArrayItem("deal")]
        public DealContent[] DealContent { get; set; }
    }
}
