/*
 * Holds a creator's first and last name, read from <firstName> and <lastName>. WorkSpace and
 * WorkspaceMetadata use it for their <createdBy> elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable()]
    public class createdBy
    {
        #region Declaration
        private string firstname;
        private string lastName;
        #endregion Declaration
        /// <summary>
        /// Constructor
        /// </summary>
        public createdBy()
        {
            // Defaults of "" mean a missing name reads back as empty rather than null.
            firstname = "";
            lastName = "";
        }

        /// <summary>
        /// Gets or sets Firstname
        /// </summary>
        [XmlElement("firstName")]
        public string Firstname
        {
            get { return firstname; }
            set { firstname = value; }
        }

        /// <summary>
        /// Gets or sets Secondname
        /// </summary>
        [XmlElement("lastName")]
        public string Secondname
        {
            // Secondname is bound to the <lastName> element.
            get { return lastName; }
            set { lastName = value; }
        }
    }
}
