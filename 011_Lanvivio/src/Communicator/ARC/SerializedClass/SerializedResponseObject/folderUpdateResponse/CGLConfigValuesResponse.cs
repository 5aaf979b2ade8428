using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse
{
    /// <summary>
    /// Class that represents structure of serialized config values response.
    /// </summary>
    [XmlRoot("configValuesResponse")]
    public class CGLConfigValuesResponse
    {
        /// <summary>
        /// This property specifies config values response's status .
        /// </summary>
        private status m_status;
        /// <summary>
        /// The element name must stay "status" because the service's XML carries it under that
        /// name; renaming it leaves Status null after deserialization.
        /// </summary>
        [XmlElement("status")]
        public status Status
        {
            set { m_status = value; }
            get { return m_status; }
        }

        /// <summary>
        /// This property specifies the config values of type ConfigValue[].
        /// </summary>
        private ConfigValue[] m_CGLConfigValues;
        /// <summary>
        /// The list is read from a "configValues" wrapper holding one "config" element per entry.
        /// When the wrapper is empty, the array is empty, not null.
        /// </summary>
        [XmlArray("configValues"), XmlArrayItem("config")]
        public ConfigValue[] CGLConfigValues
        {
            set { m_CGLConfigValues = value; }
            get { return m_CGLConfigValues; }
        }

    }//End of Class

    public class ConfigValue
    {
        /// <summary>
        /// property to set the config name
        /// </summary>
        private string name;
        /// <summary>
        /// Both name and value are read as plain strings, so a numeric or boolean config value has
        /// to be parsed by the caller.
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// property to set the config value
        /// </summary>
        private string value;
        [XmlElement("value")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

}//End of namespace
