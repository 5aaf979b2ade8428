/*
 * XML data contracts for the group service. ilContext carries the session values passed with each
 * call, and the user and group records inherit their URI from resourceData. apiGroupData extends
 * the partial group record with a description and the workspace URI.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService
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
        /// <summary>
        /// Shared base, so users and groups are addressed by URI string rather than by a numeric
        /// id.
        /// </summary>
        public string URI { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiUserPartial : resourceData
    {
        public string email { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiGroupPartial : resourceData
    {
        public string FTS { get; set; }

        public string groupType { get; set; }

        /// <summary>
        /// Value type, so it is always sent, as false when unset.
        /// </summary>
        public bool isBuyerGroup { get; set; }

        public string name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiGroupData : apiGroupPartial
    {
        public string description { get; set; }

        public string workspaceURI { get; set; }
    }
}
