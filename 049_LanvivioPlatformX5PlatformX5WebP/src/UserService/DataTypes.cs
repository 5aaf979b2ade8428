/*
 * Declares the data classes that the UserService proxy sends and receives, serialized as XML in
 * the service's namespace. ilContext carries the session values passed as the first argument of
 * every call, and ilLogonFlowContext wraps a context together with a flag. User records build on
 * one another: resourceData gives a URI and name/value pairs, apiUserPartial adds contact fields,
 * apiUserData adds nothing, and apiUserProfileData adds a challenge question and a country.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserService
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

    /// <summary>
    /// Context returned by the logon steps, with the flag that tells which step comes next.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class ilLogonFlowContext
    {
        /// <summary>
        /// With no XmlElement attribute, the element name is the property name exactly as written,
        /// so renaming ILContext or any other property here changes what is sent and read on the
        /// wire.
        /// </summary>
        public ilContext ILContext { get; set; }

        public string flag { get; set; }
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
    public partial class resourceData
    {
        public string URI { get; set; }

        public nameValueNode[] info { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiUserPartial : resourceData
    {
        public string email { get; set; }

        public string firstName { get; set; }

        public string lastName { get; set; }

        public string org { get; set; }

        public string phone { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiUserData : apiUserPartial
    {

    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiUserProfileData : apiUserData
    {
        public string challengeQuestionID { get; set; }

        /// <summary>
        /// A long cannot be null, so a response without this element leaves it at 0.
        /// </summary>
        public long countryID { get; set; }
    }
}
