/*
 * Describes the XML shape of the update manifest: an Application_Hierarchy list of ApplicationInfo
 * entries. Each entry names an application type, its offered version, its download URLs, the
 * optional LastSupportedVersion and MustUpdateVersion thresholds, and per-version info links.
 * AutoUpdater matches entries by ApplicationType and parses the version strings only when it
 * compares them.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

using Lanvivio.Common.Utilities;

namespace Lanvivio.AutoUpdate
{
    [Serializable]
    [XmlRoot("UpdateData")]
    public class UpdateData
    {
        

        private ApplicationInfo[] _ApplicationInfo;



        /// <summary>
        /// An absent Application_Hierarchy element leaves this array null.
        /// </summary>
        [XmlArray("Application_Hierarchy")]
        [XmlArrayItem("ApplicationInfo")]
        public ApplicationInfo[] ApplicationInfos
        {
            get { return _ApplicationInfo; }
            set { _ApplicationInfo = value; }
        }        
    }

    [Serializable]
    public class VersionUpdateInfo
    {
        /// <summary>
        /// The lowest installed version the link applies to. SetUpdateInfoUrl takes the first entry
        /// whose From is at or below the installed version, and every From it examines must parse
        /// as a Version.
        /// </summary>
        private string _From;

        private string _UpdateInfoUrl;

        [XmlElement("From")]
        public string From
        {
            get { return _From; }
            set { _From = value; }
        }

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
        #region Members
        private string _UpdateVersion;
        private string _UpdateSourceUrl;
        private string _UpdateSourceUrlMSI;
        private string _LastSupportedVersion;
        private string _MustUpdateVersion;
        private string strAppType;
        
        private VersionUpdateInfo[] _VersionUpdateInfos;

        #endregion

        #region Constructors
        public ApplicationInfo()
        {
            // XmlSerializer calls this constructor and then sets only the elements present, so an
            // entry without UpdateVersion keeps 1.0.
            _UpdateVersion = "1.0";
        }

        #endregion


        #region public Properties
        [XmlElement("UpdateVersion")]
        public string UpdateVersion
        {
            get
            {
                return _UpdateVersion;
            }
            set
            {
                _UpdateVersion = value;
            }
        }
        [XmlElement("UpdateSourceUrl")]
        public string UpdateSourceUrl
        {
            get
            {
                return _UpdateSourceUrl;
            }
            set
            {
                _UpdateSourceUrl = value;
            }
        }

        [XmlElement("UpdateSourceUrlMSI")]
        public string UpdateSourceUrlMSI
        {
            get
            {
                return _UpdateSourceUrlMSI;
            }
            set
            {
                _UpdateSourceUrlMSI = value;
            }
        }

        [XmlElement("LastSupportedVersion")]
        public string LastSupportedVersion
        {
            get
            {
                return _LastSupportedVersion;
            }
            set
            {
                _LastSupportedVersion = value;
            }
        }

        /// <summary>
        /// The XML element is MustUpdateVersion while the property is MustUpdateversion; only the
        /// XmlElement name has to match the manifest.
        /// </summary>
        [XmlElement("MustUpdateVersion")]
        public string MustUpdateversion
        {
            get
            {
                return _MustUpdateVersion;
            }
            set
            {
                _MustUpdateVersion = value;
            }
        }

        /// <summary>
        /// Compared with the configured ApplicationType to choose the entry. It must be present,
        /// because the version checks call CompareTo on it.
        /// </summary>
        [XmlElement("ApplicationType")]
        public string ApplicationType
        {
            get
            {
                return strAppType;
            }
            set
            {
                strAppType = value;
            }
        }

        /// <summary>
        /// Optional; when it is absent, SetUpdateInfoUrl leaves UpdateInfoUrl unchanged.
        /// </summary>
        [XmlArray("VersionUpdateInfos")]
        [XmlArrayItem("VersionUpdateInfo")]
        public VersionUpdateInfo[] VersionUpdateInfos
        {
            get { return _VersionUpdateInfos; }
            set { _VersionUpdateInfos = value; }
        }

        #endregion

       
    }
}
