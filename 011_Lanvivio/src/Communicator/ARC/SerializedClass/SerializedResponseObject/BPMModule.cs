/*
 * Carries one module entry of a case as XmlSerializer reads it: id, name, type and descriptor id
 * as text, a wrapped list of properties, and a CommonMetaData block of flags. It is the element
 * type of the case's repeated bpmModule children. Its property list uses the same
 * bpmProperties/bpmProperty layout as the case itself.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    public class BPMModule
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

        string type;

        [XmlElement("type")]
        public string Type {

            get { return this.type; }
            set { this.type = value; }
        
        }

        string descriptorId;
        [XmlElement("descriptorId")]
        public string DescriptorId
        {
            get { return this.descriptorId; }
            set { this.descriptorId = value; }

        }

        BPMProperty[] m_BPMProperty;
        /// <summary>
        /// An absent bpmProperties wrapper leaves this null. The items are the same BPMProperty
        /// type that the case uses for its own properties.
        /// </summary>
        [XmlArray("bpmProperties")]
        [XmlArrayItem("bpmProperty")]
        public BPMProperty[] BPMProperties
        {
            get { return m_BPMProperty; }
            set { m_BPMProperty = value; }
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
