/*
 * Gathers the strings a user submits to enter a workspace. Each is a flat child element of
 * workspaceEntryRequest with no nesting.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("workspaceEntryRequest")]
    public class WorkspaceEntryRequest
    {
        /// <summary>
        /// Every value, including AcceptSplash, is a string passed through unchanged. Null members
        /// are left out, so a request can carry only the answers it has.
        /// </summary>
        private string m_acceptSplash;
        [XmlElement("acceptSplash")]
        public string AcceptSplash
        {
            get { return m_acceptSplash; }
            set { m_acceptSplash = value; }
        }
        private string m_answer;
        [XmlElement("answer")]
        public string Answer
        {
            get { return m_answer; }
            set { m_answer = value; }
        }

        private string m_oneTimePassword;
        [XmlElement("oneTimePassword")]
        public string OneTimePassword
        {
            get { return m_oneTimePassword; }
            set { m_oneTimePassword = value; }
        }

        private string m_fingerprint;
        [XmlElement("fingerprint")]
        public string Fingerprint
        {
            get { return m_fingerprint; }
            set { m_fingerprint = value; }
        }

        private string m_mobileNumber;
        [XmlElement("mobileNumber")]
        public string MobileNumber
        {
            get { return m_mobileNumber; }
            set { m_mobileNumber = value; }
        }

        private string m_email;
        [XmlElement("email")]
        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }
    }
}
