/*
 * Defines the XML-serialized types that the alert proxy sends and receives: ilContext carries
 * session values, and apiAlertData describes one alert, holding its recipients as an
 * apiAlerteeData array.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.AlertService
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
    public partial class apiAlerteeData
    {
        public string alertPreference { get; set; }

        public string alerteeURI { get; set; }

        /// <summary>
        /// A bool is a value type, so it is always serialized, and an unset value goes out as
        /// false.
        /// </summary>
        public bool doForceImmediateSending { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiAlertData
    {
        /// <summary>
        /// Being an int, this is always written, as 0 when never set, rather than being left out of
        /// the message.
        /// </summary>
        public int alertType { get; set; }

        public apiAlerteeData[] alertees { get; set; }

        public string body { get; set; }

        public string eventType { get; set; }

        public string sourceURI { get; set; }

        public string subject { get; set; }
    }
}
