/*
 * Defines the XML-serialized session and folder types for the folder service. apiFolderPartial
 * extends resourceData with a name, a parent folder URI and a sort order. apiFolderData adds no
 * members, so it carries the same fields under its own XML type name.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService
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
    public partial class resourceData
    {
        public string URI { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiFolderPartial : resourceData
    {
        public string name { get; set; }

        public string parentFolderURI { get; set; }

        /// <summary>
        /// Always written because long is a value type, so an unset sort order goes out as 0.
        /// </summary>
        public long sortOrder { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiFolderData : apiFolderPartial
    {

    }
}
