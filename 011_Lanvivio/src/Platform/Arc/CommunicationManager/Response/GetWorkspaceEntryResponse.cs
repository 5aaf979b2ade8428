/*
 * Describes the workspaceEntryAuthResponse document for XmlSerializer: a shared status type, a
 * state, an attempt count, a security question key, a wrapped list of mobile numbers and an email.
 * Each property is a plain get/set over a field or an auto-property, so the object holds only what
 * the XML supplied.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Response object from getWorkspaceEntryAuth command
    /// </summary>
    [XmlRootAttribute(ElementName = "workspaceEntryAuthResponse")]
    public class GetWorkspaceEntryResponse
    {
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status m_status;
        [XmlElement("status")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status Status
        {
            get { return this.m_status; }
            set { this.m_status = value; }
        }

        private string m_state;
        [XmlElement("state")]
        public string State
        {
            get { return this.m_state; }
            set { this.m_state = value; }
        }

        private int m_numOfAttempts;
        /// <summary>
        /// numOfAttempts is an int, so its text must be a whole number or deserialising fails, and
        /// when the element is missing the value stays 0.
        /// </summary>
        [XmlElement("numOfAttempts")]
        public int NumOfAttempts
        {
            get { return this.m_numOfAttempts; }
            set { this.m_numOfAttempts = value; }
        }

        private string m_securityQuestionKey;
        [XmlElement("securityQuestionKey")]
        public string SecurityQuestionKey
        {
            get { return this.m_securityQuestionKey; }
            set { this.m_securityQuestionKey = value; }
        }

        
        /// <summary>
        /// The numbers sit inside a mobileNumbers wrapper with one mobileNumber element each, and
        /// the array stays null if the wrapper is absent.
        /// </summary>
        [XmlArray("mobileNumbers")]
        [XmlArrayItem("mobileNumber")]
        public string[] MobileNumbers { get; set; }
        
        [XmlElement("email")]
        public string Email { get; set; }
    }
}
