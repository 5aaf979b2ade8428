/*
 * Shapes the xmlTrancheContactsDeleteRequest XML body: each ProfileContact is written as a
 * profileContact element inside a single profileContacts wrapper.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in deleting TrancheContacts.
    /// </summary>
    [Serializable]
    [XmlRoot("xmlTrancheContactsDeleteRequest")]
    public class TrancheContactsDeleteRequest
    {
        [XmlArray("profileContacts"), XmlArrayItem("profileContact")]
        public ProfileContact[] ProfileContacts { get; set; }
    }
}
