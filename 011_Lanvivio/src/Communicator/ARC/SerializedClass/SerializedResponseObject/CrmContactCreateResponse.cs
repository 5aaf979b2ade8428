/*
 * Maps a crmContactCreateResponse XML document to a status element and a crmContacts list whose
 * crmContact entries become DMSCrmContact objects.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("crmContactCreateResponse")]
    public class CrmContactCreateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// The wrapper holds repeated crmContact items; an absent wrapper leaves the array null.
        /// </summary>
        [XmlArray("crmContacts")]
        [XmlArrayItem("crmContact")]
        public Lanvivio.Common.BusinessObject.DMSCrmContact[] CrmContactDetailItem { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
