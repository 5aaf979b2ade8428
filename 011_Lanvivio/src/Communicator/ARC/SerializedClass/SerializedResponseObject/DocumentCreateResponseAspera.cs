/*
 * Holds the transfer settings returned in an asperaFileTransferInfoResponse root next to the usual
 * status block: server name, ports, credentials, target path, rate limits and policy flags. Every
 * value, numbers and flags included, is kept as the raw element text. Ports and rates must
 * therefore be parsed by the caller, and a missing element reads as null.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("asperaFileTransferInfoResponse")]
    public class DocumentCreateResponseAspera
    {
        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        String _encryption;
        /// <summary>
        /// The member named chunkedFileId is bound to the encryption element, so code reading
        /// chunkedFileId gets whatever text the encryption element held.
        /// </summary>
        [XmlElement("encryption")]
        public String chunkedFileId
        {
            get { return _encryption; }
            set { _encryption = value; }
        }

        String _filePath;
        [XmlElement("filePath")]
        public String filePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        String _minimumRateKbps;
        /// <summary>
        /// Rates arrive as text and are not parsed or range-checked here, so a caller converting
        /// them must handle missing or non-numeric values.
        /// </summary>
        [XmlElement("minimumRateKbps")]
        public String minimumRateKbps
        {
            get { return _minimumRateKbps; }
            set { _minimumRateKbps = value; }
        }

        String _overwritePolicy;
        [XmlElement("overwritePolicy")]
        public String overwritePolicy
        {
            get { return _overwritePolicy; }
            set { _overwritePolicy = value; }
        }

        /// <summary>
        /// Stored exactly as given in the response, and written back out unchanged if this object
        /// is serialized again.
        /// </summary>
        String _password;
        [XmlElement("password")]
        public String password
        {
            get { return _password; }
            set { _password = value; }
        }

        String _policy;
        [XmlElement("policy")]
        public String policy
        {
            get { return _policy; }
            set { _policy = value; }
        }

        String _preserveDates;
        [XmlElement("preserveDates")]
        public String preserveDates
        {
            get { return _preserveDates; }
            set { _preserveDates = value; }
        }

        String _resume;
        [XmlElement("resume")]
        public String resume
        {
            get { return _resume; }
            set { _resume = value; }
        }

        String _servername;
        [XmlElement("servername")]
        public String servername
        {
            get { return _servername; }
            set { _servername = value; }
        }

        String _targetRateKbps;
        [XmlElement("targetRateKbps")]
        public String targetRateKbps
        {
            get { return _targetRateKbps; }
            set { _targetRateKbps = value; }
        }

        /// <summary>
        /// Ports are strings as well, so int.Parse on a missing element would receive null and
        /// throw; int.TryParse returns false instead.
        /// </summary>
        String _tcpPort;
        [XmlElement("tcpPort")]
        public String tcpPort
        {
            get { return _tcpPort; }
            set { _tcpPort = value; }
        }

        String _udpPort;
        [XmlElement("udpPort")]
        public String udpPort
        {
            get { return _udpPort; }
            set { _udpPort = value; }
        }

        String _username;
        [XmlElement("username")]
        public String username
        {
            get { return _username; }
            set { _username = value; }
        }


    }
}
