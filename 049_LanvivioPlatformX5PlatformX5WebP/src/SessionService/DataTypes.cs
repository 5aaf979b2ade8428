/*
 * XML data contracts for the session service. ilContext is the session context that logon returns
 * and later calls take, and passwordCredential holds a user name and password. The logon flow
 * wrapper adds a step flag to that context. The remaining records are lookups for countries and
 * challenge questions.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService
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
    public partial class passwordCredential
    {
        public string username { get; set; }

        public string password { get; set; }
    }

    /// <summary>
    /// Context returned by the logon steps, with the flag that tells which step comes next.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class ilLogonFlowContext
    {
        /// <summary>
        /// The property name differs only in case from its type, and XmlSerializer uses the
        /// property name as the element name.
        /// </summary>
        public ilContext ILContext { get; set; }

        public string flag { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiCountryData
    {
        public string countryCode { get; set; }

        /// <summary>
        /// A country carries both a numeric id and a string code.
        /// </summary>
        public long countryID { get; set; }

        public string countryName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiChallengeQuestionData
    {
        public string challengeQuestion { get; set; }

        /// <summary>
        /// The question id is a string, unlike the country's long id.
        /// </summary>
        public string challengeQuestionID { get; set; }
    }
}
