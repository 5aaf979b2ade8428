/*
 * Maps a crmOrganizationUpdateResponse XML document to a status element and a crmOrganizations
 * list whose crmOrganization entries become CrmOrganizationItem objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("crmOrganizationUpdateResponse")]
    public class CrmOrganizationUpdateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Items must be named crmOrganization inside the wrapper; an absent wrapper leaves the
        /// array null.
        /// </summary>
        [XmlArray("crmOrganizations")]
        [XmlArrayItem("crmOrganization")]
        public CrmOrganizationItem[] CrmOrganizationResponseItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
