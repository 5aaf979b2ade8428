/*
 * Handles a user's distribution settings, input checks for workspace names, host names and
 * descriptions, analytics, and the retrieval of workspaces, working sets and templates. Most
 * methods forward to SynchronizationManager.Instance, to AnalyticsProviderHelper.Instance, or to a
 * FileSplitCommunicator that is created on first use and kept in the communicator field.
 * Workspace, working-set and template arrays are fetched once and cached in fields, and the
 * Refresh methods overwrite those fields. GetFileSplitMode runs under thisLock and chooses shared
 * or individual file-split storage from the user preferences. Each time the mode changes, it
 * reloads the local dictionary and clears the cached distribution data.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.Analytics;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Lanvivio.Platform.PersistenceHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using CU = Lanvivio.Common.Utilities;
using LPF = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        #region IUser Members

        /// <summary>
        /// Saves a distribution partial through the file-split communicator, always passing false
        /// as the second argument.
        /// </summary>
        public void SaveDistributionPartial(DistributionPartial distributionPartial)
        {
            // The communicator is created lazily here. Every method in this part that reaches the
            // file-split layer repeats this null check before calling GetFileSplitCommunicator.
            if (communicator == null)
                communicator = new FileSplitCommunicator(this);
            communicator.GetFileSplitCommunicator().SaveDistributionPartial(distributionPartial, false);
        }

        /// <summary>
        /// Clears IsDefault on every setting whose Name matches exactly (ordinal, case-sensitive)
        /// and whose type matches. Returns true if at least one setting matched. No other setting
        /// is marked as default here.
        /// </summary>
        public bool ChangeDefaultDistributionSetting(string distSettingName, DistributionSettingType distSettingType)
        {
            bool output = false;
            foreach (IDistributionSetting setting in DistributionSettingList)
            {
                if (setting.Name.Equals(distSettingName) && setting.DistSettingType == distSettingType)
                {
                    setting.IsDefault = false;
                    output = true;
                }
            }
            return output;
        }

        /// <summary>
        /// Passes the export request to the file-split communicator and returns its string result
        /// unchanged.
        /// </summary>
        public string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceId, string folderContentsPath)
        {
            if (communicator == null)
                communicator = new FileSplitCommunicator(this);
            return communicator.GetFileSplitCommunicator().ExportSystemCodes(sysCodesLookupsType, reportFormatType, workspaceId, folderContentsPath);
        }

        /// <summary>
        /// Creates a setting through the communicator, using a generated name when none is given,
        /// and adds it to the user's list.
        /// </summary>
        public IDistributionSetting CreateNewDistributionSetting(string distSettingName, DistributionSettingType distSettingType)
        {
            if (communicator == null)
                communicator = new FileSplitCommunicator(this);

            IFileSplitCommunicator fileSplitCommunicator = communicator.GetFileSplitCommunicator();
            IDistributionSetting setting = null;

            // Only null or "" trigger a generated name. A whitespace-only name is passed on as
            // given.
            if (String.IsNullOrEmpty(distSettingName))
                setting = fileSplitCommunicator.CreateDistributionSetting(
                    getNewNameForDistributionSetting(distSettingType), distSettingType);
            else
                setting = fileSplitCommunicator.CreateDistributionSetting(
                    distSettingName, distSettingType);

            // Adds to the backing field rather than the DistributionSettingList property. The
            // generated name was computed before this add, so the new setting does not count
            // toward its own number.
            distributionSettingList.Add(setting);

            return setting;
        }

        /// <summary>
        /// Appends the next free number for the type to a fixed prefix. If the highest existing
        /// number is 2, the result is "My ValueSet #3".
        /// </summary>
        private string getNewNameForDistributionSetting(DistributionSettingType distSettingType)
        {
            string name = "My ValueSet #";
            string number = getNextNumberForDistributionSetting(distSettingType).ToString();
            return string.Concat(name, number);
        }

        /// <summary>
        /// Returns one more than the highest number found after the last '#' in DisplayName among
        /// settings of the given type. Returns 1 when the user has no setting of that type.
        /// </summary>
        private int getNextNumberForDistributionSetting(DistributionSettingType distSettingType)
        {
            int currentNumber = 1;

            int nextNumber = 1;

            // When the list is empty or has no setting of this type, the scan and the increment
            // are both skipped, so the result is 1.
            if (DistributionSettingList.Count > 0 && IsContainsDistributionSettingOfType(distSettingType))
            {
                foreach (IDistributionSetting item in DistributionSettingList)
                {
                    // Reads DisplayName, not Name. Null entries and names without '#' are skipped.
                    if (item != null && item.DisplayName.Contains("#") && item.DistSettingType == distSettingType)
                    {
                        // Takes the text after the last '#'. For example, "My ValueSet #12" gives
                        // "12", "A#b#4" gives "4", and "My ValueSet #" gives "".
                        string numberStr = item.DisplayName.Substring(item.DisplayName.LastIndexOf("#") + 1);

                        if (IsInteger(numberStr))
                        {
                            currentNumber = Int32.Parse(numberStr);

                            // Keeps the running maximum. nextNumber starts at 1, so numbers of 1
                            // or lower never lower it.
                            if (nextNumber < currentNumber)
                                nextNumber = currentNumber;
                        }
                    }
                }

                // The increment runs once after the loop even if no name parsed. With Omhq
                // settings "#3" and "#7" the result is 8. With Omhq settings that carry no number,
                // the result is 2.
                nextNumber++;
            }

            return nextNumber;
        }

        /// <summary>
        /// Returns false when Convert.ToInt32 throws, as it does with a FormatException for "" or
        /// "abc" and an OverflowException for values outside Int32. A null string converts to 0 and
        /// so counts as an integer. Int32.Parse uses the same rules, so the parse after this check
        /// does not throw.
        /// </summary>
        public static bool IsInteger(string theValue)
        {
            try
            {
                Convert.ToInt32(theValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first flagged default setting of the matching type. If there is none, it
        /// asks the communicator to create a default.
        /// </summary>
        public IDistributionSetting GetDefaultSetting(DistributionType distributionType)
        {
            IDistributionSetting[] settingsList = null;

            // OMHQ maps to the Omhq setting type. Every other DistributionType maps to Ls2.
            if (distributionType == DistributionType.OMHQ)
                settingsList = GetDistributionsSettingList(DistributionSettingType.Omhq, true, false);
            else
                settingsList = GetDistributionsSettingList(DistributionSettingType.Ls2, true, false);

            if (settingsList != null && settingsList.Length > 0)
            {
                // The first setting with IsDefault set wins, in list order.
                foreach (IDistributionSetting setting in settingsList)
                    if (setting.IsDefault)
                        return setting;
            }

            // Fallback when no default exists. The created setting is returned but not added to
            // DistributionSettingList here.
            if (communicator == null)
                communicator = new FileSplitCommunicator(this);

            IFileSplitCommunicator fileSplitCommunicator = communicator.GetFileSplitCommunicator();

            if (distributionType == DistributionType.OMHQ)
                return fileSplitCommunicator.CreateDefaultDistributionSetting(DistributionSettingType.Omhq);
            else
                return fileSplitCommunicator.CreateDefaultDistributionSetting(DistributionSettingType.Ls2);
        }

        /// <summary>
        /// Leaves name validation to the file-split layer and returns its response as is.
        /// </summary>
        public WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType settingType)
        {
            if (communicator == null)
                communicator = new FileSplitCommunicator(this);
            return communicator.GetFileSplitCommunicator().ValidateDistributionSettingName(newSettingName, oldSettingName, settingType);
        }

        /// <summary>
        /// Starts with Success and only downgrades it. A null or empty description passes. A
        /// backslash, '&lt;' or '&gt;' anywhere fails with IL_2_9_12.
        /// </summary>
        public WSBResponse ValidateWorkspaceDescription(string description)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            if (!string.IsNullOrEmpty(description))
            {
                if (description.Contains(@"\") || description.Contains("<") || description.Contains(">")
                    )
                {
                    wsbResponse.MainResponse = Response.Failure;
                    wsbResponse.ErrorCode = "IL_2_9_12";
                }
            }
            return wsbResponse;
        }

        /// <summary>
        /// Checks run in order, and the first failure sets the code. Null, "//", a backslash,
        /// '&lt;', '&gt;', an empty string or whitespace-only text give IL_2_9_8. Over 100
        /// characters gives IL_2_9_9.
        /// </summary>
        public WSBResponse ValidateWorkspaceName(string workspaceName)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            if (workspaceName == null)
            {
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_8";
            }
            else if (workspaceName.Contains("//") || workspaceName.Contains(@"\") || workspaceName.Contains("<") || workspaceName.Contains(">")
                || String.IsNullOrEmpty(workspaceName))
            {
                // Reached for "//", a backslash, '<', '>' or "". A single '/' does not trip this
                // check.
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_8";
            }
            else if (workspaceName.Trim() == string.Empty)
            {
                // Catches names made only of whitespace, such as "   ", which are not empty and so
                // pass the check above.
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_8";
            }
            else if (workspaceName.Length > 100)
            {
                // Length is measured before trimming. A 100-character name passes, while 101
                // characters fail with IL_2_9_9, a code separate from the format errors.
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_9";
            }

            return wsbResponse;
        }

        /// <summary>
        /// Same order of checks as ValidateWorkspaceName, but format failures use IL_2_9_10 and the
        /// length limit is 49.
        /// </summary>
        public WSBResponse ValidateHostName(string hostName)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            if (hostName == null)
            {
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_10";
            }
            else if (hostName.Contains("//") || hostName.Contains(@"\") || hostName.Contains("<") || hostName.Contains(">")
                || String.IsNullOrEmpty(hostName))
            {
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_10";
            }
            else if (hostName.Trim() == string.Empty)
            {
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_10";
            }
            else if (hostName.Length > 49)
            {
                // A 49-character host name passes, while 50 characters fail with IL_2_9_11.
                wsbResponse.MainResponse = Response.Failure;
                wsbResponse.ErrorCode = "IL_2_9_11";
            }

            return wsbResponse;
        }

        public Country[] GetAllSupportedCountries()
        {
            return SynchronizationManager.Instance.GetAllSupportedCountries();
        }

        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            return SynchronizationManager.Instance.GetAllSupportedChallengeQuestions();
        }

        /// <summary>
        /// Refreshes the session and returns true. The result is false only if the refresh throws,
        /// in which case nothing is returned.
        /// </summary>
        public bool PreCallCheck()
        {
            SynchronizationManager.Instance.RefreshUserSession();
            return true;
        }

        public UserProfileData GetMyUserProfileData()
        {
            return SynchronizationManager.Instance.GetMyUserProfileData();
        }

        public IWorkspace[] GetILCWorkspaces(IWorkspace workspaceToInclude)
        {
            return SynchronizationManager.Instance.GetILCWorkspaces(this, workspaceToInclude);
        }

        /// <summary>
        /// Stores the caller's collection reference as is, so later changes the caller makes to
        /// that collection are visible here.
        /// </summary>
        public void SetDomainExclusion(ICollection<string> domains)
        {
            excludedDomains = domains;
        }

        public void SetRoleExclusion(ICollection<WorkspaceUserRoleType> roles)
        {
            excludedRoles = roles;
        }

        public void SetAdminSettings(AdminSettings adminSettings)
        {
            userManagementSettings = adminSettings;
        }

        /// <summary>
        /// Logs a start and an end line stamped with DateTime.Now around the lookup, then returns
        /// the synchronization manager's list.
        /// </summary>
        public List<WorkspaceUserDetails> GetUserDetails(params string[] emailIds)
        {
            ILCLogging.HandleLogging("GetUserDetails at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            List<WorkspaceUserDetails> userDetails = SynchronizationManager.Instance.getUserDetails(emailIds);
            ILCLogging.HandleLogging("GetUserDetails at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            return userDetails;
        }

        /// <summary>
        /// Same as the overload above, but forwards the allUserDetails flag.
        /// </summary>
        public List<WorkspaceUserDetails> GetUserDetails(bool allUserDetails, params string[] emailIds)
        {
            ILCLogging.HandleLogging("GetUserDetails at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            List<WorkspaceUserDetails> userDetails = SynchronizationManager.Instance.getUserDetails(allUserDetails, emailIds);
            ILCLogging.HandleLogging("GetUserDetails at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            return userDetails;
        }

        /// <summary>
        /// The first non-null result is cached in dealGroupDMSUsers. Later calls return that
        /// dictionary whatever dealGroupId and role they pass. A null result is fetched again on
        /// the next call.
        /// </summary>
        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            ILCLogging.HandleLogging("GetDealGroupUsers at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            if (dealGroupDMSUsers == null)
                dealGroupDMSUsers = SynchronizationManager.Instance.GetDealGroupUsers(dealGroupId, role);
            ILCLogging.HandleLogging("GetDealGroupUsers at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            return dealGroupDMSUsers;
        }

        /// <summary>
        /// dmsTransferStatus is read for the entry log before the update, so it must not be null.
        /// </summary>
        public WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            ILCLogging.LogEnter(dmsTransferStatus.DealId, dmsTransferStatus.DealGroupId,
                    dmsTransferStatus.Version, dmsTransferStatus.TransferStatusId,
                    dmsTransferStatus.TransferStatus, dmsTransferStatus.Error);

            WSBResponse resp = SynchronizationManager.Instance.UpdateDMSTransferStatus(dmsTransferStatus);

            ILCLogging.LogExit();
            return resp;
        }

        /// <summary>
        /// Forwards the list to the synchronization manager and returns the list it gives back,
        /// with timed log lines around the call.
        /// </summary>
        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {
            ILCLogging.HandleLogging("CreateGudUsers at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            List<WorkspaceUserDetails> userDetails = SynchronizationManager.Instance.CreateGudUsers(workspaceUserDetails);
            ILCLogging.HandleLogging("CreateGudUsers at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            return userDetails;
        }

        public string GetUserId()
        {
            return getUserID();
        }

        /// <summary>
        /// Hands the proxy to the analytics helper singleton, so it affects analytics for the whole
        /// process, not just this user.
        /// </summary>
        public void SetProxyForAnalytics(WebProxy proxy)
        {
            AnalyticsProviderHelper.Instance.SetProxy(proxy);
        }

        /// <summary>
        /// The profile data is sent to the server only when a user ID is present and the configured
        /// ClientName is "meltevel", ignoring case. The analytics profile and online mode are set in
        /// every case, even with an empty ID. A missing ClientName value would make ToLower throw.
        /// </summary>
        public void StartAnalytics()
        {
            if (!String.IsNullOrEmpty(this.GetUserId()))
            {
                if (BusinessConfiguration.GetConfigurationValue("ClientName").ToLower() == "meltevel")
                {
                    SynchronizationManager.Instance.SetUserProfileData(this);
                }
            }

            // Runs whether or not the profile was sent above, then turns offline mode off.
            // StopAnalytics turns it back on.
            AnalyticsProviderHelper.Instance.SetUserProfile(this.GetUserId(), this.Name, this.OrganizationId);
            AnalyticsProviderHelper.Instance.SetOfflineMode(false);
        }

        public void StopAnalytics()
        {
            AnalyticsProviderHelper.Instance.SetOfflineMode(true);
        }

        /// <summary>
        /// Two overloads differ only in the event enum type. Both forward to the helper unchanged.
        /// </summary>
        public void TrackAnalytics(AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties)
        {
            AnalyticsProviderHelper.Instance.TrackAnalytics(eventType, properties);
        }

        public void TrackAnalytics(AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties)
        {
            AnalyticsProviderHelper.Instance.TrackAnalytics(eventType, properties);
        }

        /// <summary>
        /// Forwards to the synchronization manager and returns the next item it reports for the
        /// given file types.
        /// </summary>
        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            return SynchronizationManager.Instance.GetNextFileForPDFConversion(fileTypesToProcess);
        }

        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            return SynchronizationManager.Instance.WriteConvertedPDFFileToServer(contentWriterItem);
        }

        #endregion IUser Members

        /// <summary>
        /// Works out the file-split mode from the user preferences. On a change of mode, or on the
        /// first call, it moves the local dictionary to the matching folder and clears cached
        /// distribution data.
        /// </summary>
        private FileSplitModeType GetFileSplitMode()
        {
            // The lock is taken with Monitor.Enter, and the matching Exit runs in a finally block,
            // so thisLock is released even if anything in between throws.
            Monitor.Enter(thisLock);
            try
            {
            // Preferences are read and the persistence configuration is set to FileSplit on every
            // call, even when the mode does not change.
            UserPreferences userPreferences = this.RetrieveUserOption();
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);

            // Shared mode needs the flag on and a non-empty path. Anything else falls through to
            // the individual branch at the end.
            if (userPreferences != null && userPreferences.General != null && userPreferences.General.FileSplitSharedModeOn
                && !String.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
            {
                LPF.DirectoryInfo sharedModePath = new LPF.DirectoryInfo(userPreferences.General.FileSplitSharedModePath);

                // Only the root of the path (its drive or share) is checked for existence, not the
                // folder itself.
                if (sharedModePath.Root.Exists)
                {
                    if (CommonUtilities.HasWriteAccess(userPreferences.General.FileSplitSharedModePath))
                    {
                        // The switch work below runs only on a change to Shared or on the first
                        // call. A call that is already Shared does nothing more.
                        if (fileSplitMode == null || fileSplitMode != FileSplitModeType.Shared)
                        {
                            fileSplitMode = FileSplitModeType.Shared;
                            // The shared path is recorded only here and is left unchanged when the
                            // mode goes back to Individual.
                            fileSplitSharedModePath = userPreferences.General.FileSplitSharedModePath;

                            // The old dictionary (the user's default folder) is cleared before the
                            // shared one is loaded. The partial cache and the settings list are
                            // then emptied so they reload from the new store.
                            PersistenceHelper.PersistenceHelper.ClearLocalDict(new LPF.DirectoryInfo(PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name)));
                            PersistenceHelper.PersistenceHelper.PopulateLocalDict(sharedModePath);
                            RemoveDistributionPartialCache();

                            DistributionSettingList.Clear();
                            MarkDirty();
                        }
                    }
                    else
                    {
                        // The root exists but the path is not writable, so storage falls back to
                        // Individual. The shared dictionary is cleared and the default folder is
                        // loaded.
                        if (fileSplitMode == null || fileSplitMode != FileSplitModeType.Individual)
                        {
                            fileSplitMode = FileSplitModeType.Individual;

                            PersistenceHelper.PersistenceHelper.ClearLocalDict(sharedModePath);
                            PersistenceHelper.PersistenceHelper.PopulateLocalDict(new LPF.DirectoryInfo(PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name)));
                            RemoveDistributionPartialCache();

                            DistributionSettingList.Clear();
                            MarkDirty();
                        }
                    }
                }
                else
                {
                    // The root is missing, so the shared dictionary cannot be cleared as a whole.
                    // Only this user's entry is removed from the dictionary file named for the
                    // shared path.
                    if (fileSplitMode == null || fileSplitMode != FileSplitModeType.Individual)
                    {
                        fileSplitMode = FileSplitModeType.Individual;

                        PersistenceHelper.PersistenceHelper.ClearEntryFromDictionary(
                            name,
                            sharedModePath.FullName,
                            CommonUtilities.GetDictionaryFileName());

                        PersistenceHelper.PersistenceHelper.PopulateLocalDict(new LPF.DirectoryInfo(PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name)));
                        RemoveDistributionPartialCache();

                        DistributionSettingList.Clear();
                        MarkDirty();
                    }
                }
            }
            else
            {
                // The flag is off or the path is empty, so the mode becomes Individual.
                if (fileSplitMode == null || fileSplitMode != FileSplitModeType.Individual)
                {
                    fileSplitMode = FileSplitModeType.Individual;

                    // A shared path left in the preferences while the flag is off has its
                    // dictionary cleared before the default folder is loaded.
                    if (userPreferences != null && userPreferences.General != null && !userPreferences.General.FileSplitSharedModeOn
                        && !String.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
                    {
                        PersistenceHelper.PersistenceHelper.ClearLocalDict(new LPF.DirectoryInfo(userPreferences.General.FileSplitSharedModePath));
                    }
                    PersistenceHelper.PersistenceHelper.PopulateLocalDict(new LPF.DirectoryInfo(PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name)));
                    RemoveDistributionPartialCache();
                    DistributionSettingList.Clear();
                    MarkDirty();
                }
            }
            }
            finally
            {
                Monitor.Exit(thisLock);
            }

            // Value is never null here, because every path through the locked block either finds a
            // mode already set or assigns one.
            return fileSplitMode.Value;
        }

        /// <summary>
        /// Loads and caches workspaceList if needed, then returns only the workspaces whose ILname
        /// matches this machine's name.
        /// </summary>
        public IWorkspace[] GetBackups()
        {
            List<AbstractWorkspace> tempBackups = new List<AbstractWorkspace>();
            ILCLogging.HandleLogging("Getting Workspace List at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            if (workspaceList == null)
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            foreach (AbstractWorkspace w in workspaceList)
            {
                // Both sides are lowered, so "HOST1" matches a machine named "host1".
                if (w.ILname.ToLower().Equals(Environment.MachineName.ToLower()))
                {
                    tempBackups.Add(w);
                }
            }

            return	tempBackups.ToArray();
        }

        /// <summary>
        /// MarkDirty follows a successful create. If the call throws, the object is not marked.
        /// </summary>
        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            IWorkspace output = SynchronizationManager.Instance.CreateWorkspace(templateId, workspaceName, hostName);
            MarkDirty();
            return output;
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId)
        {
            IWorkspace output = SynchronizationManager.Instance.CreateWorkspace(templateId, workspaceName, hostName, description, cusipId);
            MarkDirty();
            return output;
        }

        /// <summary>
        /// The workspace is passed as an AbstractWorkspace. Any other implementation reaches the
        /// manager as null.
        /// </summary>
        public bool UpdateWorkspaceSettings(IWorkspace workspace)
        {
            return SynchronizationManager.Instance.UpdateWorkspaceSettings(workspace as AbstractWorkspace);
        }

        /// <summary>
        /// Returns false without saving when the workspace is null or both texts are empty.
        /// Otherwise both fields are overwritten before saving.
        /// </summary>
        public bool UpdateWorkspaceSettings(IWorkspace workspace, string description, string cusip)
        {
            if (workspace != null)
            {
                // If either value is given, both are written, so description "X" with a null cusip
                // sets CusipId to null.
                if (!string.IsNullOrEmpty(description) || !string.IsNullOrEmpty(cusip))
                {
                    (workspace as AbstractWorkspace).Description = description;
                    (workspace as AbstractWorkspace).CusipId = cusip;
                    return this.UpdateWorkspaceSettings(workspace);
                }
            }
            return false;
        }

        /// <summary>
        /// Shares the workingSets cache with GetUsersRootItems and RefreshUsersRootItems, not the
        /// workingSetList cache used by GetWorkingSetList.
        /// </summary>
        public IWorkingSet[] GetExchangeWorkingSets()
        {
            ILCLogging.HandleLogging("GetUsersRootItems at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            if (workingSets == null)
                workingSets = SynchronizationManager.Instance.GetWorkingSets(this);
            ILCLogging.HandleLogging("GetUsersRootItems at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            if (workingSets != null)
                return workingSets;
            return null;
        }

        /// <summary>
        /// Combines working sets, then workspaces, then templates into one array. Each group is
        /// fetched only if its cache field is still null.
        /// </summary>
        public IBusinessObject[] GetUsersRootItems()
        {
            ILCLogging.HandleLogging("GetUsersRootItems at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            List<AbstractBusinessObject> usersRootItems = new List<AbstractBusinessObject>();

            if (workingSets == null)
                workingSets = SynchronizationManager.Instance.GetWorkingSets(this);
            if (workingSets != null && workingSets.Length > 0)
            {
                foreach (AbstractWorkingSet ws in workingSets)
                    usersRootItems.Add(ws);
            }

            if (workspaceList == null)
                workspaceList = SynchronizationManager.Instance.getWorkspaces(this);
            if (workspaceList != null && workspaceList.Length > 0)
            {
                foreach (AbstractWorkspace wsi in workspaceList)
                    usersRootItems.Add(wsi);
            }

            if (workspaceTemplates == null)
                workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
            if (workspaceTemplates != null && workspaceTemplates.Length > 0)
            {
                foreach (WorkspaceTemplate wt in workspaceTemplates)
                    usersRootItems.Add(wt as AbstractBusinessObject);
            }
            ILCLogging.HandleLogging("GetUsersRootItems at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            // usersRootItems is never null here, so an array is always returned, possibly empty.
            if (usersRootItems != null)
                return usersRootItems.ToArray();
            return null;
        }

        /// <summary>
        /// Same combined result as GetUsersRootItems, but all three groups are fetched again and
        /// replace their cache fields.
        /// </summary>
        public IBusinessObject[] RefreshUsersRootItems()
        {
            ILCLogging.HandleLogging("GetUsersRootItems at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            List<AbstractBusinessObject> usersRootItems = new List<AbstractBusinessObject>();

            // After this line workingSets and workingSetList hold the same array.
            workingSets = RefreshWorkingSetList();

            if (workingSets != null && workingSets.Length > 0)
            {
                foreach (AbstractWorkingSet ws in workingSets)
                    usersRootItems.Add(ws);
            }

            // The result of RefreshWorkspaceList replaces workspaceList, so later GetBackups and
            // GetUsersRootItems calls use it.
            workspaceList = RefreshWorkspaceList();

            if (workspaceList != null && workspaceList.Length > 0)
            {
                foreach (AbstractWorkspace wsi in workspaceList)
                    usersRootItems.Add(wsi);
            }

            workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
            if (workspaceTemplates != null && workspaceTemplates.Length > 0)
            {
                foreach (WorkspaceTemplate wt in workspaceTemplates)
                    usersRootItems.Add(wt as AbstractBusinessObject);
            }
            ILCLogging.HandleLogging("GetUsersRootItems at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            if (usersRootItems != null)
                return usersRootItems.ToArray();
            return null;
        }

        /// <summary>
        /// Caches the first result in workingSetList, which only RefreshWorkingSetList and this
        /// method fill. Only the end of the lookup is logged.
        /// </summary>
        public IWorkingSet[] GetWorkingSetList()
        {
            if (workingSetList == null)
                workingSetList = SynchronizationManager.Instance.GetWorkingSets(this);
            ILCLogging.HandleLogging("Getting working set List at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            return workingSetList;
        }

        /// <summary>
        /// Always fetches again and overwrites workingSetList, whatever it held before.
        /// </summary>
        public IWorkingSet[] RefreshWorkingSetList()
        {
            ILCLogging.HandleLogging("Refresh Working Set List at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            workingSetList = SynchronizationManager.Instance.GetWorkingSets(this);
            ILCLogging.HandleLogging("Refresh Working Set List  at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            return workingSetList;
        }

        /// <summary>
        /// Always fetches the templates again and overwrites workspaceTemplates, which
        /// GetUsersRootItems then reuses.
        /// </summary>
        public IWorkspaceTemplate[] RefreshTemplateList()
        {
            ILCLogging.HandleLogging("Refresh Template  List at platform started at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);
            workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
            ILCLogging.HandleLogging("Refresh template List  at platform end at: " + DateTime.Now, LogMessageType.INFO, LogMessagePriority.NORMAL);

            return workspaceTemplates;
        }
    }
}
