using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{

    /// <summary>
    /// The XML element names workspaceRoleId and workspaceRoleType differ from the property names.
    /// The attributes keep them bound, so they must be changed together with the server format.
    /// </summary>
    [Serializable]
    public class workspaceRole
    {
        /// <summary>
        /// holds Id
        /// </summary>
        private long id;

        /// <summary>
        /// holds <type>. 
        /// </summary>
        private string type;

        //Public accessor for the id
        [XmlElement("workspaceRoleId")]
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        //Public accessor for the type
        [XmlElement("workspaceRoleType")]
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
