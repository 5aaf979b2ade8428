/*
 * Reads a courierAccountsResponse document into business groups. Each group has an id, a name, an
 * organization name and its courier accounts under a courierAccounts wrapper. No status property
 * is declared, so any status element is skipped. GetAccountsListResponseData maps the same root
 * name and does keep the status.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;
namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for getCourierAccount
    /// </summary>
    [XmlRootAttribute("courierAccountsResponse")]
    public class CourierAccountResponse
    {
        private CourierBusinessGroup[] cBusinessGroup;

        [XmlArray("businessGroups")]
        [XmlArrayItem("businessGroup")]
        public CourierBusinessGroup[] BusinessGroups { get => cBusinessGroup; set => cBusinessGroup = value; }
    }

    /// <summary>
    /// The id, name and orgName elements land in BusinessGroupId, BusinessGroupName and
    /// Organization. The XmlElement attributes, not the property names, set this mapping.
    /// </summary>
    public class CourierBusinessGroup
    {
        private CourierAccount[] courierAccount;
        private string businessGroupId;
        private string businessGroupName;
        private string organization;

        [XmlElement("id")]
        public string BusinessGroupId { get => businessGroupId; set => businessGroupId = value; }
        [XmlElement("name")]
        public string BusinessGroupName { get => businessGroupName; set => businessGroupName = value; }
        [XmlElement("orgName")]
        public string Organization { get => organization; set => organization = value; }

        [XmlArray("courierAccounts")]
        [XmlArrayItem("courierAccount")]
        public CourierAccount[] CourierAccount { get => courierAccount; set => courierAccount = value; }
    }
}
