/*
 * Declares the XML data classes that the WorkspaceService proxy exchanges, in the same service
 * namespace as the user data. nameValueNode and resourceData repeat the UserService classes, but
 * they are separate C# types in another namespace, so an object of one cannot be passed where the
 * other is expected. apiWorkspacePartial adds the basic workspace fields to resourceData, and
 * apiWorkspacePublicData adds feature switches; the watermark options, industry codes and splash
 * page data stand alone.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService
{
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
    public partial class apiWorkspacePartial : resourceData
    {
        public bool arcEnabled { get; set; }

        public string host { get; set; }

        public string name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiWorkspacePublicData : apiWorkspacePartial
    {
        /// <summary>
        /// These bool properties are value types, so they stay false when an element is missing
        /// from a response, and they are always written when sent.
        /// </summary>
        public bool DRMEnabled { get; set; }

        public bool bulkDownloadEnabled { get; set; }

        public bool disableAllParticipantsPermissioning { get; set; }

        public bool effectiveDateEnabled { get; set; }

        public string phaseName { get; set; }

        public bool publicPrivateEnabled { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiIndustryCodeData
    {
        public string URI { get; set; }

        public string name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiWatermarkOptionData
    {
        public bool applyToLockedOnly { get; set; }

        public bool organizationRequired { get; set; }

        public string stamp { get; set; }

        public bool stampEnabled { get; set; }

        public bool timestampRequired { get; set; }

        public bool typeDiagonalEnabled { get; set; }

        public bool typeHeaderFooterEnabled { get; set; }

        public bool usernameRequired { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://webservices.lanvivio.com/")]
    public partial class apiSplashPageData
    {
        public string splashButtonTitle { get; set; }

        /// <summary>
        /// XmlSerializer carries a byte array as base64 text, and it is decoded back into raw bytes
        /// on read.
        /// </summary>
        public byte[] splashImage { get; set; }

        public string splashImageURL { get; set; }

        public string splashText { get; set; }

        public string splashTextPrivate { get; set; }

        public string userPreference { get; set; }
    }
}
