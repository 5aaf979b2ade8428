/*
 * Serializes a welcome alert request: welcomeAlertCreateRequest wraps welcomeAlertDetails, which
 * holds a custom subject and note, a saveAlertSettings flag and the ids of the users to alert.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    /// <summary>
    /// contains the informtion to send welcome alert
    /// </summary>
    [XmlRootAttribute("welcomeAlertCreateRequest", Namespace = "", IsNullable = false)]
    public class SendWelcomeAlertSerializedRequest
    {
        [XmlElement("welcomeAlertDetails")]
        public SendWelcomeAlertDetails SendWelcomeAlertDetails { get; set; }
    }

    [Serializable]
    public class SendWelcomeAlertDetails
    {
        [XmlElement("customSubject")]
        public string CustomSubject { get; set; }

        [XmlElement("customNote")]
        public string CustomNote { get; set; }

        [XmlElement("saveAlertSettings")]
        public string SaveAlertSettings { get; set; }

        /// <summary>
        /// Holds a userIds element whose Id array writes one id element per user; a null array
        /// leaves userIds empty.
        /// </summary>
        [XmlElement("userIds")]
        public SendWelcomeAlertsUserIds UserId { get; set; }        
    }

    [Serializable]
    public class SendWelcomeAlertsUserIds
    {
        [XmlElement("id")]
        public string[] Id { get; set; }               
    }
}
