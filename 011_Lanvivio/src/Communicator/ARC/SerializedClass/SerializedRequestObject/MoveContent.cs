/*
 * moveContent bundles a destination, a position string and a contentIdList. Every field starts
 * non-null, so all three elements are written even when the caller sets nothing.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("moveContent")]
    public class MoveContent
    {
        [XmlElement("destination")]
        public destination m_destination = new destination();

        [XmlElement("position")]
        public String m_position = "";

        [XmlElement("contentIdList")]
        public contentIdList m_contentIdList = new contentIdList();
         
    }
}
