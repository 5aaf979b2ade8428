/*
 * XML data contracts for permission lookup: the session context and a permission record that links
 * a grantee URI and a workspace URI to two long-valued permission fields.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService
{
    /// <summary>
    /// Session values sent with every call of this service.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class ilContext
    {
        public string authToken { get; set; }

        public string connectSid { get; set; }

        public string globalSessionID { get; set; }

        public string gwSessionId { get; set; }

        public string sessionID { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiPermissionData
    {
        public long DRMPermissions { get; set; }

        public string granteeURI { get; set; }

        /// <summary>
        /// Kept as a raw long; nothing in this type gives its value further meaning.
        /// </summary>
        public long permissions { get; set; }

        public string workspaceURI { get; set; }
    }
}
