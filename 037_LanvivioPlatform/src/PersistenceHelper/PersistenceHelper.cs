/*
 * Static front end over PersistenceManager that saves, reads, deletes and indexes per-user data
 * files. SetConfiguration picks a client name from configuration by platform type and stores it on
 * the current context. Every operation then builds a fresh PersistenceManager through
 * GetPersistenceManagerObject, which reads that name through GetClientName, so a configuration
 * change applies from the next call onward. The WithRetry variants wrap single calls in three
 * timed attempts. ClearLocalDict and PopulateLocalDict walk a folder tree and remove or add
 * dictionary entries, using keys that GetDictKey builds from the part of each file's path that
 * follows the client name.
 */
using System;
using System.Web;
using System.Threading;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.PersistenceManager;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.PersistenceHelper
{
    [Serializable]
    public class PersistenceHelper
    {
        /// <summary>
        /// Holds the manager made by the most recent GetPersistenceManagerObject call; it is
        /// replaced on every call and, being static, is shared by all callers and threads.
        /// </summary>
        public static PersistenceManager persistenceManager;

        /// <summary>
        /// Requires Context.currentContext to be set, since the chosen name is written to it
        /// without a null check; GetClientName reads it back for every later manager.
        /// </summary>
        public static void SetConfiguration(PlatfromType platformType)
        {
            string clientName = string.Empty;
            clientName = BusinessConfiguration.GetConfigurationValue("DefaultClientName");

            switch (platformType)
            {
                case PlatfromType.ILCLIENT:
                    clientName = BusinessConfiguration.GetConfigurationValue("WSBFolderName");
                    break;
                case PlatfromType.FileSplit:
                    clientName = BusinessConfiguration.GetConfigurationValue("FileSplitFolderName");
                    break;
                default:
                    clientName = BusinessConfiguration.GetConfigurationValue("");
                    break;
            }

            Context.currentContext.PersistenceClientName = clientName;

        }

        /// <summary>
        /// Falls back to the DefaultClientName setting when there is no current context or its
        /// stored name equals the empty string.
        /// </summary>
        private static string GetClientName()
        {
            string clientName = string.Empty;
            if (Context.currentContext != null && Context.currentContext.PersistenceClientName != string.Empty)
                clientName = Context.currentContext.PersistenceClientName;
            else
                clientName = BusinessConfiguration.GetConfigurationValue("DefaultClientName");
            return clientName;
        }

        /// <summary>
        /// Builds a new manager on each call from the current client name, so a SetConfiguration
        /// call is seen by the next operation; overwriting the static field is a side effect.
        /// </summary>
        private static PersistenceManager GetPersistenceManagerObject()
        {
            persistenceManager = new PersistenceManager(GetClientName());
            return persistenceManager;
        }

        /// <summary>
        /// Each wrapper from here on builds a fresh manager and forwards its arguments unchanged,
        /// returning whatever the manager returns.
        /// </summary>
        public static string persistWorkspaceList(object objPersist, string userName,String folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkspaceList(objPersist, userName, folderPath);
        }

        public static object retrieveWorkspaceList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrieveWorkspaceList(userName);
        }

        public static bool IsWorkspaceListPersisted(string userName, String folderPath)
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
            persistenceManager.addIntoDictionary(userName,key,value, persistedFileName);
        }

        public static bool ClearEntryFromDictionary(string userName, string dirName,string persistedFileName)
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
            return persistenceManager.IsEntryInDictionary(userName,key, persistedFileName);
        }

        public static string GetDictionaryValue(string userName, string key, string persistedFileName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetDictionaryValue(userName,key, persistedFileName);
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

        public static string GetPersistencePath(string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.GetPersistencePath(fileName, userName, userDefinePath, setDefaultPath, folderPath);
        }

        public static string persistData(object objPersist, string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistData(objPersist, fileName, userName, userDefinePath, setDefaultPath, folderPath);
        }

        public static string persistDataWithRetry(object objPersist, string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            // Makes three attempts: the first runs at once, the second after 1 s and the third
            // after 2 s (i * 1000 ms), so at most 3 s is spent waiting. Each failure is reported
            // through ILCException.HandleException before the next try.
            int retryCount = 3;
            Exception LatestException = null;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    if (i > 0)
                        System.Threading.Thread.Sleep(i * 1000);
                    // A success returns from inside the loop, so any remaining attempts are
                    // skipped.
                    return persistData(objPersist, fileName, userName, userDefinePath, setDefaultPath, folderPath);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    LatestException = e;
                    continue;
                }
            }
            // Reached only after all three attempts threw, so LatestException holds the last
            // failure and is rethrown to the caller.
            throw LatestException;
        }

        /// <summary>
        /// Makes the same manager call as persistData(object, string) below; both use the manager's
        /// path-based overload.
        /// </summary>
        public static string PersistDataObjectWithPath(object objPersist, string filePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistData(objPersist, filePath);
        }

        public static string persistWithoutDictionary(object objPersist, string fileName, string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWithoutDictionary(objPersist, fileName, userName);
        }

        public static string persistData(object objPersist, string fullFilePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistData( objPersist, fullFilePath);
        }

        /// <summary>
        /// Uses the same three-attempt schedule as the overload above, for a full file path.
        /// </summary>
        public static string persistDataWithRetry(object objPersist, string fullFilePath)
        {
            int retryCount = 3;
            Exception LatestException = null;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    if (i > 0)
                        System.Threading.Thread.Sleep(i * 1000);
                    return persistData(objPersist, fullFilePath);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    LatestException = e;
                    continue;
                }
            }
            throw LatestException;
        }

        public static object retrievePersistedData(string fileName, string userName, string folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrievePersistedData(fileName, userName, folderPath);
        }

        /// <summary>
        /// Uses the same retry schedule as persistDataWithRetry; the first successful read is
        /// returned at once.
        /// </summary>
        public static object retrievePersistedDataWithRetry(string fileName, string userName, string folderPath)
        {
            int retryCount = 3;
            Exception LatestException = null;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    if (i > 0)
                        System.Threading.Thread.Sleep(i * 1000);
                    return retrievePersistedData(fileName, userName, folderPath);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    LatestException = e;
                    continue;
                }
            }
            throw LatestException;
        }

        public static object retrievePersistedData(string fullFilePath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.retrievePersistedData(fullFilePath);
        }

        /// <summary>
        /// Uses the same retry schedule, for a full file path.
        /// </summary>
        public static object retrievePersistedDataWithRetry(string fullFilePath)
        {
            int retryCount = 3;
            Exception LatestException = null;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    if (i > 0)
                        System.Threading.Thread.Sleep(i * 1000);
                    return retrievePersistedData(fullFilePath);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    LatestException = e;
                    continue;
                }
            }
            throw LatestException;
        }

        public static FileInfo getSavedWorkspaceDetailObject(string userName, string workspaceID, string folderPath)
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

        public static string GetDictKey(FileInfo fileInfo)
        {
            string dictKey = string.Empty;

            // Any exception, such as one from a null fileInfo, is swallowed and the empty key is
            // returned.
            try
            {
                string clientName = GetClientName();
                if (fileInfo.FullName.Contains(clientName))
                {
                    string path = fileInfo.FullName.Replace(clientName, "##");
                    // Replace removes every occurrence of the extension text in the path, not only
                    // the trailing one.
                    dictKey = path.Substring(path.IndexOf("##") + 3).Replace(fileInfo.Extension, "");
                }
            }
            catch
            { }

            return dictKey;
        }

        /// <summary>
        /// Recursively removes the dictionary entry of each matching file in this tree under the
        /// current user's name. A missing context or user ends in a logged error rather than a
        /// thrown one.
        /// </summary>
        public static void ClearLocalDict(DirectoryInfo directoryInfo)
        {
            try
            {
                // Skips a folder whose trimmed, lower-cased name equals the mail merge temp folder
                // name, and with it that folder's whole subtree.
                if (directoryInfo.Exists && directoryInfo.Name.ToLower().Trim() != CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                {
                    // Subfolders without write access are not visited. Each recursive call has its
                    // own try, so a failing subfolder is logged and its siblings are still
                    // processed.
                    foreach (DirectoryInfo subDir in directoryInfo.GetDirectories())
                        if (CommonUtilities.HasWriteAccess(subDir.FullName)) //NOTE : Added to avoid UN-AUTHRIZED
                            ClearLocalDict(subDir);

                    foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                    {
                        // Only files whose full path contains the client name get a key. The
                        // dictionary file's own key is compared case-insensitively and left out,
                        // so its entry is never touched.
                        if (fileInfo.FullName.Contains(GetClientName()))
                        {
                            string key = GetDictKey(fileInfo);
                            if (!key.ToLower().Equals(CommonUtilities.GetDictionaryFileName().ToLower()))
                            {
                                PersistenceHelper.removeEntryFromDictionary(Context.currentContext.User.Name, key, CommonUtilities.GetDictionaryFileName());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so a caller cannot tell a partial walk
                // from a complete one.
                ILCLogging.LogError(ex);
            }
        }

        /// <summary>
        /// Mirror of ClearLocalDict with the same skips and recursion, but it adds each key with
        /// the file's full path as its value.
        /// </summary>
        public static void PopulateLocalDict(DirectoryInfo directoryInfo)
        {
            try
            {
                if (directoryInfo.Exists && directoryInfo.Name.ToLower().Trim() != CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                {
                    foreach (DirectoryInfo subDir in directoryInfo.GetDirectories())
                        if (CommonUtilities.HasWriteAccess(subDir.FullName)) //NOTE : Added to avoid UN-AUTHRIZED
                            PopulateLocalDict(subDir);

                    foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                    {
                        // The client name is read again for each file, so it follows the current
                        // context during the walk.
                        if (fileInfo.FullName.Contains(GetClientName()))
                        {
                            string key = GetDictKey(fileInfo);
                            if (!key.ToLower().Equals(CommonUtilities.GetDictionaryFileName().ToLower()))
                            {
                                PersistenceHelper.addIntoDictionary(Context.currentContext.User.Name, key, fileInfo.FullName, CommonUtilities.GetDictionaryFileName());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCLogging.LogError(ex);
            }
        }

        /// <summary>
        /// Also refreshes the static manager field before building the path. The folder is the mail
        /// merge temp name under the user's File Split default path and is created when absent, so
        /// it exists when the path is returned.
        /// </summary>
        public static string GetMailMergeTempFolderPath()
        {
            persistenceManager = GetPersistenceManagerObject();

            string mailMergeTempFolder = Path.Combine(PersistenceHelper.GetFileSplitDefaultPathForUser(Context.currentContext.User.Name), CommonUtilities.GetMailMergeTempFolderPath());

            if (!Directory.Exists(mailMergeTempFolder))
            {
                Directory.CreateDirectory(mailMergeTempFolder);
            }
            return mailMergeTempFolder;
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
        /// Lists files in the distribution settings folder that CommonUtilities resolves for the
        /// given setting type, under the user's name.
        /// </summary>
        public static FileInfo[] GetDistributionsSettingList(User user, DistributionSettingType distSettingType)
        {
            return GetFilesInDirectories(user.Name, CommonUtilities.GetFSdistSettingFolderPath(distSettingType));
        }  

        /// <summary>
        /// The internal working-set and workspace-template calls below use the same fresh-manager
        /// forwarding.
        /// </summary>
        internal static bool IsWorkingSetListPersisted(string userName, String folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsWorkingSetListPersisted(userName, folderPath);
        }

        internal static bool IsWorkspaceTemplateListPersisted(string userName, String folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.IsWorkspaceTemplateListPersisted(userName, folderPath);
        }

        internal static object RetrieveWorkingSetList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.RetrieveWorkingSetList(userName);
        }

        internal static string persistWorkingSetList(object workingSets, string userName, String folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkingSetList(workingSets, userName, folderPath);
        }

        internal static string persistWorkspaceTemplateList(object workspaceTemplates, string userName, String folderPath)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.persistWorkspaceTemplateList(workspaceTemplates, userName, folderPath);
        }

        internal static object RetrieveWorkspaceTemplateList(string userName)
        {
            PersistenceManager persistenceManager = GetPersistenceManagerObject();
            return persistenceManager.RetrieveWorkspaceTemplateList(userName);
        }

        /// <summary>
        /// Saves under the user's default location (no user-defined path, no folder).
        /// </summary>
        public static string persistData(object objPersist, string fileName, string userName)
        {
            return persistData(objPersist, fileName, userName, "", false, "");
        }

        /// <summary>
        /// Saves in the given storage location (the user-defined path), as PersistenceManager does
        /// for the pending analytics events when WSB_Storage_Path is set.
        /// </summary>
        public static string persistData(object objPersist, string fileName, string userName, string customLocation)
        {
            return persistData(objPersist, fileName, userName, customLocation, false, "");
        }

        /// <summary>
        /// This overload and DeletePersistedData below pass an empty folder path to their
        /// three-argument forms.
        /// </summary>
        public static object retrievePersistedData(string fileName, string userName)
        {
            return retrievePersistedData(fileName, userName, "");
        }

        public static bool DeletePersistedData(string fileName, string userName)
        {
            return DeletePersistedData(fileName, userName, "");
        }
    }
}
