/*
 * Holds one name/value property of a case or module, bound by XmlSerializer, with its metadata
 * flags in a nested CommonMetaData.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
   [Serializable()]
    public class BPMProperty
    {
        string id;

        [XmlElement("id")]
        public string Id 
        {
            get { return this.id; }
            set { this.id = value; }
        }

        string name;

        [XmlElement("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        string propertyValue;

        /// <summary>
        /// Binding goes by the element name in the attribute, value, and not by the member name
        /// PropertyValue, so only changing that string alters which element is read.
        /// </summary>
        [XmlElement("value")]
        public string PropertyValue
        {
            get { return this.propertyValue; }
            set { this.propertyValue = value; }
        }

        CommonMetaData commonMetaData;

        [XmlElement("commonMetaData")]
        public CommonMetaData CommonMetaData
        {
            get { return commonMetaData; }
            set { commonMetaData = value; }
        }

    }
}
