/*
 * Shapes the crmOrganizationCreateRequest XML body: each CrmOrganizationItem becomes a
 * crmOrganization element inside one crmOrganizations wrapper, and an empty array still writes
 * that wrapper.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in creating a CrmOrganization.
    /// </summary>
    [Serializable]
    [XmlRoot("crmOrganizationCreateRequest")]
    public class CrmOrganizationCreateRequest
    {
        [XmlArray("crmOrganizations"), XmlArrayItem("crmOrganization")]
        public CrmOrganizationItem[] CrmOrganizationItems { get; set; }
    }
}
