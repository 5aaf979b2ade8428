using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// One key and value pair from a "properties" list of a business process step.
    /// </summary>
    [Serializable()]
    public class Property
    {
        private string key;
        private string propertyValue;

        [XmlElement("key")]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        [XmlElement("value")]
        public string PropertyValue
        {
            get { return propertyValue; }
            set { propertyValue = value; }
        }
    }
}
