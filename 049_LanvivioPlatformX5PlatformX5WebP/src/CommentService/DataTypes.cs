/*
 * Defines the XML-serialized types of the comment proxy as an inheritance chain: resourceData
 * holds a URI, apiCommentPartial adds a folder URI, a title and a privacy flag, and apiCommentData
 * adds body text and attachments. Each attachment is an apiAttachmentPartial, which is also a
 * resourceData. This ilContext is a separate CLR type from the same-named classes in the other
 * service namespaces, so an instance of one cannot be passed to another service's proxy.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService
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
        /// As a long, this holds file sizes beyond the int range. It is always written, as 0 when
        /// unset.
        /// </summary>
        public long fileSize { get; set; }

        public string name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiCommentPartial : resourceData
    {
        public string folderURI { get; set; }

        public bool privateContent { get; set; }

        public string title { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiCommentData : apiCommentPartial
    {
        public apiAttachmentPartial[] attachments { get; set; }

        public string bodyText { get; set; }
    }
}
