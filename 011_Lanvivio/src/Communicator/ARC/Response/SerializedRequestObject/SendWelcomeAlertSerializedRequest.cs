/*
 * XML request body for sending welcome alerts. welcomeAlertCreateRequest wraps
 * welcomeAlertDetails, which holds a custom subject and note, a saveAlertSettings value and the
 * target user ids.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;

    [XmlRoot("welcomeAlertCreateRequest")]
    public class SendWelcomeAlertSerializedRequest
    {
        [XmlElement("welcomeAlertDetails")]
        public SendWelcomeAlertDetails SendWelcomeAlertDetails { get; set; }
    }

    [System.Serializable]
    public class SendWelcomeAlertDetails
    {
        [XmlElement("customSubject")]
        public string CustomSubject { get; set; }

        [XmlElement("customNote")]
        public string CustomNote { get; set; }

        /// <summary>
        /// saveAlertSettings is a plain string, so the caller supplies the exact text the service
        /// expects.
        /// </summary>
        [XmlElement("saveAlertSettings")]
        public string SaveAlertSettings { get; set; }

        [XmlElement("userIds")]
        public SendWelcomeAlertsUserIds UserId { get; set; }
    }

     [System.Serializable]
    public class SendWelcomeAlertsUserIds
    {
        /// <summary>
        /// Each id is written as a sibling id element directly under userIds, with no extra wrapper
        /// element.
        /// </summary>
        [XmlElement("id")]
        public string[] Id { get; set; }
    }
}
