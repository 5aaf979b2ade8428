/*
 * Maps a failure reply with root element xmlResponse onto objects for XmlSerializer. It reads one
 * status block with code, errorId, message and subcode, then a list of error elements, each with
 * its own code, message, subCode and any repeated statusParam name/value pairs.
 */
using System.Xml.Serialization;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    ///  This class holds the Failure Response XML string as an Object
    /// </summary>
    [XmlRootAttribute(ElementName = "xmlResponse")]
    public class FailureResponse
    {
        [XmlElement("status")]
        public errorStatus m_status;

        /// <summary>
        /// The error items must sit inside an errors wrapper element, and when that wrapper is
        /// absent the field stays null.
        /// </summary>
        [XmlArray("errors")]
        [XmlArrayItem("error")]
        public error[] errors;
        
    }

    /// <summary>
    /// this class will set the status code and the description in case the command fails
    /// </summary>
    [System.Serializable]
    public class errorStatus
    {
        [XmlElement("code")]
        public string code;
        [XmlElement("errorId")]
        public string errorId;
        [XmlElement("message")]
        public string message;
        [XmlElement("subcode")]
        public string subcode;
    }

    [System.Serializable]
    public class error
    {
        [XmlElement("code")]
        public string code;
        [XmlElement("message")]
        public string message;
        /// <summary>
        /// statusParam elements sit directly inside error with no wrapper, and each repeat adds one
        /// array entry.
        /// </summary>
        [XmlElement("statusParam")]
        public statusParameter[] statusParam;
        /// <summary>
        /// This element is named subCode while the status block uses subcode, and XML names are
        /// case sensitive.
        /// </summary>
        [XmlElement("subCode")]
        public string subcode;
    }

    [System.Serializable]
    public class statusParameter
    {
        private string m_name;

        [XmlElement("name")]
        public string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }

        private string m_value;

        [XmlElement("value")]
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }
        
    }
}
