/*
 * Decides from a downloaded update manifest whether the running application must, should or may
 * update, then fetches the installer, localized messages and release notes. GetManifestData yields
 * UpdateData. IsNewUpdateAvailable, IsMustUpdateVersion and IsLastSupportedVersion each pick the
 * first ApplicationInfo whose type matches the configured type. On a positive result,
 * SetUpdateInfoUrl copies that entry's version, URLs and info link into this instance and into
 * CommonUtilities. GetUpdateMessage fetches text only after one of those checks has recorded a
 * MustUpdateVersion or LastSupportedVersion, and DownloadBuild saves the installer named by
 * UpdateMsi while progress is read through UpdateCommunicator's static counters.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using System.IO;
using System.Globalization;
using Lanvivio.Common.ILResources;
namespace Lanvivio.AutoUpdate
{
    public class AutoUpdater
    {
        #region Variables
        /// <summary>
        /// Version, download URL, installer URL and application type of the chosen manifest entry.
        /// All four stay unset until SetUpdateInfoUrl runs after a positive version check.
        /// </summary>
        private Version _updateVersion;
        private string _updateUrl;
        /// <summary>
        /// Release-information link chosen from the entry's VersionUpdateInfos for the installed
        /// version; it keeps any earlier value when no entry matches.
        /// </summary>
        private string _updateInfoUrl;
        private string _updateMsi;
        private string _applicationType;
        /// <summary>
        /// Handed to every UpdateCommunicator this class creates and then assigned to each
        /// request's Proxy; null there means the request goes out with no proxy.
        /// </summary>
        private WebProxy proxy = null;
        /// <summary>
        /// Holds the failure from DownloadBuild instead of letting it propagate. DownloadBuild
        /// never resets it, so after a failure it keeps that exception until other code clears it.
        /// </summary>
        public Exception downloadException = null;
        #endregion

        #region Properties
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
        public string ApplicationType
        {
            get
            {
                return _applicationType;
            }
            set
            {
                _applicationType = value;
            }
        }
        /// <summary>
        /// Must hold a URL whose last segment is a file name, because DownloadBuild uses that
        /// segment as the local file name.
        /// </summary>
        public string UpdateMsi
        {
            get
            {
                return _updateMsi;
            }
            set
            {
                _updateMsi = value;
            }
        }
        public string UpdateInfoUrl
        {
            get
            {
                return _updateInfoUrl;
            }
            set
            {
                _updateInfoUrl = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Set Web Proxy
        /// </summary>
        /// <param name="proxy"></param>
        public void SetWebProxy(WebProxy proxy)
        {
            // Takes effect only for communicators created after this call, since every method
            // builds its own communicator.
            this.proxy = proxy;
        }
        #region AutoUpdater methods
        public void DownloadBuild(string appPath)
        {
            try
            {
                string updatePath = appPath;

                // The local file name is taken from the installer URL in _updateMsi and is placed
                // directly under appPath.
                string buildFile = LongPaths.Path.GetFileName(_updateMsi);
                updatePath = LongPaths.Path.Combine(updatePath, buildFile);

                // Creating the communicator resets the shared intTotalFileRead counter to zero, so
                // progress polled during this download starts from nothing.
                UpdateCommunicator communicator = new UpdateCommunicator(proxy);

                // _updateMsi is filled only by SetUpdateInfoUrl, so one of the version checks must
                // have returned true before this call.
                communicator.GetFile(_updateMsi, updatePath);
            }
            catch (System.Exception exp)
            {
                // Failures are stored rather than thrown; callers learn that the download failed
                // only by inspecting downloadException.
                downloadException = exp;
            }
        }
        /// <summary>
        /// Reads a static field shared by all communicators: the Content-Length of the most recent
        /// GetFile response, which is -1 when the server sends no length.
        /// </summary>
        public Int64 intFileSize()
        {
            return UpdateCommunicator.intFileSize;
        }
        /// <summary>
        /// Bytes written so far by the current download; with intFileSize it gives progress, e.g.
        /// 8192 of 32768 is 25 percent.
        /// </summary>
        public Int64 intTotalFileRead()
        {
            return UpdateCommunicator.intTotalFileRead;
        }
        private string VerifyPath(string appPath)
        {
            // Appends an AutoUpdate folder and adds the backslash only when it is missing, so
            // C:\App and C:\App\ both give C:\App\AutoUpdate.
            string updatePath = appPath;

            if (!updatePath.EndsWith("\\"))
            {
                updatePath += "\\AutoUpdate";
            }
            else
            {
                updatePath += "AutoUpdate";
            }
            // Errors while creating the folder are swallowed, so the returned path may not exist.
            if (!LongPaths.Directory.Exists(updatePath))
            {
                try
                {
                    LongPaths.Directory.CreateDirectory(updatePath);
                }
                catch { }
            }

            return updatePath;
        }


        /// <summary>
        /// check mandatory update
        /// </summary>
        /// <returns></returns>
        public bool IsMustUpdateVersion(Version currentVersion, UpdateData updateData)
        {
            // Returns true when the installed version is at or below the matching entry's
            // MustUpdateVersion. A null argument, no matching entry, or an empty or unparsable
            // MustUpdateVersion all give false.
            bool isMustUpgrdeVersion = false;

            if (updateData != null)
            {
                if (currentVersion != null)
                {
                    foreach (ApplicationInfo appInfo in updateData.ApplicationInfos)
                    {
                        // Only the first entry whose ApplicationType equals the configured type is
                        // examined; the break at the end of this block skips any later entries of
                        // the same type.
                        if (appInfo.ApplicationType.CompareTo(Helper.ApplicationType) == 0)
                        {
                            //In order to fix the issue- when there has multi-languages in updates.xml
                            //we will check the update version number firstly. If it is bigger than current version, skip to new version. 
                            //If not , then check MustUpdateVersion
                            if (!String.IsNullOrEmpty(appInfo.UpdateVersion))
                            {
                                Version updateVersionInfo = null;
                                if (Version.TryParse(appInfo.UpdateVersion, out updateVersionInfo))
                                {
                                    if (currentVersion.CompareTo(updateVersionInfo) >= 0)
                                    {
                                        return false;
                                    }
                                }
                            }

                            Version version = null;
                            // Version.TryParse accepts only two to four numeric parts, so the
                            // split below always yields one of the three lengths handled.
                            if (!String.IsNullOrEmpty(appInfo.MustUpdateversion) && Version.TryParse(appInfo.MustUpdateversion, out version))
                            {
                                string[] versionArr = appInfo.MustUpdateversion.Split('.');
                                if (versionArr != null)
                                {
                                    int majorVersion = 0, minorVersion = 0, ver = 0, revision = 0;
                                    if (versionArr.Length == 2)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);

                                        if (currentVersion.Major > majorVersion)
                                        {
                                            isMustUpgrdeVersion = false;
                                        }
                                        else if (currentVersion.Major < majorVersion)
                                        {
                                            isMustUpgrdeVersion = true;
                                        }
                                        else if (currentVersion.Major == majorVersion && currentVersion.Minor <= minorVersion)
                                        {
                                            isMustUpgrdeVersion = true;
                                        }
                                    }
                                    else if (versionArr.Length == 3)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);
                                        int.TryParse(versionArr[2], out ver);

                                        if (currentVersion.Major > majorVersion)
                                        {
                                            isMustUpgrdeVersion = false;
                                        }
                                        else if (currentVersion.Major < majorVersion)
                                        {
                                            isMustUpgrdeVersion = true;
                                        }
                                        else if (currentVersion.Major == majorVersion)
                                        {
                                            if (currentVersion.Minor > minorVersion)
                                            {
                                                isMustUpgrdeVersion = false;
                                            }
                                            else if (currentVersion.Minor < minorVersion)
                                            {
                                                isMustUpgrdeVersion = true;
                                            }
                                            else if (currentVersion.Minor == minorVersion && currentVersion.Build <= ver)
                                            {
                                                isMustUpgrdeVersion = true;
                                            }
                                        }
                                    }
                                    else if (versionArr.Length == 4)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);
                                        int.TryParse(versionArr[2], out ver);
                                        int.TryParse(versionArr[3], out revision);
                                        Version updateExpiryInfo = null;
                                        if (Version.TryParse(appInfo.MustUpdateversion, out updateExpiryInfo))
                                        {
                                            if (currentVersion.CompareTo(updateExpiryInfo) <= 0)
                                            {
                                                isMustUpgrdeVersion = true;
                                            }
                                        }
                                    }

                                    // A hit is recorded in CommonUtilities.MustUpdateVersion,
                                    // which GetUpdateMessage needs before it fetches any text. The
                                    // entry's details are then copied by SetUpdateInfoUrl, which
                                    // requires its UpdateVersion to parse.
                                    if (isMustUpgrdeVersion)
                                    {
                                        CommonUtilities.MustUpdateVersion = appInfo.MustUpdateversion;
                                        SetUpdateInfoUrl(appInfo, currentVersion);
                                        return isMustUpgrdeVersion;
                                    }
                                }
                            }
                            // Reached when the matching entry has no usable MustUpdateVersion or
                            // the installed version is above it; the result is then false.
                            break;
                        }
                    }
                }
            }
            return isMustUpgrdeVersion;
        }
        
        /// <summary>
        /// backward compatibility
        /// </summary>
        /// <returns></returns>
        public bool IsLastSupportedVersion(Version currentVersion, UpdateData updateData)
        {
            // Applies the same test as IsMustUpdateVersion to LastSupportedVersion: true when the
            // installed version is at or below it, after the same early exit once the installed
            // version reaches UpdateVersion.
            bool isLastSupportedVersion = false;

            if (updateData != null)
            {
                if (currentVersion != null)
                {
                    foreach (ApplicationInfo appInfo in updateData.ApplicationInfos)
                    {
                        if (appInfo.ApplicationType.CompareTo(Helper.ApplicationType) == 0)
                        {
                            //In order to fix the issue- when there has multi-languages in updates.xml
                            //we will check the update version number firstly. If it is bigger than current version, skip to new version. 
                            //If not , then check LastSupportedVersion

                            if (!String.IsNullOrEmpty(appInfo.UpdateVersion))
                            {
                                Version updateVersionInfo = null;
                                if (Version.TryParse(appInfo.UpdateVersion, out updateVersionInfo))
                                {
                                    if (currentVersion.CompareTo(updateVersionInfo) >= 0)
                                    {
                                        // Reaching the offered UpdateVersion ends the check with
                                        // false, even if LastSupportedVersion alone would match.
                                        return false;
                                    }
                                }
                            }

                            Version version = null;
                            if (!String.IsNullOrEmpty(appInfo.LastSupportedVersion) && Version.TryParse(appInfo.LastSupportedVersion, out version))
                            {
                                string[] versionArr = appInfo.LastSupportedVersion.Split('.');
                                if (versionArr != null)
                                {
                                    int majorVersion = 0, minorVersion = 0, ver = 0, revision = 0;
                                    if (versionArr.Length == 2)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);

                                        if (currentVersion.Major > majorVersion)
                                        {
                                            isLastSupportedVersion = false;
                                        }
                                        else if (currentVersion.Major < majorVersion)
                                        {
                                            isLastSupportedVersion = true;
                                        }
                                        else if (currentVersion.Major == majorVersion && currentVersion.Minor <= minorVersion)
                                        {
                                            isLastSupportedVersion = true;
                                        }
                                    }
                                    else if (versionArr.Length == 3)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);
                                        int.TryParse(versionArr[2], out ver);

                                        if (currentVersion.Major > majorVersion)
                                        {
                                            isLastSupportedVersion = false;
                                        }
                                        else if (currentVersion.Major < majorVersion)
                                        {
                                            isLastSupportedVersion = true;
                                        }
                                        else if (currentVersion.Major == majorVersion)
                                        {
                                            if (currentVersion.Minor > minorVersion)
                                            {
                                                isLastSupportedVersion = false;
                                            }
                                            else if (currentVersion.Minor < minorVersion)
                                            {
                                                isLastSupportedVersion = true;
                                            }
                                            else if (currentVersion.Minor == minorVersion && currentVersion.Build <= ver)
                                            {
                                                isLastSupportedVersion = true;
                                            }
                                        }
                                    }
                                    else if (versionArr.Length == 4)
                                    {
                                        int.TryParse(versionArr[0], out majorVersion);
                                        int.TryParse(versionArr[1], out minorVersion);
                                        int.TryParse(versionArr[2], out ver);
                                        int.TryParse(versionArr[3], out revision);
                                        // Four parts compare the full Version, revision included.
                                        Version lastSupportedVersion = null;
                                        if (Version.TryParse(appInfo.LastSupportedVersion, out lastSupportedVersion))
                                        {
                                            if (currentVersion.CompareTo(lastSupportedVersion) <= 0)
                                            {
                                                isLastSupportedVersion = true;
                                            }
                                        }
                                    }

                                    // Records the value in CommonUtilities.LastSupportedVersion
                                    // and fills the update fields before returning;
                                    // IsNewUpdateAvailable depends on this when it returns early.
                                    if (isLastSupportedVersion)
                                    {
                                        CommonUtilities.LastSupportedVersion = appInfo.LastSupportedVersion;
                                        SetUpdateInfoUrl(appInfo, currentVersion);
                                        return isLastSupportedVersion;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return isLastSupportedVersion;
        }

        /// <summary>
        /// Check New Version available in servers
        /// </summary>
        /// <returns></returns>
        public bool IsNewUpdateAvailable(Version currentVersion, UpdateData updateData)
        {
            // A null manifest or null current version gives false.
            if (updateData != null)
            {
                if (currentVersion != null)
                {
                    // A version at or below LastSupportedVersion counts as an update being
                    // available. That call has already filled the update fields, so the method
                    // returns at once.
                    bool isLastSupportedVersion = IsLastSupportedVersion(currentVersion, updateData);
                    if (isLastSupportedVersion)
                    {
                        return isLastSupportedVersion;
                    }

                    foreach (ApplicationInfo appInfo in updateData.ApplicationInfos)
                    {
                        if (appInfo.ApplicationType.CompareTo(Helper.ApplicationType) == 0)
                        {
                            if (!String.IsNullOrEmpty(appInfo.UpdateVersion))
                            {
                                Version updateVersionInfo = null;
                                // An unparsable UpdateVersion on the matching entry ends the
                                // search with false. An entry with no UpdateVersion element keeps
                                // the constructor default of 1.0.
                                if (!Version.TryParse(appInfo.UpdateVersion, out updateVersionInfo))
                                {
                                    return false;
                                }
                                if (updateVersionInfo.CompareTo(currentVersion) > 0)
                                {
                                    SetUpdateInfoUrl(appInfo, currentVersion);
                                    return true;
                                }
                            }
                            // An empty UpdateVersion on the matching entry also ends the search,
                            // and the method returns false.
                            break;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Set Update Information such as SourceURL, InfoURL
        /// </summary>
        /// <param name="appInfo">ApplicationInfo</param>
        /// <param name="currentVersion">Current Version</param>
        /// <returns>none</returns>
        private void SetUpdateInfoUrl(ApplicationInfo appInfo, Version currentVersion)
        {
            // A null appInfo leaves every field unchanged.
            if (appInfo != null)
            {
                // UpdateVersion must parse here, because the Version constructor throws otherwise.
                // CommonUtilities.UpdateVersion receives the same value for use elsewhere.
                _updateVersion = new Version(appInfo.UpdateVersion);
                _updateUrl = appInfo.UpdateSourceUrl;
                _updateMsi = appInfo.UpdateSourceUrlMSI;
                _applicationType = appInfo.ApplicationType;
                CommonUtilities.UpdateVersion = _updateVersion;
                if (appInfo.VersionUpdateInfos != null)
                {
                    // The first entry in document order whose From is at or below the installed
                    // version wins. With From values 3.0 then 2.0 and current 2.5, the link of the
                    // 2.0 entry is used. Every From examined must parse.
                    foreach (VersionUpdateInfo updateInfo in appInfo.VersionUpdateInfos)
                    {
                        Version fromVersion = new Version(updateInfo.From);
                        if (fromVersion.CompareTo(currentVersion) <= 0)
                        {
                            _updateInfoUrl = updateInfo.UpdateInfoUrl;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Download Manifest 
        /// </summary>
        /// <returns>UpdateData</returns>
        public UpdateData GetManifestData()
        {
            // An unreachable server surfaces as the exception thrown by GetManifest. Other request
            // failures give an empty UpdateData whose ApplicationInfos is null.
            UpdateCommunicator updateCommunicator = new UpdateCommunicator(proxy);
            return updateCommunicator.GetManifest();
        }

        public bool DownloadWSBIncrementConfig(string destinationPath)
        {
            // Returns true only after the whole response text has been written to destinationPath.
            // Any failure along the way, including an unreachable server, gives false.
            bool dowloadStatus = false;
            try
            {
                UpdateCommunicator upCom = new UpdateCommunicator(proxy);
                WebResponse webResponse = upCom.GetWSBIncrementFile();
                // A null response means the request failed with an exception other than a
                // connection error, which the communicator absorbs.
                if (webResponse != null)
                {
                    string responseText = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    // Delete existed file
                    if (LongPaths.File.Exists(destinationPath))
                    {
                        // The old file is removed before the new text is written, so a failed
                        // write can leave no file at destinationPath.
                        LongPaths.File.Delete(destinationPath);
                    }
                    LongPaths.File.WriteAllText(destinationPath, responseText);
                    dowloadStatus = true;
                }
            }
            catch (Exception)
            {
                dowloadStatus = false;
            }
            return dowloadStatus;
        }

        /// <summary>
        /// Messages
        /// </summary>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public string GetUpdateMessage(UpdateMessageType messageType)
        {
            // Returned when no message applies or anything fails, so callers get an empty string
            // rather than an exception.
            string message = string.Empty;

            // if a cached error or warning message exists, then return it
            try
            {
                // A message already cached in CommonUtilities is reused without a request. Nothing
                // in this method clears the cache, so the first text found stays in use for later
                // calls.
                if (messageType == UpdateMessageType.Error)
                {
                    if (!string.IsNullOrEmpty(CommonUtilities.AutoUpdate_Error_msg))
                    {
                        return CommonUtilities.AutoUpdate_Error_msg;
                    }
                }
                else if (messageType == UpdateMessageType.Warning)
                {
                    if (!string.IsNullOrEmpty(CommonUtilities.AutoUpdate_Warning_Msg))
                    {
                        return CommonUtilities.AutoUpdate_Warning_Msg;
                    }
                }

                UpdateCommunicator updateCommunicator = new UpdateCommunicator(proxy);

                // Text is fetched only after IsMustUpdateVersion or IsLastSupportedVersion has
                // recorded a version, so one of them must run first.
                if (!string.IsNullOrEmpty(CommonUtilities.MustUpdateVersion)
                    || !string.IsNullOrEmpty(CommonUtilities.LastSupportedVersion))
                {
                    string enuCode = "en-US";
                    string locale = "en-US";
                    // The culture from ILResources picks the message language, and en-US serves as
                    // the fallback. zh-CN is renamed zh-CHS so that it matches entries labelled
                    // with that locale.
                    CultureInfo currentCulture = ILResources.CurrentCulture;
                    if (currentCulture != null)
                    {
                        locale = currentCulture.IetfLanguageTag;
                    }

                    if (String.Compare("zh-CN", locale, true) == 0)
                    {
                        locale = "zh-CHS";
                    }

                    // A connection failure thrown here lands in the outer catch, and the method
                    // then returns the empty string.
                    UpdateMessage updateMessage = updateCommunicator.GetAutoUpdater_Message();
                    if (updateMessage != null)
                    {
                        if (messageType == UpdateMessageType.Error)
                        {
                            bool getIt = false;
                            string enumessage = "";
                            //Get the correct message from the server
                            if (updateMessage.Messages != null && updateMessage.Messages.ForceMessageInfos != null)
                            {
                                // The exact locale wins and stops the scan. An en-US entry seen
                                // before it is kept as the fallback; both comparisons ignore case.
                                foreach (MessageInfo msgInfo in updateMessage.Messages.ForceMessageInfos)
                                {
                                    if (String.Compare(locale, msgInfo.Locale, true) == 0)
                                    {
                                        getIt = true;
                                        CommonUtilities.AutoUpdate_Error_msg = msgInfo.Message;
                                        break;
                                    }

                                    if (String.Compare(enuCode, msgInfo.Locale, true) == 0)
                                    {
                                        enumessage = msgInfo.Message;
                                    }
                                }
                            }

                            // Without an exact match, the en-US text is cached and returned. With
                            // neither, the cached value is still null or empty.
                            if (!getIt && !string.IsNullOrEmpty(enumessage))
                            {
                                CommonUtilities.AutoUpdate_Error_msg = enumessage;

                                return CommonUtilities.AutoUpdate_Error_msg;
                            }

                            return CommonUtilities.AutoUpdate_Error_msg;
                        }
                        else if (messageType == UpdateMessageType.Warning)
                        {
                            bool getIt = false;
                            string enumessage = "";
                            // PreviousVersionExpiry fills the {0} placeholder of the warning text.
                            // A malformed format string throws, and the outer catch then returns
                            // the empty string.
                            string expiryDate = updateMessage.PreviousVersionExpiry;
                            //Get the correct message from the server
                            if (updateMessage.Messages != null && updateMessage.Messages.WarningMessageInfos != null)
                            {
                                foreach (MessageInfo msgInfo in updateMessage.Messages.WarningMessageInfos)
                                {
                                    if (String.Compare(locale, msgInfo.Locale, true) == 0)
                                    {
                                        if (!String.IsNullOrEmpty(expiryDate))
                                        {
                                            CommonUtilities.AutoUpdate_Warning_Msg = String.Format(msgInfo.Message, expiryDate);
                                            getIt = true;
                                        }
                                        else
                                        {
                                            CommonUtilities.AutoUpdate_Warning_Msg = msgInfo.Message;
                                        }
                                        getIt = true;
                                        break;
                                    }

                                    if (String.Compare(enuCode, msgInfo.Locale, true) == 0)
                                    {
                                        if (!string.IsNullOrEmpty(expiryDate))
                                        {
                                            enumessage = String.Format(msgInfo.Message, expiryDate);
                                        }
                                        else
                                            enumessage = msgInfo.Message;
                                    }
                                }
                            }

                            if (!getIt && !string.IsNullOrEmpty(enumessage))
                            {
                                CommonUtilities.AutoUpdate_Warning_Msg = enumessage;

                                return CommonUtilities.AutoUpdate_Warning_Msg;
                            }
                            return CommonUtilities.AutoUpdate_Warning_Msg;

                        }

                    }

                }
            }
            catch { }
            // Also reached for message types other than Error and Warning, and when no version has
            // been recorded.
            return message;
        }

        /// <summary>
        /// Get the release notes
        /// </summary>
        /// <returns></returns>
        public Dictionary<string,List<String>> GetReleaseNotes()
        {
            // Maps each release version string to a list of notes. Releases newer than the
            // installed version get their text; older ones get an empty list; any failure returns
            // an empty map.
            Dictionary<string, List<String>> releaseNotesMsg = new Dictionary<string, List<string>>();


            try
            {
                UpdateCommunicator updateCommunicator = new UpdateCommunicator(proxy);
                ReleaseNotes notes = updateCommunicator.GetReleaseNotes();

                // The installed version comes from CommonUtilities.GetProductVersion and must
                // parse. So must every non-empty release Version, or the catch discards the whole
                // result.
                Version version = new Version(CommonUtilities.GetProductVersion());
                
                string enuCode = "en-US";
                string locale = "en-US";
                CultureInfo currentCulture = ILResources.CurrentCulture;
                if (currentCulture != null)
                {
                    locale = currentCulture.IetfLanguageTag;
                }

                if (String.Compare("zh-CN", locale, true) == 0)
                {
                    locale = "zh-CHS";
                }

                if (notes != null && notes.Releases != null && notes.Releases.Length > 0)
                {
                    foreach (Release r in notes.Releases)
                    {
                        if (r != null && !String.IsNullOrEmpty(r.Version))
                        {
                            Version releaseVersion = new Version(r.Version);

                            //just get the release notes that greater then current version
                            List<string> enuNotesMsg = new List<string>();
                            if (releaseVersion.CompareTo(version) > 0
                                && r.Notes != null && r.Notes.Length > 0)
                            {
                                bool getIt = false;
                                Notes enuNotes = null;

                                // The current locale's notes win and stop the scan. Otherwise the
                                // last en-US notes seen serve as the fallback.
                                foreach (Notes n in r.Notes)
                                {
                                    if (String.Compare(n.Locale, enuCode, true) == 0)
                                    {
                                        enuNotes = n;
                                    }

                                    if (String.Compare(locale, n.Locale, true) == 0)
                                    {
                                        getIt = true;
                                        if (n.Note != null && n.Note.Length > 0)
                                        {
                                            foreach (string content in n.Note)
                                            {
                                                enuNotesMsg.Add(content);
                                            }
                                        }
                                        break;
                                    }
                                }

                                if (!getIt && enuNotes != null && enuNotes.Note != null && enuNotes.Note.Length > 0)
                                {
                                    foreach (string msg in enuNotes.Note)
                                    {
                                        enuNotesMsg.Add(msg);
                                        
                                    }
                                }
                            }

                            // A repeated version string keeps its first entry.
                            if (!releaseNotesMsg.ContainsKey(r.Version))
                                releaseNotesMsg.Add(r.Version, enuNotesMsg);
                        }
                    }
                }
            }
            catch
            {
                releaseNotesMsg = new Dictionary<string, List<string>>();
            }

            return releaseNotesMsg;
        }

        public List<String> GetReleaseNotesMessage()
        {
            // Builds a flat list in which each newer release adds its version string followed by
            // its notes in the current locale, with no en-US fallback.
            bool isNewUpdate = false;

            UpdateCommunicator updateCommunicator = new UpdateCommunicator(proxy);
            // No exceptions are caught in this method, so a malformed response or an unparsable
            // product version propagates to the caller.
            ReleaseNotes notes = updateCommunicator.GetReleaseNotes();

            Version version = new Version(CommonUtilities.GetProductVersion());
            List<string> releaseMessages = new List<string>();

            string locale = "en-US";
            CultureInfo currentCulture = ILResources.CurrentCulture;
            if (currentCulture != null)
            {
                locale = currentCulture.IetfLanguageTag;
            }

            if (String.Compare("zh-CN", locale, true) == 0)
            {
                locale = "zh-CHS";
            }

            if (notes != null && notes.Releases != null)
            {
                // Scanning stops at the first release that is not newer than the installed one.
                // Only releases listed before it are ever read.
                foreach (Release r in notes.Releases)
                {
                    isNewUpdate = false;
                    Version rVersion = null;
                    // An empty or unparsable Version is skipped without ending the scan.
                    if (!String.IsNullOrEmpty(r.Version) && Version.TryParse(r.Version, out rVersion))
                    {
                        string[] versionArr = r.Version.Split('.');
                        if (versionArr != null)
                        {
                            int majorVersion = 0, minorVersion = 0, ver = 0, revision = 0;
                            if (versionArr.Length == 2)
                            {
                                int.TryParse(versionArr[0], out majorVersion);
                                int.TryParse(versionArr[1], out minorVersion);

                                if (version.Major > majorVersion)
                                {
                                    isNewUpdate = false;
                                }
                                else if (version.Major < majorVersion)
                                {
                                    isNewUpdate = true;
                                }
                                else if (version.Major == majorVersion && version.Minor < minorVersion)
                                {
                                    isNewUpdate = true;
                                }
                            }
                            else if (versionArr.Length == 3)
                            {
                                int.TryParse(versionArr[0], out majorVersion);
                                int.TryParse(versionArr[1], out minorVersion);
                                int.TryParse(versionArr[2], out ver);

                                if (version.Major > majorVersion)
                                {
                                    isNewUpdate = false;
                                }
                                else if (version.Major < majorVersion)
                                {
                                    isNewUpdate = true;
                                }
                                else if (version.Major == majorVersion)
                                {
                                    if (version.Minor > minorVersion)
                                    {
                                        isNewUpdate = false;
                                    }
                                    else if (version.Minor < minorVersion)
                                    {
                                        isNewUpdate = true;
                                    }
                                    else if (version.Minor == minorVersion && version.Build < ver)
                                    {
                                        isNewUpdate = true;
                                    }
                                }
                            }
                            else if (versionArr.Length == 4)
                            {
                                int.TryParse(versionArr[0], out majorVersion);
                                int.TryParse(versionArr[1], out minorVersion);
                                int.TryParse(versionArr[2], out ver);
                                int.TryParse(versionArr[3], out revision);
                                Version releaseVersion = null;

                                if (Version.TryParse(r.Version, out releaseVersion) && version.CompareTo(releaseVersion) < 0)
                                {
                                    isNewUpdate = true;
                                }
                            }
                        }

                        if (isNewUpdate)
                        {
                            string releaseMessage = r.Version;
                            releaseMessages.Add(releaseMessage);

                            // A release without Notes still adds its version string.
                            foreach (Notes n in r.Notes ?? new Notes[0])
                            {
                                if (String.Compare(locale, n.Locale, true) == 0)
                                {
                                    foreach (string msg in n.Note)
                                    {
                                        releaseMessage = msg;
                                        releaseMessages.Add(releaseMessage);
                                    }
                                }
                            }
                        }
                        else
                        {
                            return releaseMessages;
                        }
                    }
                }
            }

            return releaseMessages;
        }
        #endregion
        #endregion

    }
}
