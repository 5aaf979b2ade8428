/*
 * Maps an xmlTrancheUpdateResponse XML document to a status element and a trancheDetails list
 * whose trancheDetail entries become TrancheResponse objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("xmlTrancheUpdateResponse")]
    public class TrancheDetailUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Each trancheDetail element inside the wrapper yields one entry; an absent wrapper leaves
        /// the array null.
        /// </summary>
        [XmlArray("trancheDetails")]
        [XmlArrayItem("trancheDetail")]
        public TrancheResponse[] TrancheResponseItems { get; set; }
        
        #endregion XmlElement
    }
    #endregion XmlRoot
}
