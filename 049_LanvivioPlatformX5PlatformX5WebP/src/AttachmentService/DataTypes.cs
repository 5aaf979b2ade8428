using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService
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
}
