using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// This is a grantee's permission on an item. The flags are kept as the raw strings the server
    /// sends and are not parsed as booleans, so comparisons must match the server's spelling.
    /// </summary>
    [Serializable]
    public class permissionInfo
    {
        /// <summary>
        /// <granteeInfo>  member variable.
        /// </summary>
        private GranteeInfo m_granteeInfo;

        /// <summary>
        /// <premission>  member variable.
        /// </summary>
        private string permission;

        /// <summary>
        /// permission <drm> value 
        /// </summary>
        private string drm;

     
        /// <summary>
        /// permission <isInherited> value 
        /// </summary>
        private string isInherited;


        //Public accessor for the granteeInfo
        [XmlElement("granteeInfo")]
        public GranteeInfo GranteeInfo
        {
            get
            {
                return m_granteeInfo;
            }
            set
            {
                m_granteeInfo = value;
            }
        }

        //Public accessor for the permission
        [XmlElement("permission")]
        public string Permission
        {
            get
            {
                return this.permission;
            }
            set
            {
                this.permission = value;
            }
        }


        //Public accessor for the drm
        [XmlElement("drm")]
        public string Drm
        {
            get
            {
                return drm;
            }
            set
            {
                drm = value;
            }
        }

        //Public accessor for the isInherited
        [XmlElement("isInherited")]
        public string IsInherited
        {
            get
            {
                return isInherited;
            }
            set
            {
                isInherited = value;
            }
        }
    }
}
