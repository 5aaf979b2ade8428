/*
 * Defines the XML shape of the update manifest: an UpdateData root holding an
 * Application_Hierarchy list of ApplicationInfo entries. Each entry gives a build version, a
 * download URL, fallback release details and a list of VersionUpdateInfo records. TypeSerializer
 * maps these classes to and from the manifest text, and AutoUpdater reads them to pick the build
 * for the configured application type.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.InstallComponents.Auto_Updater
{
    [Serializable, XmlRoot("UpdateData")]
    public class UpdateData
    {
        private ApplicationInfo[] _ApplicationInfo;
        /// <summary>
        /// Maps to an Application_Hierarchy element that contains ApplicationInfo child elements. A
        /// manifest without that element leaves this array null.
        /// </summary>
        [XmlArray("Application_Hierarchy"), XmlArrayItem("ApplicationInfo", typeof(ApplicationInfo))]
        public ApplicationInfo[] ApplicationInfos
        {
            set { _ApplicationInfo = value; }
            get
            {
                return (_ApplicationInfo);
            }
        }
    }
    [Serializable]
    public class VersionUpdateInfo
    {
        /// <summary>
        /// A version string; AutoUpdater parses it with System.Version and compares it with the
        /// running version to choose UpdateInfoUrl.
        /// </summary>
        private string _From;

        [XmlElement("From")]
        public string From
        {
            get { return _From; }
            set { _From = value; }
        }

        private string _UpdateInfoUrl;

        [XmlElement("UpdateInfoUrl")]
        public string UpdateInfoUrl
        {
            get { return _UpdateInfoUrl; }
            set { _UpdateInfoUrl = value; }
        }

    }
    [Serializable]
    public class ApplicationInfo
    {
        private string _UpdateVersion;

        [XmlElement("UpdateVersion")]
        public string UpdateVersion
        {
            set { _UpdateVersion = value; }
            get
            {
                return (_UpdateVersion);
            }
        }

        public ApplicationInfo()
        {
            // XmlSerializer calls this constructor before reading elements, so an entry without
            // UpdateVersion keeps "1.0" and parses as version 1.0.
            _UpdateVersion = "1.0";
        }

        private string _UpdateSupport_FallBack;

        /// <summary>
        /// Stored as a raw string from the LastReleaseSupportsFallback element; the shown code does
        /// not interpret it.
        /// </summary>
        [XmlElement("LastReleaseSupportsFallback")]
        public string UpdateSupport_FallBack
        {
            set { _UpdateSupport_FallBack = value; }
            get
            {
                return (_UpdateSupport_FallBack);
            }
        }

        private string _UpdateVersion_FallBack;

        /// <summary>
        /// The XML names LastReleaseBuildNumber and LastReleaseBuildURL map to the fallback version
        /// and URL properties.
        /// </summary>
        [XmlElement("LastReleaseBuildNumber")]
        public string UpdateVersion_FallBack
        {
            set { _UpdateVersion_FallBack = value; }
            get
            {
                return (_UpdateVersion_FallBack);
            }
        }

        private string _UpdateSourceUrl;

        [XmlElement("UpdateSourceUrl")]
        public string UpdateSourceUrl
        {
            set { _UpdateSourceUrl = value; }
            get
            {
                return (_UpdateSourceUrl);
            }
        }

        private string _UpdateSourceUrl_Fallback;

        [XmlElement("LastReleaseBuildURL")]
        public string UpdateSourceUrl_Fallback
        {
            set { _UpdateSourceUrl_Fallback = value; }
            get
            {
                return (_UpdateSourceUrl_Fallback);
            }
        }

        private string strAppType;
        /// <summary>
        /// AutoUpdater compares this value with the configured ApplicationType to select the entry,
        /// and the comparison is case-sensitive.
        /// </summary>
        [XmlElement("ApplicationType")]
        public string ApplicationType
        {
            set { strAppType = value; }
            get
            {
                return (strAppType);
            }

        }

        private VersionUpdateInfo[] _VersionUpdateInfos;

        [XmlArray("VersionUpdateInfos"), XmlArrayItem("VersionUpdateInfo", typeof(VersionUpdateInfo))]
        public VersionUpdateInfo[] VersionUpdateInfos
        {
            get { return _VersionUpdateInfos; }
            set { _VersionUpdateInfos = value; }
        }
    }
}
