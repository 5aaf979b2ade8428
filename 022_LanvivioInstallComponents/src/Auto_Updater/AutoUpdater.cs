/*
 * Checks a remote XML manifest for a newer build of the configured application type and downloads
 * that build, or a fallback build, as a zip into an AutoUpdate folder. Call IsUpdateAvailable
 * first: it fills the update version and URL fields that DownloadBuild reads, and the caller can
 * also set them through the properties. Download methods never throw; they store any failure in
 * downloadException, which the caller must check afterwards. Progress comes from static counters
 * in UpdateCommunicator, so it reflects whichever download ran last. Helper supplies configuration
 * values such as the base URL, manifest path and application type.
 */
using System;
using Lanvivio.Common.Utilities;
using System.IO;

using System.Net;
namespace Lanvivio.InstallComponents.Auto_Updater
{
    public class AutoUpdater
    {
        /// <summary>
        /// Target build version; it is set by IsUpdateAvailable or the property and overwritten by
        /// DownloadFallBackBuild.
        /// </summary>
        private Version _updateVersion;
        public Version UpdateVersion
        {
            get
            {
                return _updateVersion;
            }
            set
            {
                _updateVersion = value;
            }
        }

        private string _updateUrl;
        public string UpdateURL
        {
            get
            {
                return _updateUrl;
            }
            set
            {
                _updateUrl = value;
            }
        }

        private Version _updateVersion_FallBack;
        public Version UpdateVersionFallBack
        {
            get
            {
                return _updateVersion_FallBack;
            }
            set
            {
                _updateVersion_FallBack = value;
            }
        }

        private bool _is_Reverting_Fucntion;
        public bool Is_Reverting_Fucntion
        {
            get
            {
                return _is_Reverting_Fucntion;
            }
            set
            {
                _is_Reverting_Fucntion = value;
            }
        }

        private string _updateUrl_FallBack;
        public string UpdateURL_FallBack
        {
            get
            {
                return _updateUrl_FallBack;
            }
            set
            {
                _updateUrl_FallBack = value;
            }
        }
        private string _UpdateInfoUrl;
        public string UpdateInfoUrl
        {
            get { return _UpdateInfoUrl; }
            set { _UpdateInfoUrl = value; }
        }
        private Version _UpdateFrom;
        public Version UpdateFrom
        {
            get { return _UpdateFrom; }
            set { _UpdateFrom = value; }
        }
        private WebProxy proxy = null;

        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        public void SetWebProxy(WebProxy proxy)
        {
            this.proxy = proxy;
        }

        public AutoUpdater()
        {
        }
        /// <summary>
        /// Holds the last exception from a download method. It is never reset here, so a value from
        /// an earlier failed call stays until the caller clears it.
        /// </summary>
        public Exception downloadException = null;
        /// <summary>
        /// Needs _updateVersion to be set already; otherwise the resulting NullReferenceException
        /// lands in downloadException. With application type "Client" and version 2.1.0 the file
        /// becomes AutoUpdate\build.Client.2.1.0.zip.
        /// </summary>
        public void DownloadBuild(string appPath)
        {

            try
            {

                string fullFilePath = VerifyPath(appPath);

                string appType = Helper.ApplicationType;
                fullFilePath = Path.Combine(fullFilePath, string.Format("build.{0}.{1}.zip", appType, _updateVersion.ToString()));
                UpdateCommunicator uc = new UpdateCommunicator(proxy);
                uc.GetFile(_updateUrl, fullFilePath);
            }
            catch (Exception ex)
            {
                downloadException = ex;
            }
        }
        public void DownloadFallBackBuild(string appPath)
        {

            try
            {
                // Replaces the primary version and URL with the fallback values, so UpdateVersion
                // and UpdateURL report the fallback build after this call.
                this._updateVersion = this._updateVersion_FallBack;
                this._updateUrl = this._updateUrl_FallBack;
                string fullFilePath = VerifyPath(appPath);

                string appType = Helper.ApplicationType;
                fullFilePath = Path.Combine(fullFilePath, string.Format("build.{0}.{1}.zip", appType, this._updateVersion_FallBack));
                UpdateCommunicator uc = new UpdateCommunicator(proxy);
                uc.GetFile(_updateUrl_FallBack, fullFilePath);
            }
            catch (Exception ex)
            {
                downloadException = ex;
            }

        }
        /// <summary>
        /// Reads static fields, so the values are shared by every AutoUpdater and come from the
        /// most recent UpdateCommunicator download.
        /// </summary>
        public long intFileSize()
        {
            return UpdateCommunicator.intFileSize;
        }
        public long intTotalFileRead()
        {
            return UpdateCommunicator.intTotalFileRead;
        }
        /// <summary>
        /// Appends the AutoUpdate folder to appPath and adds a backslash only when one is missing.
        /// A failure to create the folder is swallowed, so the path is returned anyway, and the
        /// error surfaces later when GetFile tries to write there.
        /// </summary>
        private string VerifyPath(string appPath)
        {
            string fullFilePath = appPath;

            if (!fullFilePath.EndsWith("\\"))
                fullFilePath += "\\AutoUpdate";
            else
                fullFilePath += "AutoUpdate";

            if (!Directory.Exists(fullFilePath))
            {
                try
                {
                    Directory.CreateDirectory(fullFilePath);
                }
                catch (Exception)
                {
                }
            }

            return fullFilePath;

        }
        /// <summary>
        /// Uses the first manifest entry whose ApplicationType equals the configured type. The
        /// manifest's ApplicationInfos must be non-null because the loop reads it directly. If no
        /// entry matches, _updateVersion keeps whatever value it had before.
        /// </summary>
        public bool IsUpdateAvailable(Version p_AppVersion)
        {
            UpdateCommunicator updComm = new UpdateCommunicator(proxy);
            UpdateData updateData = updComm.GetManifest();
            string appType = "";
            appType = Helper.ApplicationType;

            foreach (ApplicationInfo applInfo in updateData.ApplicationInfos)
            {
                if (applInfo.ApplicationType.CompareTo(appType) == 0)
                {
                    _updateVersion = new Version(applInfo.UpdateVersion);
                    _updateUrl = applInfo.UpdateSourceUrl;

                    // Takes UpdateInfoUrl from the first VersionUpdateInfo whose From is at most
                    // the running version. _UpdateFrom ends as the last From examined, even when
                    // none matched.
                    foreach (VersionUpdateInfo verUpdateInfo in applInfo.VersionUpdateInfos)
                    {
                        _UpdateFrom = new Version(verUpdateInfo.From);
                        if (_UpdateFrom.CompareTo(p_AppVersion) <= 0)
                        {
                            _UpdateInfoUrl = verUpdateInfo.UpdateInfoUrl;
                            break;
                        }
                    }
                    break;
                }

            }

            // Only a strictly newer version counts: a manifest version of 2.1 against an app at
            // 2.0 gives true, while 2.1 against 2.1 gives false.
            if (_updateVersion != null && _updateVersion.CompareTo(p_AppVersion) > 0)
                return (true);
            else
                return (false);
        }
        /// <summary>
        /// Serializes a newly constructed UpdateData to XML through TypeSerializer.
        /// </summary>
        public string GenerateManifest(string buildVersion, string buildUrl)
        {
            UpdateData manifest = new UpdateData();

            TypeSerializer<UpdateData> serializer =
                new TypeSerializer<UpdateData>();
            return (serializer.Serialize(manifest));
        }

    }
    class Helper
    {
        public static string UpdateBaseURL
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("URLScheme") + "://" + BusinessConfiguration.GetConfigurationValue("ArcHostName");
            }
        }
        public static string ApplicationType
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("ApplicationType");
            }
        }
        public static string ManifestPath
        {
            get
            {
                string str = BusinessConfiguration.GetConfigurationValue("UpdateManifestPath");
                // Removes a single leading slash so that joining it to a base URL that already
                // ends with "/" does not produce "//".
                if (str.IndexOf("/") == 0)
                {
                    str = str.Substring(1);
                }
                return str;

            }
        }
        public static string ManifestPath_FallBack
        {
            get
            {
                string str = BusinessConfiguration.GetConfigurationValue("UpdateManifestPath_FallBack");
                if (str.IndexOf("/") == 0)
                {
                    str = str.Substring(1);
                }
                return str;

            }
        }
        public static Version CurrentVersion
        {
            get
            {
                string s = BusinessConfiguration.GetConfigurationValue("CurrentVersion");
                // An empty configured value falls back to version 1.0. A non-empty value that is
                // not a valid version string makes the Version constructor throw.
                if (s.Length > 0)
                    return new Version(s);
                else
                    return new Version("1.0");
            }
        }
        public static string UpdatePath
        {
            get
            {
                string entryAppPath;

                // CodeBase is the entry assembly's location in URI form, not a plain file path.
                entryAppPath = System.Reflection.Assembly.GetEntryAssembly().CodeBase;

                return entryAppPath;
            }
        }
    }
}
