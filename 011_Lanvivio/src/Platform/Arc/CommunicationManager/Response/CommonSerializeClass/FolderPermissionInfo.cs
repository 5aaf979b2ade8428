using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// This is the folder form of permissionInfo. It adds keepExistingProtection, and
    /// FolderNodePermissioned reads it as an unwrapped list.
    /// </summary>
    [Serializable]
    public class FolderPermissionInfo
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
        /// permission <keepExistingProtection> value 
        /// </summary>
    private string keepExistingProtection;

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

        //Public accessor for the keepExistingProtection
        [XmlElement("keepExistingProtection")]
        public string KeepExistingProtection
        {
            get
            {
                return keepExistingProtection;
            }
            set
            {
                keepExistingProtection = value;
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
