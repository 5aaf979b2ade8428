/*
 * Shapes the xmlTrancheUpdateRequest XML: each Tranche in TrancheItems becomes a trancheDetail
 * element within one trancheDetails wrapper.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in TrancheDetailUpdate.
    /// </summary>
    [Serializable]
    [XmlRoot("xmlTrancheUpdateRequest")]
    public class TrancheDetailUpdateRequest
    {         
        [XmlArray("trancheDetails"), XmlArrayItem("trancheDetail")]
        public Tranche[] TrancheItems { get; set; }
    }
}
