/*
 * Maps a crmContactUpdateResponse XML document to a status element and a crmContacts list of
 * crmContact entries read as DMSCrmContact objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("crmContactUpdateResponse")]
    public class CrmContactUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Entries sit inside the crmContacts wrapper; when the wrapper is absent, the array stays
        /// null.
        /// </summary>
        [XmlArray("crmContacts")]
        [XmlArrayItem("crmContact")]
        public Lanvivio.Common.BusinessObject.DMSCrmContact[] CrmContactDetailItem { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
