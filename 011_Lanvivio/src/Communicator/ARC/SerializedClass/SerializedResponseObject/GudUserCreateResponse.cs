/*
 * Maps a userResponse XML document to a status element and a userPartials list whose userPartial
 * entries become GudUserResponse objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("userResponse")]
    public class GudUserCreateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Items sit inside the userPartials wrapper; an absent wrapper leaves the array null.
        /// </summary>
        [XmlArray("userPartials")]
        [XmlArrayItem("userPartial")]
        public GudUserResponse[] GudUsers { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
