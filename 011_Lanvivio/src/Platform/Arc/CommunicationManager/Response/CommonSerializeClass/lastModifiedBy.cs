using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class lastModifiedBy
    {
        /// <summary>
        /// holdes firstName attribute and its values for lastModifiedBy tag.
        /// </summary>
        string firstName;
        /// <summary>
        /// holdes lastName attribute and its values for lastModifiedBy tag.
        /// </summary>
        string lastName;
        /// <summary>
        /// default constructor
        /// </summary>
        public lastModifiedBy()
        {
            firstName = "";
            lastName = "";
        }

        [XmlElement("firstName")]
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }

        /// <summary>
        /// The property name differs from the element name, but the XmlElement attribute keeps it
        /// bound to lastName.
        /// </summary>
        [XmlElement("lastName")]
        public string Secondname
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }
    }
}
