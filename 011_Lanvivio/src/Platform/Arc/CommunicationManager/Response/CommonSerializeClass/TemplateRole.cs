/*
 * Binds a role's <roleId> and <roleType> elements to Id and Type.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class TemplateRole
    {
        #region Declarations
        /// <summary>
        /// Stored as a long, so a missing &lt;roleId&gt; leaves 0. Non-numeric text makes
        /// deserialization of the whole document fail, not just this field.
        /// </summary>
        private long id;
        private string type;
        #endregion

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElement("roleId")]
        public long Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }


        /// <summary>
        /// Gets or sets Type
        /// </summary>
        [XmlElement("roleType")]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }


    }
}
