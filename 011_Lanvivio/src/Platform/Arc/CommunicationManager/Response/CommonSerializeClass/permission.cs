using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// permission: serializable object that holds the permission attributes while deserializing / serializing the xml data.
    /// default constructor.
    /// </summary>
    [Serializable]
    public class permission
    {
        /// <summary>
        /// holds permission Info in string 
        /// </summary>
        permissionInfo[] m_permissionInfo;

        [XmlArray("permissioned")]
        [XmlArrayItem("permissionInfo")]
        public permissionInfo[] PermissionInfo
        {
            get
            {
                return m_permissionInfo;
            }
            set
            {
                m_permissionInfo = value;
            }
        }
     }
}
