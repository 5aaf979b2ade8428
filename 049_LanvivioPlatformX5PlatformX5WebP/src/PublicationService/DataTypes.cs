/*
 * XML data contracts for publications. There is the session context, a base record carrying a URI,
 * and attachment and publication records that extend it. Archived past versions have their own
 * record, and a permission record is sent when creating or updating. apiPublicationData adds body,
 * attachments, dates and sort order to the partial record that the list calls return.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService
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
    public partial class apiAttachmentPartial : resourceData
    {
        /// <summary>
        /// Size is a long, so values above the Int32 range fit.
        /// </summary>
        public long fileSize { get; set; }

        public string name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiPublicationPartial : resourceData
    {
        public long DRMProfileId { get; set; }

        public string folderURI { get; set; }

        /// <summary>
        /// Value type, so it is sent as false unless set.
        /// </summary>
        public bool privateContent { get; set; }

        public string title { get; set; }

        public string workspaceURI { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiPublicationData : apiPublicationPartial
    {
        public apiAttachmentPartial[] attachments { get; set; }

        public string bodyText { get; set; }

        /// <summary>
        /// Nullable, so a publication with no date stays distinguishable from DateTime.MinValue.
        /// </summary>
        public DateTime? effectiveDate { get; set; }

        public DateTime? lastModifiedDate { get; set; }

        public long sortOrder { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiArchivedPublicationPartial : resourceData
    {
        /// <summary>
        /// Snapshot of an earlier state: attachments plus who changed it and when, with no title or
        /// body.
        /// </summary>
        public apiAttachmentPartial[] attachments { get; set; }

        public string changedBy { get; set; }

        public DateTime? changedDate { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiPermissionData
    {
        /// <summary>
        /// Same shape as the permission service's record but a separate type in this namespace, so
        /// the two are not interchangeable.
        /// </summary>
        public long DRMPermissions { get; set; }

        public string granteeURI { get; set; }

        public long permissions { get; set; }

        public string workspaceURI { get; set; }
    }
}
