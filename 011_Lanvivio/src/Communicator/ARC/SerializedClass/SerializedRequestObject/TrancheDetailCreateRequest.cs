/*
 * Shapes the xmlTrancheCreateRequest XML: each Tranche in TrancheItems becomes a trancheDetail
 * element within one trancheDetails wrapper.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in createTrancheDetail.
    /// </summary>
    [Serializable]
    [XmlRoot("xmlTrancheCreateRequest")]
    public class TrancheDetailCreateRequest
    {
        [XmlArray("trancheDetails"), XmlArrayItem("trancheDetail")]
        public Tranche[] TrancheItems { get; set; }
    }
}
