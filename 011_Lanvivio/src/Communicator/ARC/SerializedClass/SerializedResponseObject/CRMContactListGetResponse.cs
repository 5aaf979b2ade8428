/*
 * Maps a crmContactListResponse XML document to a status element and a crmContacts list whose
 * crmContact entries become DMSCrmContact objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("crmContactListResponse")]
    public class CrmContactListGetResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// The wrapper element holds repeated items; when the wrapper is absent, the array stays
        /// null.
        /// </summary>
        [XmlArray("crmContacts")]
        [XmlArrayItem("crmContact")]
        public Lanvivio.Common.BusinessObject.DMSCrmContact[] CrmContactDetailItem { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
