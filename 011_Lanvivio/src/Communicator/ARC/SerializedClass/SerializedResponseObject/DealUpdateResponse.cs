/*
 * Maps a dealResponse XML document to a status element and a deals list whose deal entries become
 * DealResponse objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("dealResponse")]
    public class DealUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Each deal element inside the deals wrapper yields one array entry.
        /// </summary>
        [XmlArray("deals")]
        [XmlArrayItem("deal")]
        public DealResponse[] DealResponseItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
