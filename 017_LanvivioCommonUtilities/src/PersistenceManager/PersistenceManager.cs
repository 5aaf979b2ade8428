/*
 * Stores .NET objects as binary-serialized .dat files in a per-user, per-client folder tree, and
 * keeps a separate persisted dictionary file that maps logical keys to the file paths they were
 * written to. Keys are file names, folder-qualified names or list names. On a save, persistData
 * resolves a path, writes the object through persistDataLocally, then registers the path with
 * addIntoDictionary, deleting a newly created file if registration fails. Reads resolve the path
 * the same way and fall back to the dictionary entry. The dictionary methods reload the dictionary
 * file into the shared mapWorkspaceAndFilePath field before every operation, so the file on disk
 * is the real source of entries. All serialized reads and writes share one lock.
 */
namespace Lanvivio.Common.Utilities.PersistenceManager
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml;

    using alias_fs = Lanvivio.Common.Utilities.LongPaths;
    using alias_fileinfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;

    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;

    /// <summary>
    /// Instances hold only a client name, a lock and a scratch dictionary. Every path is rebuilt
    /// from configuration and the dictionary file on each call, so no path state carries over
    /// between calls.
    /// </summary>
    [Serializable]
    public class PersistenceManager
    {
        /// <summary>
        /// Configuration key. When it has a value, CreateFilePath and PersistPendingEvent use that
        /// directory as the storage root instead of the default data storage path.
        /// </summary>
        private const string WSB_STORAGE_PATH = "WSB_Storage_Path";
        private const string ENVIRONMENTVARIABLE = "APPDATA";
        /// <summary>
        /// First segment of every relative sub-folder built here, giving
        /// ILClient\&lt;user&gt;\&lt;client&gt;[\&lt;folder&gt;] below the chosen root.
        /// </summary>
        private const string ILCLIENT = "ILClient";
        /// <summary>
        /// File names without extension for the three list files; FILEEXT is appended when the path
        /// is built.
        /// </summary>
        private const string WORKPLACE_LIST_FILENAME = "WorkspaceList";
        private const string WORKINGSET_LIST_FILENAME = "WorkingSetList";
        private const string WORKSPACETEMPLATE_LIST_FILENAME = "WorkspaceTemplateList";
        /// <summary>
        /// Dictionary keys under which the list files' paths are recorded. They differ from the
        /// file names, so persisting a list records its path under both the file name (inside
        /// persistData) and one of these keys.
        /// </summary>
        private const string WORKPLACE_LIST_NAME = "WL000000";
        private const string WORKINGSET_LIST_NAME = "WSL000000";
        private const string WORKSPACETEMPLATE_LIST_NAME = "WT000000";
        private const string USERNAME = "USERNAME";
        /// <summary>
        /// Extension appended to every logical file name, including the dictionary file's own name
        /// in GetDictionaryPath.
        /// </summary>
        private const string FILEEXT = ".dat";

        /// <summary>
        /// File name for analytics events saved by PersistPendingEvent.
        /// </summary>
        private const string PERSISTED_ANALYTICS_EVENT_FILENAME = "PersistedEvents";

        /// <summary>
        /// Guards persistDataLocally and retrievePersistedDataFromLocally, so only one serialize or
        /// deserialize runs at a time on this instance; separate instances do not share it.
        /// </summary>
        private object thisLock = new Object();

        /// <summary>
        /// Third segment of every sub-folder path. It is also compared, ignoring case, with the
        /// FileSplitFolderName setting to switch on the shared-mode path logic.
        /// </summary>
        private string clientName = string.Empty;

        //Holds mapping between Workspace and path where Workspace contents are storeds
        private Dictionary<string, string> mapWorkspaceAndFilePath = new Dictionary<string, string>();

        /// <summary>
        /// The client name passed here decides which client folder all later paths use; it is never
        /// changed afterwards.
        /// </summary>
        public PersistenceManager(string cName)
        {
            clientName = cName;           
        }

        /// <summary>
        /// Always writes to the default ILClient folder through the DEFAULTPATH sentinel, then
        /// records the path under WL000000 only if that key is absent, so an existing entry is left
        /// as is.
        /// </summary>
        public string persistWorkspaceList(object objPersist, string userName, string folderPath)
        {
            string fullPath = string.Empty;
            string returnPath = string.Empty;
            returnPath = persistData(objPersist, WORKPLACE_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            // An empty or null return path means nothing was written, so no key is recorded.
            if (returnPath != null && returnPath != "" && !IsEntryInDictionary(userName, WORKPLACE_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
            {
                addIntoDictionary(userName, WORKPLACE_LIST_NAME, returnPath, CommonUtilities.GetDictionaryFileName());
            }
            return returnPath;
        }

        /// <summary>
        /// Same flow as persistWorkspaceList, but for the working set list and the key WSL000000.
        /// </summary>
        public string persistWorkingSetList(object objPersist, string userName, string folderPath)
        {
            string fullPath = string.Empty;
            string returnPath = string.Empty;
            returnPath = persistData(objPersist, WORKINGSET_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            if (returnPath != null && returnPath != "" && !IsEntryInDictionary(userName, WORKINGSET_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
            {
                addIntoDictionary(userName, WORKINGSET_LIST_NAME, returnPath, CommonUtilities.GetDictionaryFileName());
            }
            return returnPath;
        }

        /// <summary>
        /// Same flow as persistWorkspaceList, but for the template list and the key WT000000.
        /// </summary>
        public string persistWorkspaceTemplateList(object objPersist, string userName, string folderPath)
        {
            string fullPath = string.Empty;
            string returnPath = string.Empty;
            returnPath = persistData(objPersist, WORKSPACETEMPLATE_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            if (returnPath != null && returnPath != "" && !IsEntryInDictionary(userName, WORKSPACETEMPLATE_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
            {
                addIntoDictionary(userName, WORKSPACETEMPLATE_LIST_NAME, returnPath, CommonUtilities.GetDictionaryFileName());
            }
            return returnPath;
        }

        /// <summary>
        /// Reads the path recorded under WL000000 and deserializes that file. If the key is
        /// missing, the path passed on is null, and the read ends in a file-not-found exception.
        /// </summary>
        public object retrieveWorkspaceList(string userName)
        {
            string path = string.Empty;
            path = GetDictionaryValue(userName, WORKPLACE_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            return retrievePersistedDataFromLocally(path);
        }

        /// <summary>
        /// Resolves the path through isPersistedDataAvailable, which checks the built path first
        /// and then the dictionary entry for the file name.
        /// </summary>
        public bool IsWorkspaceListPersisted(string userName, string folderPath)
        {
            return isPersistedDataAvailable(WORKPLACE_LIST_FILENAME, userName, folderPath);
        }

        public bool IsWorkingSetListPersisted(string userName, string folderPath)
        {
            return isPersistedDataAvailable(WORKINGSET_LIST_FILENAME, userName, folderPath);
        }

        public bool IsWorkspaceTemplateListPersisted(string userName, string folderPath)
        {
            return isPersistedDataAvailable(WORKSPACETEMPLATE_LIST_FILENAME, userName, folderPath);
        }

        public bool SaveWorkspaceLocally()
        {
            return true;
        }

        /// <summary>
        /// Loads the dictionary file into the shared field when it exists, sets key to value, and
        /// writes the whole dictionary back. When the key already exists, removeEntryFromDictionary
        /// first reloads the file, deletes the key and saves the file; the key is then added again
        /// and the file saved a second time.
        /// </summary>
        public void addIntoDictionary(string userName, string key, string value, string persistedFileName)
        {
            string fullPath = string.Empty;
            fullPath = GetDictionaryPath(userName, persistedFileName);
            if (isPersistedDataAvailableLocally(fullPath))
            {
                object obj = retrievePersistedDataFromLocally(fullPath);
                // The dictionary file must hold a Dictionary<string, string>; with any other
                // content the as cast yields null.
                mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
            }
            if (IsEntryInDictionary(userName, key, persistedFileName))
            {
                // The old key is removed first because Dictionary.Add throws ArgumentException on
                // a duplicate key.
                removeEntryFromDictionary(userName, key, persistedFileName);
                mapWorkspaceAndFilePath.Add(key, value);
            }
            else
            {
                mapWorkspaceAndFilePath.Add(key, value);
            }

            // The whole map is serialized again, replacing the file's content with the current set
            // of entries.
            persistDataLocally(mapWorkspaceAndFilePath, fullPath);
        }

        /// <summary>
        /// Removes every entry whose stored path starts with dirName (a case-sensitive prefix
        /// test), except the shared-mode location key, which is compared ignoring case. For
        /// example, with dirName "D:\Data\P", an entry "WorkSpace_a" pointing to "D:\Data\P\x.dat"
        /// is dropped, and "WL000000" pointing to "C:\S\WorkspaceList.dat" stays. Returns false
        /// only when no dictionary file exists; it returns true even when nothing matched.
        /// </summary>
        public bool ClearEntryFromDictionary(string userName, string dirName, string persistedFileName)
        {
            string fullPath = string.Empty;
            fullPath = GetDictionaryPath(userName, persistedFileName);

            // Keys are collected in a first pass because removing from a Dictionary while
            // enumerating it throws InvalidOperationException.
            List<string> keysToRemove = new List<string>();
            bool result = false;

            if (isPersistedDataAvailableLocally(fullPath))
            {
                // Works on a local copy rather than the shared field, so the field keeps whatever
                // the last other dictionary call loaded.
                Dictionary<string, string> dictEntriesObj = retrievePersistedDataFromLocally(fullPath) as Dictionary<string, string>;

                foreach (var keyValue in dictEntriesObj)
                {
                    if (keyValue.Value.StartsWith(dirName) && !keyValue.Key.ToLower().Equals(CommonUtilities.GetFileSplitSharedModeLocation().ToLower()))
                    {
                        keysToRemove.Add(keyValue.Key);
                    }
                }

                foreach (string key in keysToRemove)
                {
                    dictEntriesObj.Remove(key);
                }

                persistDataLocally(dictEntriesObj, fullPath);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns true whenever the dictionary file exists, whether or not the key was present,
        /// because Dictionary.Remove ignores missing keys. The file is rewritten in both cases.
        /// </summary>
        public bool removeEntryFromDictionary(string userName, string key, string persistedFileName)
        {
            string fullPath = string.Empty;
            fullPath = GetDictionaryPath(userName, persistedFileName);
            bool returnValue = false;
            if (isPersistedDataAvailableLocally(fullPath))
            {
                object obj = retrievePersistedDataFromLocally(fullPath);
                mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
                mapWorkspaceAndFilePath.Remove(key);
                persistDataLocally(mapWorkspaceAndFilePath, fullPath);
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns false when the dictionary file does not exist. As a side effect, it replaces the
        /// shared field with the file's content.
        /// </summary>
        public bool IsEntryInDictionary(string userName, string key, string persistedFileName)
        {
            string fullPath = string.Empty;
            fullPath = GetDictionaryPath(userName, persistedFileName);
            bool returnValue = false;
            if (isPersistedDataAvailableLocally(fullPath))
            {
                object obj = retrievePersistedDataFromLocally(fullPath);
                mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
                returnValue = mapWorkspaceAndFilePath.ContainsKey(key);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null when the dictionary file is absent or the key is not in it; otherwise
        /// returns the stored path string.
        /// </summary>
        public string GetDictionaryValue(string userName, string key, string persistedFileName)
        {
            string fullPath = string.Empty;
            fullPath = GetDictionaryPath(userName, persistedFileName);
            string value = null;
            if (isPersistedDataAvailableLocally(fullPath))
            {
                object obj = retrievePersistedDataFromLocally(fullPath);
                mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
                if (mapWorkspaceAndFilePath.ContainsKey(key))
                {
                    mapWorkspaceAndFilePath.TryGetValue(key, out value);
                }
            }
            return value;
        }

        private string GetDictionaryPath(string userName, string fileName)
        {
            string filePath = string.Empty;
            string subFolders = string.Empty;

            subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
            subFolders = alias_fs.Path.Combine(subFolders, clientName);

          bool UseApplicationPath = false;
            string configSetting = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");

            // Any other value, including an empty or missing setting, keeps the data storage path.
            if (!string.IsNullOrEmpty(configSetting) && configSetting.Trim().ToLower() == "true")
            {
                 UseApplicationPath = true;
            }


            if(UseApplicationPath)
            {
                  filePath = BusinessConfiguration.GetTempDataStoragePath();
            }
            else
             {
                   filePath = BusinessConfiguration.GetDataStoragePath();
             }
          
            filePath = alias_fs.Path.Combine(filePath, subFolders);

            // createDirectory throws SaveRetrievePersistedDataException if the folder cannot be
            // created, so a path is only returned once its folder exists.
            createDirectory(filePath);

            // An empty fileName gets no extension.
            if (fileName != string.Empty)
            {
                 fileName = fileName + FILEEXT;
            }

          return alias_fs.Path.Combine(filePath, fileName);
        }

        /// <summary>
        /// Returns a folder and creates it. For the client named by FileSplitFolderName, a
        /// shared-mode location recorded in the dictionary takes priority. Otherwise the path is
        /// built under the data storage path. Unlike GetILClientDefaultPathForUser, this method
        /// never uses the temp storage root.
        /// </summary>
        public string GetFileSplitDefaultPathForUser(string userName, string folderpath)
        {
            string subFolders = string.Empty;
            string newPath = string.Empty;

            // The two branches differ only in appending folderpath as a final segment.
            if (string.IsNullOrEmpty(folderpath))
            {
                subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
                subFolders = alias_fs.Path.Combine(subFolders, clientName);
            }
            else
            {
                subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
                subFolders = alias_fs.Path.Combine(subFolders, clientName);
                subFolders = alias_fs.Path.Combine(subFolders, folderpath);
            }

            //For FileSplit track the location where the File Split is used in Shared Mode
            if (clientName.ToLower().Equals(BusinessConfiguration.GetConfigurationValue("FileSplitFolderName").ToLower()))
            {
                // Returns an empty string when there is no entry, or when the recorded directory
                // does not exist.
                newPath = GetFileSplitPathValueFromDict(CommonUtilities.GetFileSplitSharedModeLocation(), userName, folderpath);

                //If the SIngle Mode File Shared Location is not there get the ILClient Location
                if (string.IsNullOrEmpty(newPath))
                {
                    newPath = BusinessConfiguration.GetDataStoragePath();

                    newPath = alias_fs.Path.Combine(newPath, subFolders);
                }
            }
            else
            {
                newPath = BusinessConfiguration.GetDataStoragePath();
                newPath = alias_fs.Path.Combine(newPath, subFolders);
            }


            // The folder is created even when it came from the shared-mode dictionary entry.
            createDirectory(newPath);
            return newPath;
        }

        /// <summary>
        /// Returns the folder
        /// &lt;root&gt;\ILClient\&lt;user&gt;\&lt;client&gt;[\&lt;folderpath&gt;] and creates it.
        /// The root is chosen the same way as in GetDictionaryPath. persistData uses this folder
        /// directly for the DEFAULTPATH sentinel, and CreateFilePath uses it when no storage path
        /// is configured.
        /// </summary>
        public string GetILClientDefaultPathForUser(string userName, string folderpath)
        {
            string subFolders = string.Empty;
            string newPath = string.Empty;

            if (string.IsNullOrEmpty(folderpath))
            {
                subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
                subFolders = alias_fs.Path.Combine(subFolders, clientName);
            }
            else
            {
                subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
                subFolders = alias_fs.Path.Combine(subFolders, clientName);
                subFolders = alias_fs.Path.Combine(subFolders, folderpath);
            }



            // Same root selection as in GetDictionaryPath and GetAppDataPath; a change in one
            // should be copied to the others so the files stay next to the dictionary.
            bool UseApplicationPath = false;
            string configSetting = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");

            if (!string.IsNullOrEmpty(configSetting) && configSetting.Trim().ToLower() == "true")
            {
                UseApplicationPath = true;
            }


            if (UseApplicationPath)
            {
                newPath = BusinessConfiguration.GetTempDataStoragePath();
            }
            else
            {
                newPath = BusinessConfiguration.GetDataStoragePath();
            }

            newPath = alias_fs.Path.Combine(newPath, subFolders);        
            createDirectory(newPath);
            return newPath;
        }

        private string CreateFilePath(string userName, string fileName, string folderPath)
        {
            string filePath = string.Empty;
            string subFolders = string.Empty;

            string configSetting = string.Empty;
            string result = string.Empty;
            //Check if the user has specific path configured and if so get it from the configuration
            string tempPath = string.Empty;

            configSetting = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

            subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
            subFolders = alias_fs.Path.Combine(subFolders, clientName);
            // Only the configured-root branch uses subFolders; the default branch builds the same
            // segments inside GetILClientDefaultPathForUser.
            subFolders = alias_fs.Path.Combine(subFolders, folderPath);


            if (configSetting == "" || configSetting == null)
            {
                filePath = GetILClientDefaultPathForUser(userName, folderPath);
            }
            else 
            {
                configSetting = CommonUtilities.CheckPathWithSlash(configSetting);
                filePath = configSetting;
                // The configured root itself is never created here; a missing root is logged and
                // raised with IL_2_9_2.
                if (!alias_fs.Directory.Exists(filePath))
                {
                    SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException("Directory Not Found");
                    ex.ErrorCode = "IL_2_9_2";
                    ILCLogging.HandleLogging("Directory Not Found - File Path - " + filePath, LogMessageType.Error, LogMessagePriority.Medium);
                    throw ex;
                }

                filePath = alias_fs.Path.Combine(filePath, subFolders);
                createDirectory(filePath);
            }

            fileName = fileName + FILEEXT;
            return alias_fs.Path.Combine(filePath, fileName);
        }

        /// <summary>
        /// Ensures a folder exists and returns true both when it creates the folder and when it was
        /// already there. Every failure is logged, wrapped in SaveRetrievePersistedDataException
        /// with its own error code (IL_2_9_3, IL_2_9_6 or IL_2_9_7) and thrown, so the method never
        /// returns false.
        /// </summary>
        private bool createDirectory(string filePath)
        {
            // Logged through LogError on every call, including successful ones.
            ILCLogging.LogError("PersistenceHelper.createDirectory - " + filePath);

            bool returnValue = false;
            try
            {
                if (!alias_fs.Directory.Exists(filePath))
                {
                    alias_fs.Directory.CreateDirectory(filePath);
                    returnValue = true;
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (System.UnauthorizedAccessException unAuthEx)
            {
                SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(unAuthEx.Message, unAuthEx);
                ex.ErrorCode = "IL_2_9_3";
                ILCException.HandleException(unAuthEx, LogMessageType.Error);
                throw ex;
            }
            catch (System.IO.IOException ioEx)
            {
                SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(ioEx.Message, ioEx);
                ex.ErrorCode = "IL_2_9_6";
                ILCException.HandleException(ioEx, LogMessageType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException(ex.Message, ex);
                newEx.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw newEx;
            }
            return returnValue;
        }



        /// <summary>
        /// Sets the inner text of every element with the given tag in WSBData.xml, in the current
        /// working directory, to "True" or "False". If the file is missing, nothing happens. Any
        /// error is logged and swallowed, so callers get no failure signal.
        /// </summary>
        public void SaveFlagForSavedWorkspaceOrSyncJobs(bool flag, string elementName)
        {
            try
            {
                string filePath = alias_fs.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + @"WSBData.xml";
                if (alias_fs.File.Exists(filePath))
                {
                    ILCLogging.HandleLogging("Looking for the WSBData.xml at:  " + filePath, LogMessageType.Debug, LogMessagePriority.Medium);

                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, the document load does not fetch external resources that
                    // the XML refers to.
                    xDoc.XmlResolver = null;
                    xDoc.Load(filePath);

                    XmlNodeList elements = xDoc.GetElementsByTagName(elementName);

                    foreach (XmlNode element in elements)
                    {
                        element.InnerText = flag.ToString();
                    }

                    xDoc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
        }

        /// <summary>
        /// Writes to the exact path given, with no dictionary entry; failures are logged and not
        /// rethrown.
        /// </summary>
        public void PersistDownloadOptions(object objectToPersist, string filePath)
        {
            try
            {
                persistDataLocally(objectToPersist, filePath);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

        }

        /// <summary>
        /// Writes to the exact path given, with no path resolution and no dictionary entry;
        /// exceptions from the write propagate.
        /// </summary>
        public string persistData(object objPersist, string fullFilePath)
        {
            return persistDataLocally(objPersist, fullFilePath);
        }

        /// <summary>
        /// Serializes the whole object graph with BinaryFormatter to filePath under the instance
        /// lock and returns the same path. Every type in the graph must be serializable. A
        /// SerializationException is rethrown and then caught by the general handler, which gives
        /// it IL_2_9_7. Access errors become IL_2_9_3 and other IOExceptions become IL_2_9_6.
        /// </summary>
        private string persistDataLocally(object objPersist, string filePath)
        {
            lock (thisLock)
            {
                string returnPath = string.Empty;
                returnPath = filePath;

                try
                {
                    using (var fs = alias_fs.File.OpenWrite(returnPath))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        try
                        {
                            bf.Serialize(fs, objPersist);
                        }
                        catch (System.Runtime.Serialization.SerializationException ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            fs.Close();
                        }
                        // The return inside the using block still runs the disposal, so the stream
                        // is closed before the caller sees the path.
                        return returnPath;

                    }
                }
                catch (System.UnauthorizedAccessException unAuthEx)
                {
                    SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(unAuthEx.Message, unAuthEx);
                    ex.ErrorCode = "IL_2_9_3";
                    ILCException.HandleException(unAuthEx, LogMessageType.Error);
                    throw ex;
                }
                catch (System.IO.IOException ioEx)
                {
                    SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(ioEx.Message, ioEx);
                    ex.ErrorCode = "IL_2_9_6";
                    ILCException.HandleException(ioEx, LogMessageType.Error);
                    throw ex;
                }
                catch (Exception ex)
                {


                    SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException(ex.Message, ex);
                    newEx.ErrorCode = "IL_2_9_7";
                    ILCException.HandleException(ex, LogMessageType.Error);
                    throw newEx;
                }
            }
        }

        /// <summary>
        /// Looks up keyName, or folderPath\keyName, in the dictionary. If the stored directory
        /// exists, it appends ILClient\&lt;client&gt;\&lt;folderPath&gt;, with no user segment,
        /// unless that text already appears in the stored path. For example, S:\Sh with client c1
        /// and folder f gives S:\Sh\ILClient\c1\f. If the stored directory is missing, it is
        /// created only when its drive root exists, and the result stays empty.
        /// </summary>
        private string GetFileSplitPathValueFromDict(string keyName, string userName, string folderPath)
        {
            string persistedFileName = CommonUtilities.GetDictionaryFileName();

            string subFolders = string.Empty;

            string newPath = string.Empty;
            string keyNameToSearch = string.Empty;

            if (string.IsNullOrEmpty(folderPath))
            {
                keyNameToSearch = keyName;
            }
            else
            {
                keyNameToSearch = alias_fs.Path.Combine(folderPath, keyName);
            }

            if (IsEntryInDictionary(userName, keyNameToSearch, persistedFileName))
            {
                string newPathInDict = string.Empty;

                newPathInDict = GetDictionaryValue(userName, keyNameToSearch, persistedFileName);

                if (alias_fs.Directory.Exists(newPathInDict))
                {
                    subFolders = alias_fs.Path.Combine(ILCLIENT, clientName);
                    subFolders = alias_fs.Path.Combine(subFolders, folderPath);

                    // A case-sensitive substring test, so a stored path that already ends in these
                    // segments is not extended a second time.
                    if (newPathInDict.IndexOf(subFolders) < 0)
                    {
                        newPath = alias_fs.Path.Combine(newPathInDict, subFolders);
                    }
                    else
                    {
                        newPath = newPathInDict;
                    }

                    if (!alias_fs.Directory.Exists(newPath))
                    {
                        createDirectory(newPath);
                    }
                }
                else
                {
                    alias_fs.DirectoryInfo aux = new alias_fs.DirectoryInfo(newPathInDict);

                    // When the root does not exist, nothing is created and the empty result lets
                    // the caller fall back to its own default path.
                    if (aux.Root.Exists)
                    {
                        createDirectory(newPathInDict);
                    }
                }
            }

            return newPath;

        }

        /// <summary>
        /// Same lookup as GetFileSplitPathValueFromDict, but the appended sub-path also contains
        /// the user: ILClient\&lt;user&gt;\&lt;client&gt;\&lt;folderPath&gt;. When the stored
        /// directory is missing, it is created without checking the root, so a failure throws. The
        /// returned path is still empty in that case.
        /// </summary>
        private string GetPathValueFromDict(string keyName, string userName, string folderPath)
        {
            string persistedFileName = CommonUtilities.GetDictionaryFileName();
            string subFolders = string.Empty;
            string newPath = string.Empty;
            string keyNameToSearch = string.Empty;

            if (string.IsNullOrEmpty(folderPath))
            {
                keyNameToSearch = keyName;
            }
            else
            {
                keyNameToSearch = alias_fs.Path.Combine(folderPath, keyName);
            }

            if (IsEntryInDictionary(userName, keyNameToSearch, persistedFileName))
            {
                string newPathInDict = string.Empty;

                newPathInDict = GetDictionaryValue(userName, keyNameToSearch, persistedFileName);

                if (alias_fs.Directory.Exists(newPathInDict))
                {
                    subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
                    subFolders = alias_fs.Path.Combine(subFolders, clientName);
                    subFolders = alias_fs.Path.Combine(subFolders, folderPath);
                    
                    if (newPathInDict.IndexOf(subFolders) < 0)
                    {
                        newPath = alias_fs.Path.Combine(newPathInDict, subFolders);
                    }
                    else
                    {
                        newPath = newPathInDict;
                    }

                    if (!alias_fs.Directory.Exists(newPath))
                    {
                        createDirectory(newPath);
                    }
                }
                else
                {
                    createDirectory(newPathInDict);
                }
            }


            return newPath;
        }

        /// <summary>
        /// Central path resolver, tried in this order: an explicit userDefinePath, which must exist
        /// or the method throws IL_2_9_2. Then, for workspace files, the user parameter folder from
        /// the dictionary. For other files, the shared-mode location when this client is the
        /// file-split client. Next, the full path recorded in the dictionary for the file key.
        /// Finally, CreateFilePath. Every branch except the dictionary lookup appends the .dat
        /// extension itself.
        /// </summary>
        private string buildFullPath(bool blnsaveLocal, string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            string filePath = string.Empty;
            string persistedFileName = CommonUtilities.GetDictionaryFileName();
            string keyName = string.Empty;

            if (userDefinePath != string.Empty && userDefinePath != null)
            {
                if (alias_fs.Directory.Exists(userDefinePath))
                {
                    filePath = alias_fs.Path.Combine(userDefinePath, fileName + FILEEXT);
                }
                else
                {
                    SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException("Directory Not Found");
                    ex.ErrorCode = "IL_2_9_2";
                    ex.DisplayMessageToUser = "Directory Not Found - File Path - " + userDefinePath;
                    ILCException.HandleException(ex, LogMessageType.Error);
                    throw ex;
                }
            }
            else
            {
                string retDefaultPath = string.Empty;
                if (blnsaveLocal == true)
                {
                    // If no folder is recorded, the combined path is incomplete, but the empty
                    // retDefaultPath makes the CreateFilePath fallback below replace it.
                    retDefaultPath = GetPathValueFromDict(CommonUtilities.GetUserParamPathlocation(), userName, folderPath);
                    filePath = alias_fs.Path.Combine(retDefaultPath, fileName + FILEEXT);
                }
                else
                {
                    if (clientName.ToLower().Equals(BusinessConfiguration.GetConfigurationValue("FileSplitFolderName").ToLower()))
                    {
                        //Temporarily Check if there is a shared mode location for the file split
                        retDefaultPath = GetFileSplitPathValueFromDict(CommonUtilities.GetFileSplitSharedModeLocation(), userName, "");

                        if (!string.IsNullOrEmpty(retDefaultPath) && !string.IsNullOrEmpty(folderPath))
                        {
                            retDefaultPath = alias_fs.Path.Combine(retDefaultPath, folderPath);
                        }

                        if (!string.IsNullOrEmpty(retDefaultPath))
                        {
                            createDirectory(retDefaultPath);
                        }
                    }

                    // The dictionary stores the full file path for a file key, since persistData
                    // records fullPath, so the value is used as it is with no extension added.
                    if(string.IsNullOrEmpty(retDefaultPath))
                    {
                        //If it is a temp file like cache.dat and clientlog.dat we will not set the path
                        if (string.IsNullOrEmpty(folderPath))
                        {
                            keyName = fileName;
                        }
                        else
                        {
                            keyName = alias_fs.Path.Combine(folderPath, fileName);
                        }

                        retDefaultPath = GetDictionaryValue(userName, keyName, persistedFileName);
                        filePath = retDefaultPath;
                    }
                    else
                    {
                        filePath = alias_fs.Path.Combine(retDefaultPath, fileName + FILEEXT);

                    }
                }

                // Reached when no dictionary or shared-mode entry gave a path. Because this test
                // runs after both branches, it also replaces a path built from an empty lookup.
                if (retDefaultPath == "" || retDefaultPath == null)
                {
                    filePath = CreateFilePath(userName, fileName, folderPath);
                }
            }

            return filePath;

        }

        /// <summary>
        /// Resolves the target path, records whether the file already existed, writes the object,
        /// and then registers a dictionary entry. Write failures from persistDataLocally propagate
        /// already wrapped, because the write is outside the try. If registration fails, a file
        /// that did not exist before is deleted again, and IL_2_9_7 is thrown with the original
        /// message as the user message.
        /// </summary>
        public string persistData(object objPersist, string fileName, string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
            string fullPath = null;
            string returnPath = string.Empty;
            string keyName = string.Empty;

            string persistedFileName = CommonUtilities.GetDictionaryFileName();
            string userDataPathKey = CommonUtilities.GetUserParamPathlocation();

            // Exact, case-sensitive match on the sentinel. It skips all dictionary lookups and is
            // then cleared, so the registration below takes the file-key branch.
            if (userDefinePath == "DEFAULTPATH")
            {
                fullPath = GetILClientDefaultPathForUser(userName, folderPath);
                fullPath = alias_fs.Path.Combine(fullPath, fileName + FILEEXT);
                userDefinePath = "";
            }
            //Passing the save local as true for saving workspace.dat
            else if (fileName.StartsWith("WorkSpace_"))
            {
                fullPath = buildFullPath(true, fileName, userName, userDefinePath, setDefaultPath, folderPath);
            }
            else
            {
                fullPath = buildFullPath(false, fileName, userName, userDefinePath, setDefaultPath, folderPath);
            }
            bool isPersistedDataAvaialble = false;
            // Captured before the write; it is the only record of whether the rollback below may
            // delete the file.
            isPersistedDataAvaialble = isPersistedDataAvailableLocally(fullPath);
            returnPath = persistDataLocally(objPersist, fullPath);

            try
            {
                if (returnPath != null && returnPath != "")
                {
                    string aux = string.Empty;
                    // With setDefaultPath and a user-defined folder, the folder itself is recorded
                    // under the user parameter key, qualified by folderPath when one is given.
                    // Later workspace saves then resolve into that folder.
                    if (setDefaultPath && userDefinePath != "")
                    {
                        if (string.IsNullOrEmpty(folderPath))
                        {
                            keyName = userDataPathKey;
                        }
                        else
                        {
                            keyName = alias_fs.Path.Combine(folderPath, userDataPathKey);
                        }

                        // Entries are only added, never overwritten here, so the first path
                        // recorded for a key remains until it is removed.
                        if (!IsEntryInDictionary(userName, keyName, persistedFileName))
                        {
                            addIntoDictionary(userName, keyName, userDefinePath, persistedFileName);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(folderPath))
                        {
                            keyName = fileName;
                        }
                        else
                        {
                            keyName = alias_fs.Path.Combine(folderPath, fileName);
                        }

                        if (!IsEntryInDictionary(userName, keyName, persistedFileName))
                        {
                            // The full file path is recorded, which is what the dictionary lookup
                            // in buildFullPath and readDefaultPath expects back.
                            addIntoDictionary(userName, keyName, fullPath, persistedFileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException("Directory Not Found");
                newEx.ErrorCode = "IL_2_9_7";
                newEx.DisplayMessageToUser = ex.Message;
                ILCException.HandleException(ex, LogMessageType.Error);
                //delete the file only if it didn't exist before and it got created now
                if (returnPath != null && returnPath != "" && !isPersistedDataAvaialble)
                {
                    DeletePersistedData(returnPath);
                }
                throw newEx;
            }

            return returnPath;
        }

        /// <summary>
        /// Returns null on any failure, including a missing file; the error is logged and not
        /// rethrown.
        /// </summary>
        public object RetrieveDownloadOptions(string filePath)
        {            
            object downLoadOptions =  null;
            try
            {
                downLoadOptions = retrievePersistedDataFromLocally(filePath);
               
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
                return downLoadOptions;
            
           
        }

        /// <summary>
        /// Reads the exact path given, with no resolution or dictionary fallback; exceptions
        /// propagate.
        /// </summary>
        public object retrievePersistedData(string fullFilePath)
        {
            return retrievePersistedDataFromLocally(fullFilePath);
        }

        /// <summary>
        /// Deserializes the file under the instance lock and returns the untyped object for the
        /// caller to cast. A missing file is logged and thrown as IL_2_9_1 without going through
        /// HandleException. Read failures are wrapped with the same codes as writes.
        /// </summary>
        private object retrievePersistedDataFromLocally(string filePath)
        {
            lock (thisLock)
            {
                object returnValue = null;
                string fullPath = filePath;

                if (alias_fs.File.Exists(fullPath))
                {
                    try
                    {
                        // FileShare.ReadWrite lets the read proceed while another handle has the
                        // file open for reading or writing.
                        using (var fs = alias_fs.File.Open(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            BinaryFormatter bf = new BinaryFormatter();

                            try
                            {
                                // Rewinds to the start so deserialization always begins at the
                                // first byte.
                                fs.Position = 0;
                                returnValue = bf.Deserialize(fs);
                            }
                            catch (System.Runtime.Serialization.SerializationException ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                fs.Close();
                            }
                        }
                    }
                    catch (System.UnauthorizedAccessException unAuthEx)
                    {
                        SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(unAuthEx.Message, unAuthEx);
                        ex.ErrorCode = "IL_2_9_3";
                        ILCException.HandleException(unAuthEx, LogMessageType.Error);
                        throw ex;
                    }
                    catch (System.IO.IOException ioEx)
                    {
                        SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(ioEx.Message, ioEx);
                        ex.ErrorCode = "IL_2_9_6";
                        ILCException.HandleException(ioEx, LogMessageType.Error);
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException(ex.Message, ex);
                        newEx.ErrorCode = "IL_2_9_7";
                        ILCException.HandleException(ex, LogMessageType.Error);
                        throw newEx;
                    }

                }
                else
                {
                    SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException("File Not Found-" + filePath);
                    newEx.ErrorCode = "IL_2_9_1";
                    ILCLogging.HandleLogging("File Not Found - File Path - " + filePath, LogMessageType.Error, LogMessagePriority.Medium);
                    throw newEx;
                }
                return returnValue;
            }
        }
        /// <summary>
        /// Resolves the path the same way persistData does. If no file is there, a non-workspace
        /// file gets a second try at the path recorded in the dictionary under fileName or
        /// folderPath\fileName. Workspace files get no fallback. When nothing is found, IL_2_9_1 is
        /// thrown, with both the first and the last tried paths in the user message.
        /// </summary>
        public object retrievePersistedData(string fileName, string userName, string folderPath)
        {
            bool blnRetVal = false;

            bool blnSaveLocal = false;

            string fullPath = string.Empty;
            string origFullPath = string.Empty;
            string tempFileName = string.Empty;

            if (fileName.StartsWith("WorkSpace_"))
            {
                fullPath = buildFullPath(true, fileName, userName, "", false, folderPath);
                blnSaveLocal = true;
            }
            else
            {
                fullPath = buildFullPath(false, fileName, userName, "", false, folderPath);
            }

            // Kept so the error message can show both the first resolved path and the dictionary
            // fallback path.
            origFullPath = fullPath;

            if (!isPersistedDataAvailableLocally(fullPath))
            {
                if (!blnSaveLocal)
                {
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        tempFileName = fileName;
                    }
                    else
                    {
                        tempFileName = alias_fs.Path.Combine(folderPath, fileName);
                    }
                    
                    fullPath = readDefaultPath(tempFileName, userName);
                    blnRetVal = isPersistedDataAvailableLocally(fullPath);
                }
                else
                {
                    blnRetVal = false;
                }
            }
            else
            {
                blnRetVal = true;
            }

            if (blnRetVal)
            {
                return retrievePersistedDataFromLocally(fullPath);
            }
            else
            {
                SaveRetrievePersistedDataException ex = null;
                // The detailed message is used only when fileName and userName are set and
                // folderPath is empty.
                if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(folderPath))
                {
                    ex = new SaveRetrievePersistedDataException("File Not Found. Filename:" + fileName + " user name:" + userName + " folder path:" + folderPath);
                }
                else
                {
                    ex = new SaveRetrievePersistedDataException("File Not Found.");
                }
                ex.ErrorCode = "IL_2_9_1";
                ex.DisplayMessageToUser = "File Not Found - Original File Path - " + origFullPath + " - Actual File Path - " + fullPath;
                ILCException.HandleException(ex, LogMessageType.Error);
                throw ex;
            }

        }

        private bool isPersistedDataAvailableLocally(string filePath)
        {
            if (alias_fs.File.Exists(filePath))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Builds the name WorkSpace_&lt;user&gt;_&lt;workspaceID&gt; and resolves it through the
        /// workspace branch of buildFullPath. Returns a FileInfo for the existing file and throws
        /// IL_2_9_1 when it is absent.
        /// </summary>
        public alias_fileinfo getSavedWorkspaceDetailObject(string userName, string workspaceID, string folderPath)
        {
            string fileName = "WorkSpace_" + userName + "_" + workspaceID;

            string fullPath = string.Empty;

            fullPath = fullPath + System.IO.Path.DirectorySeparatorChar + fileName;

            fullPath = buildFullPath(true, fileName, userName, "", false, folderPath);

            alias_fileinfo fileInfo = null;

            if (isPersistedDataAvailableLocally(fullPath))
            {
                fileInfo = new alias_fileinfo(fullPath);
            }
            else
            {
                SaveRetrievePersistedDataException ex = null;
                if (!string.IsNullOrEmpty(workspaceID) && !string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(folderPath))
                {
                    ex = new SaveRetrievePersistedDataException("File Not Found. workspace ID:" + workspaceID + " user name:" + userName + " folder path:" + folderPath);
                }
                else
                {
                    ex = new SaveRetrievePersistedDataException("File Not Found.");
                }
                ex.ErrorCode = "IL_2_9_1";
                ILCLogging.HandleLogging("File Not Found - File Path - " + fullPath, LogMessageType.Error, LogMessagePriority.Medium);
                throw ex;
            }

            return fileInfo;
        }

        /// <summary>
        /// Follows the same resolution and dictionary fallback as retrievePersistedData but returns
        /// a bool, so the two methods should change together for a check to predict a later read.
        /// </summary>
        public bool isPersistedDataAvailable(string fileName, string userName, string folderPath)
        {
            bool blnRetVal = false;
            bool blnSaveLocal = false;

            string fullPath = string.Empty;
            string tempFileName = string.Empty;

            if (fileName.StartsWith("WorkSpace_"))
            {
                fullPath = buildFullPath(true, fileName, userName, "", false, folderPath);
                blnSaveLocal = true;
            }
            else
            {
                fullPath = buildFullPath(false, fileName, userName, "", false, folderPath);
            }



            if (!isPersistedDataAvailableLocally(fullPath))
            {

                if (!blnSaveLocal)
                {
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        tempFileName = fileName;
                    }
                    else
                    {
                        tempFileName = alias_fs.Path.Combine(folderPath, fileName);
                    }

                    fullPath = readDefaultPath(tempFileName, userName);
                    blnRetVal = isPersistedDataAvailableLocally(fullPath);
                }
                else
                {
                    blnRetVal = false;
                }
            }
            else
            {
                blnRetVal = true;
            }

            return blnRetVal;
        }

        /// <summary>
        /// Returns the full path recorded under fileName in the dictionary, or null when there is
        /// none.
        /// </summary>
        private string readDefaultPath(string fileName, string userName)
        {
            CommonUtilities.GetWSBUserOptionFileName(userName);

            string persistedFileName = CommonUtilities.GetDictionaryFileName();
            string filePath = GetDictionaryValue(userName, fileName, persistedFileName);


            return filePath;
        }


        /// <summary>
        /// Returns true when the file is absent or is gone after the delete. Access errors are
        /// thrown as IL_2_9_3, and every other failure, including IOException, as IL_2_9_7.
        /// </summary>
        private bool DeletePersistedData(string filePath)
        {
            bool retVal = false;
            string fullPath = filePath;

            try
            {
                if (alias_fs.File.Exists(fullPath))
                {
                    alias_fs.File.Delete(fullPath);
                    if (!alias_fs.File.Exists(fullPath))
                    {
                        retVal = true;
                    }
                }
                else
                {
                    retVal = true;
                }
            }
            catch (System.UnauthorizedAccessException unAuthEx)
            {
                SaveRetrievePersistedDataException ex = new SaveRetrievePersistedDataException(unAuthEx.Message, unAuthEx);
                ex.ErrorCode = "IL_2_9_3";
                ILCException.HandleException(unAuthEx, LogMessageType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException(ex.Message, ex);
                newEx.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw newEx;
            }

            return retVal;
        }

        /// <summary>
        /// Resolves with the non-workspace branch of buildFullPath, deletes the file, and on
        /// success removes the dictionary entry keyed by fileName. A failure arrives already
        /// wrapped from the private overload and is wrapped again with IL_2_9_7.
        /// </summary>
        public bool DeletePersistedData(string fileName, string userName, string folderPath)
        {
            bool retVal = false;
            string persistedFileName = CommonUtilities.GetDictionaryFileName();
            string fullPath = string.Empty;
            fullPath = buildFullPath(false, fileName, userName, "", false, folderPath);


            try
            {
                if (DeletePersistedData(fullPath))
                {
                    removeEntryFromDictionary(userName, fileName, persistedFileName);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException(ex.Message, ex);
                newEx.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw newEx;
            }


            return retVal;
        }

        /// <summary>
        /// Uses the same root and ILClient\&lt;user&gt;\&lt;client&gt; folder as GetDictionaryPath,
        /// creates it, and appends fileName exactly as given, with no extension added.
        /// </summary>
        public string GetAppDataPath(string userName, string fileName)
        {
            string filePath = string.Empty;
            string subFolders = string.Empty;

            subFolders = alias_fs.Path.Combine(ILCLIENT, userName);
            subFolders = alias_fs.Path.Combine(subFolders, clientName);

            bool UseApplicationPath = false;
            string configSetting = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");

            if (!string.IsNullOrEmpty(configSetting) && configSetting.Trim().ToLower() == "true")
            {
                UseApplicationPath = true;
            }


            if (UseApplicationPath)
            {
                filePath = BusinessConfiguration.GetTempDataStoragePath();
            }
            else
            {
                filePath = BusinessConfiguration.GetDataStoragePath();
            }


            filePath.TrimEnd('\\');
            filePath = alias_fs.Path.Combine(filePath, subFolders);
            createDirectory(filePath);

            return alias_fs.Path.Combine(filePath, fileName);

        }

        public alias_fileinfo[] GetFilesInDirectories(string userName, string folderPath)
        {
            string tempFilePath = string.Empty;
            string filePath = string.Empty;

            tempFilePath = buildFullPath(false, "temp", userName, "", false, folderPath);

            if (tempFilePath != string.Empty && tempFilePath.IndexOf(System.IO.Path.DirectorySeparatorChar) >= 0)
            {
                string[] aux = tempFilePath.Split(System.IO.Path.DirectorySeparatorChar);

                // Stops one segment short so the file name is dropped; each kept segment is
                // followed by a backslash, leaving a trailing separator.
                for (int i = 0; i < aux.Length - 1; i++)
                {
                    filePath += aux[i];
                    filePath += @"\";
                }
            }

            List<alias_fileinfo> fileList = new List<alias_fileinfo>();

            alias_fs.DirectoryInfo di = new alias_fs.DirectoryInfo(filePath);

            if (di.Exists)
            {
                foreach (alias_fileinfo fi in di.GetFiles())
                {
                    // The names are compared trimmed and in upper case, so the dictionary file is
                    // skipped whatever its letter case on disk.
                    if (fi.Name.ToUpper().Trim() != CommonUtilities.GetDictionaryFileName().ToUpper().Trim() + ".DAT")
                    {
                        fileList.Add(fi);
                    }
                }

            }

            return (alias_fileinfo[])fileList.ToArray();


        }

        /// <summary>
        /// Lists the given folder directly, with the same exclusion of the dictionary file; a
        /// missing folder gives an empty array.
        /// </summary>
        public alias_fileinfo[] GetFilesInDirectories(string folderPath)
        {            
            List<alias_fileinfo> fileList = new List<alias_fileinfo>();

            alias_fs.DirectoryInfo di = new alias_fs.DirectoryInfo(folderPath);

            if (di.Exists)
            {
                foreach (alias_fileinfo fi in di.GetFiles())
                {
                    if (fi.Name.ToUpper().Trim() != CommonUtilities.GetDictionaryFileName().ToUpper().Trim() + ".DAT")
                    {
                        fileList.Add(fi);
                    }
                }

            }

            return fileList.ToArray();
        }


        /// <summary>
        /// Writes to the CreateFilePath location with no folder and no dictionary entry. Every
        /// failure, including a write error already wrapped, is rethrown as "Directory Not Found"
        /// with IL_2_9_7 and the original message as the user message.
        /// </summary>
        public string persistWithoutDictionary(object objPersist, string fileName, string userName)
        {
            string fullPath = string.Empty;
            try
            {
                fullPath = CreateFilePath(userName, fileName, "");
                return persistDataLocally(objPersist, fullPath);
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException newEx = new SaveRetrievePersistedDataException("Directory Not Found");
                newEx.ErrorCode = "IL_2_9_7";
                newEx.DisplayMessageToUser = ex.Message;
                ILCException.HandleException(ex, LogMessageType.Error);
                throw newEx;
            }
        }

        /// <summary>
        /// This method will return the WorkSpaceTemplate list from the persisted data
        /// </summary>
        /// <param name="userName">user name</param>
        /// <returns>List of WorkSpaceTemplates</returns>
        public object RetrieveWorkspaceTemplateList(string userName)
        {
            // Reads the path recorded under WT000000; a missing key leads to a file-not-found
            // exception from the read.
            string path = string.Empty;
            path = GetDictionaryValue(userName, WORKSPACETEMPLATE_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            return retrievePersistedDataFromLocally(path);
        }

        /// <summary>
        /// Reads the path recorded under WSL000000; a missing key leads to a file-not-found
        /// exception from the read.
        /// </summary>
        public object RetrieveWorkingSetList(string userName)
        {
            string path = string.Empty;
            path = GetDictionaryValue(userName, WORKINGSET_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            return retrievePersistedDataFromLocally(path);
        }

        /// <summary>
        /// This method will persist event which couldn't be logged because of no network connectivity
        /// </summary>
        /// <param name="analyticsEventType">Event type</param>
        /// <param name="properties">properties for the event</param>
        /// <param name="userName">Current User</param>
        public void PersistPendingEvent(AnalyticsEventType_DALVIRIA analyticsEventType, Dictionary<string, object> properties, string userName)
        {
            // Writes an array holding only this event; no existing events are read and merged
            // here. With WSB_Storage_Path set, that directory is passed as the user-defined path,
            // so buildFullPath requires it to exist. Any failure is logged at high priority and
            // swallowed.
            try
            {
                Analytics.AnalyticsEvent analyticsEvent = new Analytics.AnalyticsEvent(analyticsEventType, properties);
                string wsbStoragePath = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

                if (string.IsNullOrEmpty(wsbStoragePath))//to check if needs to be placed in application data folder
                {
                    this.persistData(new Analytics.AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName, "", false, "");
                }
                else
                {
                    this.persistData(new Analytics.AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName, wsbStoragePath, false, "");
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.High);
            }
        }

        /// <summary>
        /// This method will persist event which couldn't be logged because of no network connectivity
        /// </summary>
        /// <param name="analyticsEventType">Event type</param>
        /// <param name="properties">properties for the event</param>
        /// <param name="userName">Current User</param>
        public void PersistPendingEvent(AnalyticsEventType_MELTEVEL analyticsEventType, Dictionary<string, object> properties, string userName)
        {
            // Same as the other overload, but for the second event type enum; both write to the
            // same file.
            try
            {
                Analytics.AnalyticsEvent analyticsEvent = new Analytics.AnalyticsEvent(analyticsEventType, properties);
                string wsbStoragePath = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

                if (string.IsNullOrEmpty(wsbStoragePath))//to check if needs to be placed in application data folder
                {
                    this.persistData(new Analytics.AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName, "", false, "");
                }
                else
                {
                    this.persistData(new Analytics.AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName, wsbStoragePath, false, "");
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.High);
            }
        }
    }
}
