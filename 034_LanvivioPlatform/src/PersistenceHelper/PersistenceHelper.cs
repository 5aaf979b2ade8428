/*
 * Routes persistence calls through a PersistenceManager built for the current client name, and
 * keeps a per-user dictionary of persisted files in step with a folder tree. SetConfiguration
 * picks a client name from configuration by platform type and stores it on the current context.
 * GetClientName reads that name back, falling back to the configured default, and
 * GetPersistenceManagerObject builds a new manager from it on each call. Most public methods are
 * one-line wrappers over that manager, so a change of client name takes effect on the next call.
 * GetDictKey, ClearLocalDict and PopulateLocalDict turn file paths under the client folder into
 * dictionary keys and remove or add them recursively.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.PersistenceManager;
using Lanvivio.Platform.ObjectImpl;
using System;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.PersistenceHelper
{
    [Serializable]
    public class PersistenceHelper
    {
        /// <summary>
        /// Holds the manager from the latest GetPersistenceManagerObject call; each call replaces
        /// it, and the wrappers work on their own local reference rather than reading it back.
        /// </summary>
        public static PersistenceManager persistenceManager;

        /// <summary>
        /// Writes straight to Context.currentContext, so a context must exist first; the chosen
        /// name affects only managers built after this call, because GetClientName reads it each
        /// time.
        /// </summary>
        public static void SetConfiguration(PlatfromType platformType)
        {
            string configFolderName = string.Empty;
            configFolderName = BusinessConfiguration.GetConfigurationValue("DefaultClientName");
            switch (platformType)
            {
                case PlatfromType.WSBuilder:
                    configFolderName = BusinessConfiguration.GetConfigurationValue("WSBFolderName");
                    break;
                case PlatfromType.FileSplit:
                    configFolderName = BusinessConfiguration.GetConfigurationValue("FileSplitFolderName");
                    break;
                default:
                    configFolderName = BusinessConfiguration.GetConfigurationValue("");
                    break;
            }

            Context.currentContext.PersistenceClientName = configFolderName;
        }

        /// <summary>
        /// Uses the name stored by SetConfiguration when a context exists and that name is not the
        /// empty string; with no context, or an empty stored name, it falls back to the
        /// DefaultClientName setting.
        /// </summary>
        private static string GetClientName()
        {
            string clientName = string.Empty;
            if (Context.currentContext != null && Context.currentContext.PersistenceClientName != string.Empty)
            {
                clientName = Context.currentContext.PersistenceClientName;
            }
            else
            {
                clientName = BusinessConfiguration.GetConfigurationValue("DefaultClientName");
            }
            return clientName;
        }

        /// <summary>
        /// A fresh manager is built on every call, so each wrapper sees the client name current at
        /// that moment rather than one fixed earlier.
        /// </summary>
        private static PersistenceManager GetPersistenceManagerObject()
        {
            persistenceManager = new PersistenceManager(GetClientName());
            return persistenceManager;
        }

        /// <summary>
        /// Like the other wrappers in this class, it builds a new manager for the current client
        /// and returns that manager's result unchanged.
        /// </summary>
        public static string persistWorkspaceList(object objPersist, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkspaceList(objPersist, userName, folderPath);
        }

        public static object retrieveWorkspaceList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrieveWorkspaceList(userName);
        }

        public static bool IsWorkspaceListPersisted(string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsWorkspaceListPersisted(userName, folderPath);
        }
        public static bool SaveWorkspaceLocally()
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.SaveWorkspaceLocally();
        }
       public static void addIntoDictionary(string userName, string key, string value, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            persistenceManager.addIntoDictionary(userName, key, value, persistedFileName);
        }

        public static bool ClearEntryFromDictionary(string userName, string dirName, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.ClearEntryFromDictionary(userName, dirName, persistedFileName);
        }

        public static bool removeEntryFromDictionary(string userName, string key, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.removeEntryFromDictionary(userName, key, persistedFileName);
        }

        public static bool IsEntryInDictionary(string userName, string key, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsEntryInDictionary(userName, key, persistedFileName);
        }
        public static string GetDictionaryValue(string userName, string key, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetDictionaryValue(userName, key, persistedFileName);
        }
        public static string GetILClientDefaultPathForUser(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetILClientDefaultPathForUser(userName, string.Empty);
        }
        public static string GetFileSplitDefaultPathForUser(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetFileSplitDefaultPathForUser(userName, string.Empty);
        }

        public static void SaveFlagForSavedWorkspaceOrSyncJobs(bool flag, string elementName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            persistenceManager.SaveFlagForSavedWorkspaceOrSyncJobs(flag, elementName);
        }

        /// <summary>
        /// This overload takes the file name, user and folder as separate parts; the two-argument
        /// overload below takes one full file path instead.
        /// </summary>
        public static string persistData(object objPersist, string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistData(objPersist, fileName, userName, userDefinePath, setDefaultPath, folderPath);
        }

        public static string persistWithoutDictionary(object objPersist, string fileName, string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWithoutDictionary(objPersist, fileName, userName);
        }

        public static string persistData(object objPersist, string fullFilePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistData(objPersist, fullFilePath);
        }

        public static object retrievePersistedData(string fileName, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrievePersistedData(fileName, userName, folderPath);
        }

        public static object retrievePersistedData(string fullFilePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrievePersistedData(fullFilePath);
        }

        public static Lanvivio.Common.Utilities.LongPaths.FileInfo getSavedWorkspaceDetailObject(string userName,
            string workspaceID, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.getSavedWorkspaceDetailObject(userName, workspaceID, folderPath);
        }

        public static bool isPersistedDataAvailable(string fileName, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.isPersistedDataAvailable(fileName, userName, folderPath);
        }
        public static bool DeletePersistedData(string fileName, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.DeletePersistedData(fileName, userName, folderPath);
        }

        public static void PersistDownloadOptions(object objectToPersist, string filePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            persistenceManager.PersistDownloadOptions(objectToPersist, filePath);
        }

		#region One click download/upload preferences/settings metadata management
        
		/// <summary>
		/// Turns a persisted file's full path into its dictionary key: the text after the client
		/// name and one separator, with the extension text removed. It returns the empty string
		/// when the path does not contain the client name or when any step throws.
		/// </summary>
		public static string GetDictKey(FileInfo fileInfo)
        {
            string relativeFilePath = string.Empty;

            try
            {
                string clientName = GetClientName();
                if (fileInfo.FullName.Contains(clientName))
                {
                    // For C:\Data\Client\sub\a.xml with client name Client this gives
                    // C:\Data\##\sub\a.xml; ## sits at index 8, so the substring starts at 11 and
                    // yields sub\a.xml, then sub\a once .xml is removed. The +3 skips the two
                    // marker characters and the separator after them.
                    string reletivePath = fileInfo.FullName.Replace(clientName, "##");
                    relativeFilePath = reletivePath.Substring(reletivePath.IndexOf("##") + 3).Replace(fileInfo.Extension, "");
                }
            }
            catch
            {

            }

            return relativeFilePath;

        }

        /// <summary>
        /// Mirrors PopulateLocalDict but removes keys instead of adding them, recursing into each
        /// writable subfolder before handling the files directly in this folder.
        /// </summary>
        public static void ClearLocalDict(DirectoryInfo directoryInfo)
        {
            try
            {
                // Skips the whole subtree when the folder's trimmed, lower-cased name equals the
                // mail-merge temp folder name, which is also compared in lower case.
                if (directoryInfo.Exists && directoryInfo.Name.ToLower().Trim() != CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                {

                    foreach (DirectoryInfo dir in directoryInfo.GetDirectories())
                    {
                        // A subfolder that fails the write-access check is left out together with
                        // everything below it.
                        if (CommonUtilities.HasWriteAccess(dir.FullName))
                        {
                            ClearLocalDict(dir);
                        }
                    }

                    foreach (FileInfo file in directoryInfo.GetFiles())
                    {
                        // Files whose path does not contain the client name are ignored, and a key
                        // equal to the dictionary file name, ignoring case, is never removed.
                        if (file.FullName.Contains(GetClientName()))
                        {
                            string entyInDict = PersistenceHelper.GetDictKey(file);
                            if (!entyInDict.ToLower().Equals(CommonUtilities.GetDictionaryFileName().ToLower()))
                            {
                                // Entries are keyed under the current context's user, so
                                // Context.currentContext and its User must be set; a null there is
                                // caught and logged below.
                                removeEntryFromDictionary(Context.currentContext.User.Name, entyInDict,
                            CommonUtilities.GetDictionaryFileName());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursive call has its own try, so a failure in one subfolder is logged and
                // its siblings are still processed, while a failure in this folder stops the rest
                // of this folder.
                ILCLogging.LogError(ex);
            }
        }
        //this method walks the folder tree and adds an entry in dictionary for each persisted file found

        public static void PopulateLocalDict(DirectoryInfo directoryInfo)
        {
            // Subfolders are populated before this folder's files; each file is added with its key
            // and with its full path as the value, in the dictionary file named by
            // CommonUtilities.GetDictionaryFileName.
            try
            {
                if (directoryInfo.Exists && directoryInfo.Name.ToLower().Trim() != CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                {

                    foreach (DirectoryInfo dir in directoryInfo.GetDirectories())
                    {
                        if (CommonUtilities.HasWriteAccess(dir.FullName))
                        {
                            PopulateLocalDict(dir);
                        }
                    }

                    foreach (FileInfo file in directoryInfo.GetFiles())
                    {
                        if (file.FullName.Contains(GetClientName()))
                        {
                            string entyInDict = PersistenceHelper.GetDictKey(file);
                            if (!entyInDict.ToLower().Equals(CommonUtilities.GetDictionaryFileName().ToLower()))
                            {
                                 addIntoDictionary(Context.currentContext.User.Name, entyInDict, file.FullName,
                            CommonUtilities.GetDictionaryFileName());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a caller gets no signal that some entries
                // were not added.
                ILCLogging.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the temp folder path under the user's FileSplit default path and creates the
        /// folder if it is missing, so a successful call returns a directory that exists.
        /// </summary>
        public static string GetMailMergeTempFolderPath()
        {
            persistenceManager = GetPersistenceManagerObject();
            string clientBasePath = Path.Combine(GetFileSplitDefaultPathForUser(Context.currentContext.User.Name),
                CommonUtilities.GetMailMergeTempFolderPath());
            if (!Directory.Exists(clientBasePath))
            {
                Directory.CreateDirectory(clientBasePath);
            }
            return clientBasePath;
        }
        
        public static object RetrieveDownloadOptions(string filePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.RetrieveDownloadOptions(filePath);
        }
        
        public static string GetAppDataPath(string userName, string fileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetAppDataPath(userName, fileName);
        }

        public static FileInfo[] GetFilesInDirectories(string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetFilesInDirectories(userName, folderPath);
        }
        
        /// <summary>
        /// Lists the files in the distribution-settings folder that the setting type selects, for
        /// the given user.
        /// </summary>
        public static FileInfo[] GetDistributionsSettingList(User user, DistributionSettingType distSettingType)
        {            
            return PersistenceHelper.GetFilesInDirectories(user.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType));
        }

        internal static bool IsWorkingSetListPersisted(string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsWorkingSetListPersisted(userName, folderPath);
        }

        #endregion One click download/upload preferences/settings metadata management

        #region Working Set & Templates

        /// <summary>
        /// Working-set and template lists are checked, persisted and read back through the same
        /// per-call manager as the workspace list.
        /// </summary>
        internal static bool IsWorkspaceTemplateListPersisted(string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsWorkspaceTemplateListPersisted(userName, folderPath);
        }

        internal static object RetrieveWorkingSetList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.RetrieveWorkingSetList(userName);
        }

        internal static string persistWorkingSetList(object workingSets, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkingSetList(workingSets, userName, folderPath);
        }
        internal static string persistWorkspaceTemplateList(object workspaceTemplates, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkspaceTemplateList(workspaceTemplates, userName, folderPath);
        }
        internal static object RetrieveWorkspaceTemplateList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.RetrieveWorkspaceTemplateList(userName);
        }
		
		        #endregion Working Set & Templates
    }
}
