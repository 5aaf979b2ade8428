/*
 * XML data contracts for the organizer service. They cover the session context sent with each call
 * and action records that pair an action name and name/value parameters with a target resource
 * URI. Result records report a fault code and description for a resource URI.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService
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
    public partial class nameValueNode
    {
        public string name { get; set; }

        public string value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiOrganizerActionData
    {
        public string action { get; set; }

        /// <summary>
        /// An ordered list of name/value pairs rather than a dictionary, so duplicate names pass
        /// through unchanged.
        /// </summary>
        public nameValueNode[] actionParameters { get; set; }

        public string resourceURI { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiOrganizerResultData
    {
        /// <summary>
        /// Fault fields are plain strings; this type attaches no meaning to their values.
        /// </summary>
        public string faultCode { get; set; }

        public string faultDescription { get; set; }

        public string resourceURI { get; set; }
    }
}
