/*
 * Shapes the crmContactUpdateRequest XML body: each contact in CrmContactDetailItem becomes a
 * crmContact element inside one crmContacts wrapper, and a null array leaves the wrapper out.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in Update CrmContacts.
    /// </summary>
    [Serializable]
    [XmlRoot("crmContactUpdateRequest")]
    public class CrmContactUpdateRequest
    {
        [XmlArray("crmContacts"), XmlArrayItem("crmContact")]
        public Lanvivio.Common.BusinessObject.DMSCrmContact[] CrmContactDetailItem { get; set; }
    }
}
