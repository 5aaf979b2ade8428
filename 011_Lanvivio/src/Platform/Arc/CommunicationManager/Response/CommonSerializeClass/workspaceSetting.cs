using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// This is one named workspace setting. Its flags are raw strings as the server sends them.
    /// </summary>
    [Serializable]
    public class workspaceSetting
    {
        /// <summary>
        /// holds<typeName> value  
        /// </summary>
        private string typeName;

        /// <summary>
        /// holds <description> Value
        /// </summary>
        private string description;

        /// <summary>
        /// holds <value> value 
        /// </summary>
        private string value;

        /// <summary>
        /// holds <readOnly> value 
        /// </summary>
        private string readOnly;

        /// <summary> 
        /// holds <canSet> value 
        /// </summary>
        private string canSet;

        //Public accessor for the canSet
        [XmlElement("canSet")]
        public string CanSet
        {
            get
            {
                return canSet;
            }
            set
            {
                canSet = value;
            }
        }

        //Public accessor for the readOnly
        [XmlElement("readOnly")]
        public string ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
            }
        }

        //Public accessor for the value
        [XmlElement("value")]
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
        //Public accessor for the description
        [XmlElement("description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        //Public accessor for the typeName
        [XmlElement("typeName")]
        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }

        /// <summary>
        /// Constructor  
        /// </summary>
        public workspaceSetting()
        {
            typeName = "";
            description = "";
            value = "";
            readOnly = "";
        }
    }
}
