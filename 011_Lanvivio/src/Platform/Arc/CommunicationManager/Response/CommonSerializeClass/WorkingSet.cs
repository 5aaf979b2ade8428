/*
 * Carries a working set's id, name, description and type as plain strings bound to same-named
 * elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class WorkingSet
    {
        #region Declaration
        private string id;
        private string description;
        private string name;
        private string workingSetType;
        #endregion Declaration
        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets Description
        /// </summary>
        [XmlElement("description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets WorkingSetType
        /// </summary>
        [XmlElement("workingSetType")]
        public string WorkingSetType
        {
            get { return workingSetType; }
            set { workingSetType = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkingSet()
        {
            // Every field starts at an empty string rather than null. An unset value is therefore
            // written as an empty element such as <description /> instead of being dropped. A
            // response that omits an element still gives callers "" rather than null.
            id = "";
            description = "";
            name = "";
            workingSetType = "";
        }

    }
}
