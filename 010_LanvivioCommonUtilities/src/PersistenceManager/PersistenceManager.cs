/*
 * Stores objects as binary-serialized .dat files under a per-user, per-client folder tree, and
 * keeps a per-user dictionary file that maps keys such as file names, list names and
 * default-folder keys to the paths where data was written. Save methods resolve a target path,
 * write it with persistDataLocally, then record it through addIntoDictionary. Load methods resolve
 * the same path and fall back to the dictionary entry. Dictionary helpers reread the dictionary
 * file into the shared mapWorkspaceAndFilePath field on every call, and one per-instance lock
 * orders file reads and writes. Failures are logged and rethrown as
 * SaveRetrievePersistedDataException with an error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Xml;
using Lanvivio.Common.Utilities.Analytics;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Common.Utilities.PersistenceManager
{
	/// <summary>
	/// Provides utility methods to save and retrieve objects. 
	/// It saves the data locally. 
	/// If the save/retrieve of the incoming object is from the local storage current
	/// user name is passed as an input parameter.
	/// As the data is saved using binary serialization there is no need to pass the 
	/// type of the saved data for retrieval operation.
	/// </summary>
	[Serializable]
	public class PersistenceManager
	{
		/// <summary>
		/// Configuration key whose value, when non-empty, is a custom storage root. CreateFilePath
		/// requires that folder to exist already, and PersistPendingEvent passes it on as a
		/// user-defined folder.
		/// </summary>
		private const string WSB_STORAGE_PATH = "WSB_Storage_Path";
		private const string ENVIRONMENTVARIABLE = "APPDATA";
		/// <summary>
		/// Lock held around every serialize and deserialize. It is an instance field, so it only
		/// orders access made through the same PersistenceManager instance; separate instances
		/// writing the same file are not coordinated by it.
		/// </summary>
		private object thisLock = new object();
		/// <summary>
		/// First folder segment of every path built here, giving the layout &lt;storage
		/// root&gt;\ILClient\&lt;user&gt;\&lt;client&gt;[\&lt;folder path&gt;].
		/// </summary>
		private const string ILCLIENT = "ILClient";
		/// <summary>
		/// File names, without the .dat extension, under which the three lists are written by their
		/// persist methods.
		/// </summary>
		private const string WORKPLACE_LIST_FILENAME = "WorkspaceList";
        private const string WORKINGSET_LIST_FILENAME = "WorkingSetList";
        private const string WORKSPACETEMPLATE_LIST_FILENAME = "WorkspaceTemplateList";
		/// <summary>
		/// Dictionary keys under which the full paths of the three list files are recorded,
		/// separate from the file-name keys that persistData records for the same files.
		/// </summary>
		private const string WORKPLACE_LIST_NAME = "WL000000";
        private const string WORKINGSET_LIST_NAME = "WSL000000";
        private const string WORKSPACETEMPLATE_LIST_NAME = "WT000000";
		private const string USERNAME = "USERNAME";
		/// <summary>
		/// Extension appended to every data file name and to the dictionary file name;
		/// GetFilesInDirectories also uses it to recognise and skip the dictionary file.
		/// </summary>
		private const string FILEEXT = ".dat";
		/// <summary>
		/// File name, without extension, that PersistPendingEvent writes its event arrays to.
		/// </summary>
		private const string PERSISTED_ANALYTICS_EVENT_FILENAME = "PersistedEvents";
		/// <summary>
		/// Third path segment after ILClient and the user name; it also decides whether the
		/// file-split path rules apply, by comparing it with the FileSplitFolderName setting.
		/// </summary>
		private string clientName = string.Empty;
		/// <summary>
		/// Working copy of the user's dictionary. Every dictionary method replaces it with a fresh
		/// read from disk before using it, so its contents reflect only the last dictionary read or
		/// write made through this instance.
		/// </summary>
		private Dictionary<string, string> mapWorkspaceAndFilePath = new Dictionary<string, string>();		
		
		/// <summary>
		/// Creates instance of this class where each class instance would only 
		/// retrieve/persist data from/to ILClient/'ClientName' folder under app data folder
		/// </summary>
		/// <param name="cName">Client Name under which all the client specific
		/// data would be stored</param>
		public PersistenceManager(string cName)
		{
			// The client name is fixed for the life of the instance, so every path this instance
			// builds lands in that client's folder.
			this.clientName = cName;
		}

		#region Public-PersistData
		/// <summary>
		/// Saves the workplace list
		/// </summary>
		/// <param name="objPersist">Object to be persisted</param>
		/// <param name="userName">User name for whom the data should be saved</param>
        /// <param name="folderPath">folder path- not required now. It is to confirm that this is empty</param>
        /// <returns>saved location path</returns>
        public string persistWorkspaceList(object objPersist, string userName, string folderPath)
        {
            string retval = string.Empty;
            string location = string.Empty;
            // "DEFAULTPATH" makes persistData write to
            // <root>\ILClient\<user>\<client>[\folderPath]\WorkspaceList.dat. persistData itself
            // also records the file under the key "WorkspaceList" (or folderPath\WorkspaceList).
            location = this.persistData(objPersist, WORKPLACE_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            // The list key is added only when it is missing, so the first path recorded for
            // WL000000 stays in the dictionary even if a later save resolves to another folder. An
            // empty or null location means nothing was written and nothing is recorded.
            if (location != null && location != "" && !this.IsEntryInDictionary(userName, WORKPLACE_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
                this.addIntoDictionary(userName, WORKPLACE_LIST_NAME, location, CommonUtilities.GetDictionaryFileName());
            return location;
        }		
		/// <summary>
		/// Retrieves the workplace list 
		/// </summary>
		/// <param name="userName">User name for whom the data should be retreived</param>
        /// <returns>workspace list</returns>
        public object retrieveWorkspaceList(string userName)
        {
            string retValue = string.Empty;
            string key = string.Empty;
            key = GetDictionaryValue(userName, WORKPLACE_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            // The dictionary value is the full file path. deleteIfFaulty is true, so an unreadable
            // file is deleted and null is returned; a missing file still throws.
            return retrievePersistedDataFromLocally(key, true);
        }
		
		/// <summary>
		/// Verifies the workplace list existance
		/// </summary>
		/// <param name="userName">User name for whom the data should be retreived</param>
        /// <param name="folderPath">folder path</param>
        /// <returns>true if available else false</returns>
        public bool IsWorkspaceListPersisted(string userName,string folderPath)
        {
            // Goes through the same lookup as retrievePersistedData, first the resolved path and
            // then the dictionary entry for "WorkspaceList". It does not consult the WL000000 key.
            return isPersistedDataAvailable(WORKPLACE_LIST_FILENAME, userName, folderPath);
        }		
		
		/// <summary>
		/// Persists all saved workspace As well As Sync Job List details
		/// </summary>
		/// <param name="objPersist">Saved workspace and sync job details list(List of SavedWorkspaceAndSyncJobDetails class)</param>
		/// <param name="userName">Workspace and Sync Job saved by user</param>
		/// <param name="folderPath">folder path</param>
		/// <returns>saved location path</returns>
        public string persistWorkingSetList(object objPersist, string userName, string folderPath)
        {
            string retval = string.Empty;
            string location = string.Empty;
            // Same pattern as persistWorkspaceList: written under the default ILClient folder,
            // then recorded under WSL000000 if that key is not yet present.
            location = this.persistData(objPersist, WORKINGSET_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            if (location != null && location != "" && !this.IsEntryInDictionary(userName, WORKINGSET_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
                this.addIntoDictionary(userName, WORKINGSET_LIST_NAME, location, CommonUtilities.GetDictionaryFileName());
            return location;
        }
		
		/// <summary>
		/// Verifies the All saved workspace As well as Sync List existance
		/// </summary>
		/// <param name="userName">User name for whom the data should be retreived</param>
        /// <param name="folderPath">folder path</param>
        /// <returns>true if available else false</returns>
        public bool IsWorkingSetListPersisted(string userName,string folderPath)
        {
            return isPersistedDataAvailable(WORKINGSET_LIST_FILENAME, userName, folderPath);
        }		
		
		/// <summary>
		/// Persists workspace template list details
		/// </summary>
		/// <param name="objPersist">Workspace template List details (WorkspaceTemplateList )</param>
		/// <param name="userName">template list associated</param>
		/// <param name="folderPath">folder path</param>
		/// <returns>saved location path</returns>
        public string persistWorkspaceTemplateList(object objPersist, string userName, string folderPath)
        {
            string retval = string.Empty;
            string location = string.Empty;
            location = this.persistData(objPersist, WORKSPACETEMPLATE_LIST_FILENAME, userName, "DEFAULTPATH", false, folderPath);
            // Same pattern for the template list, recorded under WT000000 if that key is absent.
            if (location != null && location != "" && !this.IsEntryInDictionary(userName, WORKSPACETEMPLATE_LIST_NAME, CommonUtilities.GetDictionaryFileName()))
                this.addIntoDictionary(userName, WORKSPACETEMPLATE_LIST_NAME, location, CommonUtilities.GetDictionaryFileName());
            return location;
        }
		
		/// <summary>
		/// Verifies the workspace template list existance
		/// </summary>
		/// <param name="userName">User name for whom the data should be retreived</param>
        /// <param name="folderPath">folder path</param>
        /// <returns>true if available else false</returns>
        public bool IsWorkspaceTemplateListPersisted(string userName,string folderPath)
        {
            return isPersistedDataAvailable(WORKSPACETEMPLATE_LIST_FILENAME, userName, folderPath);
        }
		
		/// <summary>
		/// Retrieves the workspace template list 
		/// </summary>
		/// <param name="userName">User name for whom the data should be retreived</param>
        /// <returns>workspace template list</returns>
        public object RetrieveWorkspaceTemplateList(string userName)
        {
            string retValue = string.Empty;
            string key = string.Empty;
            key = GetDictionaryValue(userName, WORKSPACETEMPLATE_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            // If the WT000000 key was never recorded, the path passed here is null and the
            // retrieval sees no file.
            return retrievePersistedDataFromLocally(key, true);
        }
		
		public bool SaveWorkspaceLocally() 
		
		{
			return true;
		}
        #endregion
		#region Public - Dictionary

		/// <summary>
		///		This method will add entry to the according to the user 
		///		dictionary file. This will store Key and value
		/// </summary>
		/// <param name="userName">User Name used to logged in</param>
		/// <param name="key">entry key</param>
		/// <param name="value">entry value</param>
        /// <param name="persistedFileName">persisted file name from which the key is to be retrieved</param>
        public void addIntoDictionary(string userName, string key, string value, string persistedFileName)
        {
            string dictionaryFilePath = string.Empty;
            // Resolves the dictionary file path and creates its folder, which means even a lookup
            // creates <root>\ILClient\<user>\<client>.
            dictionaryFilePath = GetDictionaryPath(userName, persistedFileName);
            // Loads the current dictionary when the file exists; otherwise starts from an empty
            // map so the first entry creates the file.
            if (isPersistedDataAvailableLocally(dictionaryFilePath))
            {
                object obj = retrievePersistedDataFromLocally(dictionaryFilePath, true);
                if (obj != null)
                    this.mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
            }
            else
                this.mapWorkspaceAndFilePath = new Dictionary<string, string>();
            // IsEntryInDictionary rereads the file into the shared field. When the key is found,
            // removeEntryFromDictionary rereads again, removes the key and saves, so the field no
            // longer holds the key and the Add below cannot hit a duplicate-key exception.
            if (IsEntryInDictionary(userName, key, persistedFileName))
            {
                removeEntryFromDictionary(userName, key, persistedFileName);
                // Adds the new value, so an existing key ends up replaced by the latest value.
                this.mapWorkspaceAndFilePath.Add(key, value);
            }
            else
                this.mapWorkspaceAndFilePath.Add(key, value);
            // The whole map is written back, so the dictionary file always holds the complete set
            // of entries, not just the change.
            persistDataLocally(mapWorkspaceAndFilePath, dictionaryFilePath);
        }
		/// <summary>
		/// clears the entries with same directory as file name
		/// </summary>
		/// <param name="userName">user name</param>
		/// <param name="dirName">directory name</param>
		/// <param name="persistedFileName">file name</param>
		/// <returns>true if success</returns>
	    public bool ClearEntryFromDictionary(string userName, string dirName,
			string persistedFileName)
	    {
            string dictionaryFilePath = string.Empty;
            // persistedFileName is the dictionary file name without extension; GetDictionaryPath
            // adds .dat and places it in the user's client folder.
            dictionaryFilePath = GetDictionaryPath(userName, persistedFileName);
            // Keys are collected first and removed in a second loop, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            List<string> keyToBeDeleted= new List<string>();
            bool retVal = false;
            if (isPersistedDataAvailableLocally(dictionaryFilePath))
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                object obj = retrievePersistedDataFromLocally(dictionaryFilePath, true);
                if (obj != null)
                    dict = obj as Dictionary<string, string>;
				// If the stored object is not a Dictionary<string, string>, the as-cast yields
				// null here.
				foreach (var item in dict)
				{
					// Selects entries whose stored path begins with dirName, using a plain string
					// prefix test. The shared file-split location entry is kept whatever its
					// value; its key is compared case-insensitively.
					if (item.Value.StartsWith(dirName) 
						&& ! item.Key.ToLower().Equals(
							CommonUtilities.GetFileSplitSharedModeLocation().ToLower()))
					{
						keyToBeDeleted.Add(item.Key);
					}
				}
				foreach (var item in keyToBeDeleted)
				{
					dict.Remove(item);
				}
                // Rewrites the dictionary file even when no key matched.
                persistDataLocally(dict, dictionaryFilePath);
				// True means only that the dictionary file existed and was rewritten, not that any
				// entry was removed. A missing dictionary file returns false.
				retVal = true;
            }
			return retVal;
	    }
		/// <summary>
        /// This method will remove entry from the dictionary according to the user 
        ///	dictionary file.
		/// </summary>
		/// <param name="userName">User Name used to logged in</param>
		/// <param name="key">entry key</param>
        /// <param name="persistedFileName">persisted file name from which the key is to be removed</param>
        /// <returns>true if the removal is success else false</returns>
        public bool removeEntryFromDictionary(string userName, string key, string persistedFileName)
        {
            string dictionaryFilePath = string.Empty;
            // Unlike addIntoDictionary, nothing is created when the dictionary file is missing;
            // the method just reports false.
            dictionaryFilePath = GetDictionaryPath(userName, persistedFileName);
            bool retVal = false;
            if (isPersistedDataAvailableLocally(dictionaryFilePath))
            {
                // deleteIfFaulty is true, so a corrupt dictionary file is deleted and obj is null,
                // giving false here.
                object obj = retrievePersistedDataFromLocally(dictionaryFilePath, true);
                if (obj != null)
                {
                    this.mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
                    // Removing a key that is absent is not an error for Dictionary.Remove; the
                    // file is still rewritten and true is returned.
                    this.mapWorkspaceAndFilePath.Remove(key);
                    persistDataLocally(this.mapWorkspaceAndFilePath, dictionaryFilePath);
                    retVal = true;
                }
            }
            return retVal;
        }
        /// <summary>
        /// This method will tells weather the key is available in persisted file or not.
        /// </summary>
        /// <param name="userName">User Name of the corresponding user</param>
        /// <param name="key">proper key for searching</param>
        /// <param name="persistedFileName">persisted file name from which the key is to be read</param>
        /// <returns>returns true if key is available, else false</returns>
        public bool IsEntryInDictionary(string userName, string key, string persistedFileName)
        {
            string dictionaryFilePath = string.Empty;
            dictionaryFilePath = this.GetDictionaryPath(userName, persistedFileName);
            bool retVal = false;
            // A missing dictionary file simply means no entries, so the result is false without
            // touching disk.
            if (isPersistedDataAvailableLocally(dictionaryFilePath))
            {
                object obj = retrievePersistedDataFromLocally(dictionaryFilePath, true);
                if (obj != null)
                {
                    // Overwrites the shared field as a side effect. addIntoDictionary depends on
                    // this reread when deciding whether to remove an existing key first.
                    this.mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
                    retVal = this.mapWorkspaceAndFilePath.ContainsKey(key);
                }
            }
            return retVal;
        }
        
		/// <summary>
		/// This method will look into the dictionary and will return the value based on key
		/// </summary>
		/// <param name="userName">User name of the corresponding user</param>
		/// <param name="key">Proper key for seaching</param>
        /// <param name="persistedFileName">persisted file name from which the key is to be retrieved</param>
        /// <returns>valueif the key is available, else null</returns>
        public string GetDictionaryValue(string userName, string key, string persistedFileName)
        {
            string dictionaryFilePath = string.Empty;
            dictionaryFilePath = GetDictionaryPath(userName, persistedFileName);
            // Null, not empty, is the result when the file, the object or the key is absent.
            // Callers such as buildFullPath test with IsNullOrEmpty or with both "" and null.
            string retVal = null;
            if (isPersistedDataAvailableLocally(dictionaryFilePath))
            {
                object obj = retrievePersistedDataFromLocally(dictionaryFilePath, true);
                if (obj != null)
                {
                    this.mapWorkspaceAndFilePath = obj as Dictionary<string, string>;
					// ContainsKey before TryGetValue is redundant but harmless; retVal stays null
					// when the key is missing.
					if (this.mapWorkspaceAndFilePath.ContainsKey(key))
					{
						this.mapWorkspaceAndFilePath.TryGetValue(key, out retVal);
					}
                }
            }
            return retVal;
        }
		#endregion
		/// <summary>
		/// Returns the path where the Dictionary file which maps the user with workspace path
		/// would be created / saved
		/// </summary>
		/// <param name="userName">user name for whom the dictionary is kept</param>
		/// <param name="fileName">dictionary file name without extension</param>
		/// <returns>full path of the dictionary file</returns>
		private string GetDictionaryPath(string userName, string fileName)
		{
			// Builds <root>\ILClient\<user>\<client>\<fileName>.dat, where the root is picked from
			// configuration below.
			string filePath = string.Empty;
			string folderPath = string.Empty;
			
			//frame up the folder structure
			folderPath = Path.Combine(ILCLIENT, userName);
			folderPath = Path.Combine(folderPath, this.clientName);
			
			//create given folder
			bool appPathUsed = false;
			// The temporary storage root is used only when UseApplicationPathForPersistence, after
			// trimming and lower-casing, equals "true". For example " TRUE " selects it, while
			// "yes" or an empty value falls back to GetDataStoragePath.
			string strUseAppPath = BusinessConfiguration.GetConfigurationValue(
				"UseApplicationPathForPersistence");
			if (!string.IsNullOrEmpty(strUseAppPath) 
				&& strUseAppPath.Trim().ToLower() == "true")
			{
				appPathUsed = true;
			}
			if (appPathUsed)
			{
				filePath = BusinessConfiguration.GetTempDataStoragePath();
			}
			else
			{
				filePath = BusinessConfiguration.GetDataStoragePath();
			}
			filePath = Path.Combine(filePath, folderPath);
            // The folder is created on every call, so merely asking for the dictionary path has
            // the side effect of creating the client folder.
            createDirectory(filePath);
			
			// An empty fileName gets no extension, so the method then returns just the folder
			// path.
			if (fileName != string.Empty)
			{
				fileName += PersistenceManager.FILEEXT;
			}
			return Path.Combine(filePath, fileName);
		}

		/// <summary>
		/// Returns the default file split folder of the user and creates it when missing
		/// </summary>
		/// <param name="userName">user name</param>
		/// <param name="folderpath">folder path to be appended</param>
		/// <returns>default folder path</returns>
		public string GetFileSplitDefaultPathForUser(string userName, string folderpath)
		{
			string subFolderPath = string.Empty;
			string defaultPath = string.Empty;
			// An empty or null folderpath leaves the path at ILClient\<user>\<client>; otherwise
			// the folderpath is added as a further segment.
			if (string.IsNullOrEmpty(folderpath))
			{
				subFolderPath = Path.Combine(ILCLIENT, userName);
				subFolderPath = Path.Combine(subFolderPath, clientName);
			}
			else
			{
				subFolderPath = Path.Combine(ILCLIENT, userName);
				subFolderPath = Path.Combine(subFolderPath, clientName);
				subFolderPath = Path.Combine(subFolderPath, folderpath);
			}
			// Only when the client name matches the FileSplitFolderName setting,
			// case-insensitively, does the shared file-split location from the dictionary take
			// precedence.
			if (clientName.ToLower().Equals(BusinessConfiguration.GetConfigurationValue("FileSplitFolderName").ToLower()))
			{
				// An empty return means there is no usable shared entry, or its folder did not
				// exist yet; in either case the standard location below is used.
				defaultPath = GetFileSplitPathValueFromDict(
					CommonUtilities.GetFileSplitSharedModeLocation(), userName, folderpath);
				if (string.IsNullOrEmpty(defaultPath))
				{
					// This branch always uses GetDataStoragePath and ignores
					// UseApplicationPathForPersistence, unlike GetILClientDefaultPathForUser.
					defaultPath = BusinessConfiguration.GetDataStoragePath();
					defaultPath = Path.Combine(defaultPath, subFolderPath);
				}
			}
			else
			{
				defaultPath = BusinessConfiguration.GetDataStoragePath();
				defaultPath = Path.Combine(defaultPath, subFolderPath);
			}
			// The folder is created before returning, so callers can write into it right away.
			createDirectory(defaultPath);
			return defaultPath;
		}

		/// <summary>
		/// Returns the default ILClient folder of the user and creates it when missing
		/// </summary>
		/// <param name="userName">user name</param>
		/// <param name="folderpath">folder path to be appended</param>
		/// <returns>default folder path</returns>
		public string GetILClientDefaultPathForUser(string userName, string folderpath)
		{
			string subFolderPath = string.Empty;
			string defaultPath = string.Empty;
			// Example: user "bob", client "App", folderpath "Job1" gives ILClient\bob\App\Job1
			// under the chosen storage root.
			if (string.IsNullOrEmpty(folderpath))
			{
				subFolderPath = Path.Combine(ILCLIENT, userName);
				subFolderPath = Path.Combine(subFolderPath, clientName);
			}
			else
			{
				subFolderPath = Path.Combine(ILCLIENT, userName);
				subFolderPath = Path.Combine(subFolderPath, clientName);
				subFolderPath = Path.Combine(subFolderPath, folderpath);
			}
			// Same root choice as GetDictionaryPath: the temporary storage path only when
			// UseApplicationPathForPersistence is "true", ignoring case and surrounding spaces.
			bool appPathUsed = false;
			string strUseAppPath = BusinessConfiguration.GetConfigurationValue(
				"UseApplicationPathForPersistence");
			if (!string.IsNullOrEmpty(strUseAppPath)
				&& strUseAppPath.Trim().ToLower() == "true")
			{
				appPathUsed = true;
			}
			if (appPathUsed)
			{
				defaultPath = BusinessConfiguration.GetTempDataStoragePath();
			}
			else
			{
				defaultPath = BusinessConfiguration.GetDataStoragePath();
			}
			// Creating the folder here is why persistData's DEFAULTPATH route can write without
			// checking the folder first.
			defaultPath = Path.Combine(defaultPath, subFolderPath);
			createDirectory(defaultPath);
			return defaultPath;
		}
		
		#region Private-CreatePath
		/// <summary>
		/// Creates file full path
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="fileName"></param>
        /// <param name="folderPath"></param>
        /// <returns>full path</returns>
        private string CreateFilePath(string userName, string fileName,string folderPath)
        {
            // Final fallback path builder used by buildFullPath when no dictionary entry applies,
            // and directly by persistWithoutDictionary.
            string filePath = string.Empty;
            string subFolderPath = string.Empty;
            string persistFilelocation = string.Empty;
            string userFilePath = string.Empty;
            // A non-empty WSB_Storage_Path value switches from the default ILClient location to a
            // custom root.
            persistFilelocation = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

                subFolderPath = Path.Combine(ILCLIENT, userName);
                subFolderPath = Path.Combine(subFolderPath, clientName);
                subFolderPath = Path.Combine(subFolderPath, folderPath);

                // Default route: the same folder GetILClientDefaultPathForUser builds and creates.
                if (persistFilelocation == "" || persistFilelocation == null) // Take default location
                {
                    filePath = GetILClientDefaultPathForUser(userName, folderPath);
                }
                else
                {
                    // CheckPathWithSlash normalises the configured value before it is used as the
                    // root.
                    persistFilelocation = CommonUtilities.CheckPathWithSlash(persistFilelocation);
                    filePath = persistFilelocation;

                    // The custom root itself is never created here; if it is missing the call logs
                    // and throws instead of writing elsewhere.
                    if (!Directory.Exists(filePath))
                    {
                        SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException("Directory Not Found");
                        spex.ErrorCode = "IL_2_9_2";
                        ILCLogging.HandleLogging("Directory Not Found - File Path - " + filePath, LogMessageType.Error, LogMessagePriority.Medium);
                        throw spex;
                    }

                    // Under the custom root the ILClient\<user>\<client>\<folderPath> structure is
                    // rebuilt and created.
                    filePath = Path.Combine(filePath, subFolderPath);
                    this.createDirectory(filePath);
                }

                // The extension is appended on both routes, so callers pass bare names such as
                // "PersistedEvents".
                fileName += PersistenceManager.FILEEXT;
            
            return Path.Combine(filePath, fileName);
        }
        /// <summary>
        /// Creates directory in the specified path if it does not exist
        /// </summary>
        /// <param name="filePath">Complete path of the fileName to be saved</param>
        /// <returns>Returns true if the folder exists or creation is success else false</returns>
        private bool createDirectory(string filePath)
        {
            // The target path is logged at error level on every call, including successful ones.
            ILCLogging.LogError("PersistenceHelper.createDirectory - "+filePath);
            bool retVal = false;

            // Returns true whether the folder already existed or was just created; every failure
            // is thrown, so false is never returned.
            try
            {
                if (!Directory.Exists(filePath))
                {
                    // Creates any missing parent folders along the path as well.
                    Directory.CreateDirectory(filePath);
                    retVal = true;
                }
                else
                    retVal = true;
            }
            catch (UnauthorizedAccessException uaexp)                
            {
                // Access-denied failures are caught first because UnauthorizedAccessException does
                // not derive from IOException; each failure kind gets its own error code before
                // being rethrown as SaveRetrievePersistedDataException.
                SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(uaexp.Message, uaexp);
                srpex.ErrorCode = "IL_2_9_3";
                ILCException.HandleException(uaexp, LogMessageType.Error);
                throw srpex;
            }
            catch (IOException ioex)
            {
                SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ioex.Message, ioex);
                srpex.ErrorCode = "IL_2_9_6";
                ILCException.HandleException(ioex, LogMessageType.Error);
                throw srpex;
            }
            catch (Exception ex)
            {
                // Any other failure gets the general error code, matching the scheme used by
                // persistDataLocally and retrievePersistedDataFromLocally.
                SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ex.Message, ex);
                srpex.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw srpex;
            }
            return retVal;
        }
        #endregion
        /// <summary>
        /// Saves Flag for all previously saved workspace and sync jobs
        /// </summary>
        /// <param name="flag">True or False</param>
        /// <param name="elementName">TagName in xml file.</param>
        public void SaveFlagForSavedWorkspaceOrSyncJobs(bool flag, string elementName)
        {
            try
            {
                // Reads WSBData.xml from the process's current working directory, not from the
                // storage root, so the result depends on where the process was started.
                string strFilePath = Directory.GetCurrentDirectory() + "\\WSBData.xml";

                // A missing file is a silent no-op; nothing is created.
                if (File.Exists(strFilePath))
                {
                    ILCLogging.HandleLogging("Looking for the WSBData.xml at:  " + strFilePath, LogMessageType.Debug, LogMessagePriority.Medium);
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null XmlResolver stops the loader from fetching external resources such as
                    // DTDs referenced by the file.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(strFilePath);
                    XmlNodeList xmlElementList = xmlDoc.GetElementsByTagName(elementName);

                    foreach (XmlNode xmlNodeElement in xmlElementList)
                    {
                        // Every element with the given tag name anywhere in the document receives
                        // "True" or "False", which is bool.ToString's capitalised form.
                        xmlNodeElement.InnerText = flag.ToString();
                    }
                    xmlDoc.Save(strFilePath);
                }
            }
            catch (Exception exp)
            {
                // Load, parse and save failures are logged and swallowed, so callers cannot tell
                // whether the flag was written.
                ILCException.HandleException(exp, LogMessageType.Error);
            }
        }
		#region Public - LargeFiles
		/// <summary>
		/// Method is added to save Large Backup Data in Local System
		/// </summary>
		/// <param name="objectToPersist">object to be persisted</param>
		/// <param name="filePath">full file path</param>
        public void PersistDownloadOptions(object objectToPersist, string filePath)
        {
            try
            {
                // Writes straight to the given full path without adding a dictionary entry or an
                // extension; the target folder must already exist.
                this.persistDataLocally(objectToPersist, filePath);
            }
            catch (Exception ex)
            {
                // Any failure, including the wrapped SaveRetrievePersistedDataException, is
                // handled here and not passed to the caller.
                ILCException.HandleException(ex);
            }
        }
		#endregion

        #region Public - PersistData
        /// <summary>
		/// Persists the object to the given file
		/// </summary>
		/// <param name="objPersist">object to be persisted</param>
		/// <param name="fullFilePath">full file path</param>
        /// <returns>saved location path</returns>
        public string persistData(object objPersist, string fullFilePath)
        {
            // Thin public entry to the locked writer. The caller supplies the exact path, and no
            // dictionary entry is made.
            return persistDataLocally(objPersist, fullFilePath);
        }
		/// <summary>
		/// Persists the data locally
		/// </summary>
		/// <param name="objPersist">object to be persisted</param>
		/// <param name="filePath">full file path</param>
        /// <returns>saved location path</returns>
        private string persistDataLocally(object objPersist, string filePath)
        {
            // Writes are serialized with reads on the same instance because both take thisLock.
            lock (thisLock)
            {
                string sFilePath = string.Empty;
                sFilePath = filePath;

                try
                {
                    using (FileStream fs = File.OpenWrite(sFilePath))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        try
                        {
                            // BinaryFormatter stores type information with the data, so retrieval
                            // returns the original object graph and callers only need a cast. The
                            // whole object graph must be serializable.
                            formatter.Serialize(fs, objPersist);
                        }
                        catch (System.Runtime.Serialization.SerializationException se)
                        {
                            // A SerializationException is neither UnauthorizedAccessException nor
                            // IOException, so after this rethrow it reaches the general catch
                            // below and gets the general error code.
                            throw se;
                        }
                        finally
                        {
                            fs.Close();
                        }
                        // The returned path is the same one passed in; callers treat a non-empty
                        // result as proof of a successful write.
                        return sFilePath;
                    }
                }
                catch (UnauthorizedAccessException uaexp)
                {
                    // Each failure kind is logged through ILCException and rethrown wrapped, with
                    // the original as inner exception, while still inside the lock.
                    SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(uaexp.Message, uaexp);
                    srpex.ErrorCode = "IL_2_9_3";
                    ILCException.HandleException(uaexp, LogMessageType.Error);
                    throw srpex;
                }
                catch (IOException ioex)
                {
                    SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ioex.Message, ioex);
                    srpex.ErrorCode = "IL_2_9_6";
                    ILCException.HandleException(ioex, LogMessageType.Error);
                    throw srpex;
                }
                catch (Exception ex)
                {
                    SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ex.Message, ex);
                    srpex.ErrorCode = "IL_2_9_7";
                    ILCException.HandleException(ex, LogMessageType.Error);
                    throw srpex;
                }
            }
           
        }
		#endregion
		#region Private - BuildFilePath
		/// <summary>
		/// Resolves the shared file-split folder recorded in the dictionary for this user. An empty
		/// string means the entry is missing or its folder was not there when checked.
		/// </summary>
		private string GetFileSplitPathValueFromDict(string keyName, 
			string userName, string folderPath)
		{
			string dictionaryFilePath = CommonUtilities.GetDictionaryFileName();
			string retVal = string.Empty;
			string directoryPath = string.Empty;
			string relativeDirPath = string.Empty;
			if (string.IsNullOrEmpty(folderPath))
			{
				// The dictionary key is keyName alone, or folderPath\keyName when a folder path is
				// given.
				relativeDirPath = keyName;
			}
			else
			{
				relativeDirPath = Path.Combine(folderPath, keyName);
			}
			if (this.IsEntryInDictionary(userName,
				relativeDirPath, dictionaryFilePath))
			{
				string dictionaryValue = string.Empty;
				dictionaryValue = GetDictionaryValue(userName, relativeDirPath, dictionaryFilePath);
				// When the mapped folder exists, ILClient\<client>\<folderPath> is appended unless
				// the stored value already contains it. For example, stored "D:\Share" with client
				// "FS" and folder "Job1" gives D:\Share\ILClient\FS\Job1, while a stored value
				// that already contains ILClient\FS\Job1 is used unchanged.
				if (Directory.Exists(dictionaryValue))
				{
					//append the folder path here. to avoid directory path not found error
					relativeDirPath = Path.Combine(ILCLIENT, clientName);
					relativeDirPath = Path.Combine(relativeDirPath, folderPath);

					// The containment check is a case-sensitive substring search on the stored
					// value.
					if (dictionaryValue.IndexOf(relativeDirPath) < 0)
					{
						//append the dictionary value, if it doesn't include the relative path
						directoryPath = Path.Combine(dictionaryValue, relativeDirPath);
					}
					else
					{
						// if it is already having the relative path - donot append
						directoryPath = dictionaryValue;
					}

					if (!Directory.Exists(directoryPath))
					{
						this.createDirectory(directoryPath);
					}
				}
				else
				{
					// When the mapped folder is missing it is recreated only if its drive or root
					// exists. directoryPath stays empty in this branch, so this call still returns
					// "" and the caller uses its fallback.
					DirectoryInfo info = new DirectoryInfo(dictionaryValue);
					if (info.Root.Exists)
					{
						// if the disk/root exist then create the folder
						this.createDirectory(dictionaryValue);
					}
				}
			}
			// Empty unless the mapped folder existed at the time of the check.
			return directoryPath;
		}
		/// <summary>
		/// Same resolution as GetFileSplitPathValueFromDict, but the appended relative path also
		/// includes the user: ILClient\&lt;user&gt;\&lt;client&gt;\&lt;folderPath&gt;.
		/// </summary>
		private string GetPathValueFromDict(string keyName, 
			string userName, string folderPath)
		{
			string dictionaryFilePath = CommonUtilities.GetDictionaryFileName();
            string retVal = string.Empty;
			string directoryPath = string.Empty;
			string relativeDirPath = string.Empty;
			if (string.IsNullOrEmpty(folderPath))
			{
				relativeDirPath = keyName;
			}
			else
			{
				relativeDirPath = Path.Combine(folderPath, keyName);
			}
			if (this.IsEntryInDictionary(userName, 
				relativeDirPath, dictionaryFilePath))
			{
				string dictionaryValue = string.Empty;
				dictionaryValue = GetDictionaryValue(userName, relativeDirPath, dictionaryFilePath);
				// If the stored folder is missing, it is created without checking its root first.
				// The method still returns "" for that call, which sends buildFullPath to
				// CreateFilePath.
				if (Directory.Exists(dictionaryValue))
				{
					//append the folder path here. to avoid directory path not found error
					relativeDirPath = Path.Combine(ILCLIENT, userName);
					relativeDirPath = Path.Combine(relativeDirPath, clientName);
					relativeDirPath = Path.Combine(relativeDirPath, folderPath);

					// Example: stored "E:\Data", user "bob", client "App", empty folderPath gives
					// E:\Data\ILClient\bob\App.
					if (dictionaryValue.IndexOf(relativeDirPath) < 0)
					{
						//append the dictionary value, if it doesn't include the relative path
						directoryPath = Path.Combine(dictionaryValue, relativeDirPath);
					}
					else
					{
						// if it is already having the relative path - donot append
						directoryPath = dictionaryValue;
					}

					if (!Directory.Exists(directoryPath))
					{
						this.createDirectory(directoryPath);
					}
				}
				else
				{
					//for path specified earlier which is not available now, 
					//create the missing folders.
					//dont append the default location here
					this.createDirectory(dictionaryValue);
				}
			}
			// An empty result tells buildFullPath that no usable user-parameter folder was found.
			return directoryPath;
		}
		/// <summary>
		/// Resolves the full .dat path for a file. Order: an explicit userDefinePath, then
		/// dictionary-based locations, then CreateFilePath's default or configured root.
		/// </summary>
		private string buildFullPath(bool blnsaveLocal, string fileName, 
			string userName, string userDefinePath, bool setDefaultPath, string folderPath)
		{
			string filePath = string.Empty;
			string dictionaryFilePath = CommonUtilities.GetDictionaryFileName();
			string relativePath= string.Empty;
			// An explicit folder wins over everything else, but it must already exist; it is not
			// created here.
			if (userDefinePath != string.Empty && userDefinePath != null)
			{
				// Example: userDefinePath "C:\Out" and fileName "Report" give C:\Out\Report.dat.
				if (Directory.Exists(userDefinePath))
					filePath = Path.Combine(userDefinePath, fileName + PersistenceManager.FILEEXT);
				else
				{
					SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException("Directory Not Found");
					spex.ErrorCode = "IL_2_9_2";
					spex.DisplayMessageToUser = "Directory Not Found - File Path - " + userDefinePath;
					ILCException.HandleException(spex, LogMessageType.Error);
					throw spex;
				}
			}
			else
			{
				string dictionaryValue = string.Empty;
                // blnsaveLocal is set for "WorkSpace_" files. They go to the folder recorded under
                // the user-parameter path key, with ILClient\<user>\<client>\<folderPath> appended
                // by GetPathValueFromDict.
                if (blnsaveLocal)
                {
                    // If this returns empty, the join below yields just the file name, but the
                    // empty dictionaryValue then sends the code to CreateFilePath, which replaces
                    // that partial result.
                    dictionaryValue = this.GetPathValueFromDict(
					CommonUtilities.GetUserParamPathlocation(),
					userName, folderPath);
                    filePath = Path.Combine(dictionaryValue, fileName + PersistenceManager.FILEEXT);
				}
                else
                {
					// For the file-split client the shared location is resolved with an empty
					// folder path, and the folder path is added afterwards.
					if (clientName.ToLower().Equals(BusinessConfiguration.GetConfigurationValue("FileSplitFolderName").ToLower()))
					{
						dictionaryValue = GetFileSplitPathValueFromDict(
							CommonUtilities.GetFileSplitSharedModeLocation(), userName, "");
						// Example: shared location "D:\Share\ILClient\FS" and folderPath "Job1"
						// give D:\Share\ILClient\FS\Job1, which is then created.
						if (!string.IsNullOrEmpty(dictionaryValue) && !string.IsNullOrEmpty(folderPath))
						{
							//for filesplit having folderpath(i.e syncJobName) - folderpath needs to be appended
							dictionaryValue = Path.Combine(dictionaryValue, folderPath);
						}
						if (!string.IsNullOrEmpty(dictionaryValue))
						{
							createDirectory(dictionaryValue);
						}
					}
                    // Without a shared location, the dictionary is asked for the full path
                    // recorded by an earlier persistData under fileName or folderPath\fileName.
                    // That value already includes .dat, so it is used as is.
                    if (string.IsNullOrEmpty(dictionaryValue))
                    {
                        if (string.IsNullOrEmpty(folderPath))
                        {
                            relativePath = fileName;
                        }
                        else
                        {
                            relativePath = Path.Combine(folderPath, fileName);
                        }
                        // Returns null when no earlier save recorded this key, and the check below
                        // then falls through to CreateFilePath.
                        dictionaryValue = GetDictionaryValue(userName, relativePath, dictionaryFilePath);
                        filePath = dictionaryValue;
                    }
                    else
                    {
                    filePath = Path.Combine(dictionaryValue, fileName + PersistenceManager.FILEEXT);
				}
                }
				// Both null and empty count as "nothing found", so the final fallback is
				// CreateFilePath's default ILClient folder or the WSB_Storage_Path root.
				if (dictionaryValue == "" || dictionaryValue == null)
				{
					filePath = this.CreateFilePath(userName, fileName,folderPath);
				}

			}
			// A path is always returned or an exception thrown. Several branches create folders
			// along the way, so resolving a path can change the disk even when nothing is written.
			return filePath;
		}
		#endregion

        /// <summary>
        /// function to retrieve persisted path form dictionary
        /// </summary>
        /// <param name="fileName">file name of the saved data(without dat)</param>
        /// <param name="userName">user name for whom the data is saved</param>
        /// <param name="userDefinePath">user defined path the data is to be saved</param>
        /// <param name="setDefaultPath">is the user defined path should be set as default path</param>
        /// <param name="folderPath">folder path to save the data</param>
        /// <returns>path from the dictionary</returns>
        public string GetPersistencePath(string fileName, string userName,
			string userDefinePath, bool setDefaultPath, string folderPath)
		{
            string filePath = string.Empty;
            // Same routing as persistData, but without writing anything. The "DEFAULTPATH" match
            // here ignores case, while persistData compares it exactly.
            if (string.Compare(userDefinePath, "DEFAULTPATH", true) == 0)
            {
                // DEFAULTPATH maps to the ILClient default folder, and that folder is created as
                // part of computing the path.
                filePath = GetILClientDefaultPathForUser(userName, folderPath);
				filePath = Path.Combine(filePath, fileName + PersistenceManager.FILEEXT);
				userDefinePath = "";

            }
            else if(fileName.StartsWith("WorkSpace_"))
            {

                // Names starting with "WorkSpace_", compared case-sensitively, use the
                // user-parameter folder route in buildFullPath.
                filePath = buildFullPath(true, fileName, userName, userDefinePath, setDefaultPath, folderPath);
            }
            else
			{
				filePath = buildFullPath(false, fileName, userName, userDefinePath, setDefaultPath, folderPath);
			}
            return filePath;
        }

        /// <summary>
        /// saves the local function data
        /// </summary>
        /// <param name="objPersist">the object to be persisted</param>
        /// <param name="fileName">file reference name</param>
        /// <param name="userName">user name</param>
        /// <param name="userDefinePath">user defined path</param>
        /// <param name="setDefaultPath">set the user defined path as default path</param>
        /// <param name="folderPath">folder path to save data</param>
        /// <returns>saved path</returns>
        public string persistData(object objPersist, string fileName, 
			string userName, string userDefinePath, bool setDefaultPath, string folderPath)
        {
			string returnValue = string.Empty;
            string fullFilePath = string.Empty;
            string savedLocation = string.Empty;
            string relativePath = string.Empty;
			// Every dictionary entry made below goes to the same dictionary file, named by
			// GetDictionaryFileName, in this user's client folder.
			string dictionaryFilePath = CommonUtilities.GetDictionaryFileName();
            // Key under which a user-chosen default folder is recorded when setDefaultPath is set.
            string dictionaryKey = CommonUtilities.GetUserParamPathlocation();

			// Exact, case-sensitive match. The sentinel is then cleared, so the dictionary step
			// below records the file path rather than "DEFAULTPATH".
			if (userDefinePath == "DEFAULTPATH")
			{
                fullFilePath = GetILClientDefaultPathForUser(userName, folderPath);
                fullFilePath = Path.Combine(fullFilePath, fileName + PersistenceManager.FILEEXT);
                userDefinePath = "";
			}
			else if (fileName.StartsWith("WorkSpace_"))
			{
				fullFilePath = buildFullPath(true, fileName, userName, 
					userDefinePath, setDefaultPath, folderPath);
			}
			else
			{
				fullFilePath = buildFullPath(false, fileName, userName, 
					userDefinePath, setDefaultPath, folderPath);
			}
			bool previousFileExist = false;
            // Checked before writing so that a failure in the dictionary step deletes only a file
            // this call created, never one that already existed.
            previousFileExist = isPersistedDataAvailableLocally(fullFilePath);
			// Write failures propagate straight from persistDataLocally, already wrapped, and are
			// not caught by the try below.
			savedLocation  = persistDataLocally(objPersist, fullFilePath);
			// Covers only the dictionary bookkeeping that follows a successful write.
			try
			 {       
				if (savedLocation != null && savedLocation != "")
				{
					string keyName = string.Empty;
					// a user defined default path is stored against the common user parameter key
					if (setDefaultPath && userDefinePath != "")
					{
						// With setDefaultPath and an explicit folder, the folder itself is stored
						// under the user-parameter key, or folderPath\<that key>, so later
						// workspace saves resolve to it.
						if (string.IsNullOrEmpty(folderPath))
						{
							keyName = dictionaryKey;
						}
						else
						{
							keyName = Path.Combine(folderPath, dictionaryKey);
						}
						// An existing default-folder entry is not replaced; the first folder
						// recorded for the key is kept.
						if (!this.IsEntryInDictionary(userName, keyName, dictionaryFilePath))
						{
							this.addIntoDictionary(userName, keyName, userDefinePath, dictionaryFilePath);
						}
					}
					else
					{
						// Otherwise the full file path is stored under fileName or
						// folderPath\fileName. This is the entry buildFullPath and readDefaultPath
						// later use to find the file again.
						if (string.IsNullOrEmpty(folderPath))
						{
							keyName = fileName;
						}
						else
						{
							keyName = Path.Combine(folderPath, fileName);
						}
						// Added only when missing, so a later save that resolves to a different
						// path does not update the recorded location.
						if (!this.IsEntryInDictionary(userName, keyName, dictionaryFilePath))
						{
							addIntoDictionary(userName, keyName, fullFilePath, dictionaryFilePath);
						}
					}
					returnValue = savedLocation;
				}
			}
			 catch (Exception ex)
			 {
				 
				 // The exception message is fixed while the underlying message goes into
				 // DisplayMessageToUser. The original exception is logged, but it is not attached
				 // as inner exception.
				 SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException("Directory Not Found");
				 spex.ErrorCode = "IL_2_9_7";
				 spex.DisplayMessageToUser = ex.Message;
				 ILCException.HandleException(ex, LogMessageType.Error);
				 // Rollback: the newly written file is deleted so that no file is left on disk
				 // without its dictionary entry. A file that existed before this call is left in
				 // place.
				 if (savedLocation != null && savedLocation != "" && !previousFileExist)
				 {
					 //delete the file, if it was partially saved
					 DeletePersistedData(savedLocation);
				 }
				 throw spex;
			 }
           
            return returnValue;
        }
		

		/// <summary>
		/// Retrieves the download options
		/// </summary>
		/// <param name="filePath">file path</param>
		/// <returns>retrieved object</returns>
        public object RetrieveDownloadOptions(string filePath)
        {
            object objRetrieve = null;
            try
            {
                // Reads the exact path given. Any failure, including a missing file, is logged and
                // swallowed, and null is returned.
                objRetrieve = retrievePersistedDataFromLocally(filePath);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return objRetrieve;
        }

        #region Public - RetrievePersistedData
        /// <summary>
		/// Retrieves the object persisted in the given file
		/// </summary>
		/// <param name="fullFilePath">full file path</param>
        /// <returns>deserialized object</returns>
        public object retrievePersistedData(string fullFilePath)
        {
            // Reads the exact path with deleteIfFaulty false, so a missing or unreadable file
            // throws.
            return retrievePersistedDataFromLocally(fullFilePath);
            
        }
        /// <summary>
		/// Reads and deserializes the object persisted in the given file
		/// </summary>
		/// <param name="filePath">full file path</param>
		/// <param name="deleteIfFaulty">deletes the file instead of throwing when it cannot be read</param>
        /// <returns>deserialized object</returns>
        private object retrievePersistedDataFromLocally(string filePath, bool deleteIfFaulty = false)
        {
            // Same lock as the writer, so a read never overlaps a write made through this
            // instance.
            lock (thisLock)
            {
                object objret = null;
                string sFilePath = filePath;
				// A missing file always throws the not-found error code, even when deleteIfFaulty
				// is true.
				if (File.Exists(sFilePath))
				{
					try
					{
						// FileShare.ReadWrite lets the file be opened even if another handle
						// already has it open for reading or writing.
						using (FileStream fs = File.Open(sFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
						{
							BinaryFormatter formatter = new BinaryFormatter();
							try
							{
								// Rewinds to the start before deserializing the single object
								// graph stored in the file.
								fs.Position = 0;
								objret = formatter.Deserialize(fs);
							}
							catch (System.Exception ex)
							{
								throw ex;
							}
							finally
							{
								fs.Close();
							}
						}
					}
					catch (UnauthorizedAccessException uaexp)
					{
						// Access-denied errors are always rethrown, whatever deleteIfFaulty says.
						SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(uaexp.Message, uaexp);
						srpex.ErrorCode = "IL_2_9_3";
						ILCException.HandleException(uaexp, LogMessageType.Error);
						throw srpex;
					}
					catch (Exception ex)
					{
						// Any other failure, such as corrupt or incompatible serialized data, is
						// wrapped with the general error code.
						SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ex.Message, ex);
						srpex.ErrorCode = "IL_2_9_7";
						ILCException.HandleException(ex, LogMessageType.Error);
						// With deleteIfFaulty, used by the dictionary and list readers, an
						// unreadable file is removed and null returned, so the next save starts
						// fresh instead of failing on every read.
						if (deleteIfFaulty)
						{
							objret = null;
							if (File.Exists(filePath))
							{
								try
								{
									// Delete failures are ignored here; the caller still gets
									// null.
									File.Delete(filePath);
								}
								catch
								{ }
							}
						}
						else
						{
							throw srpex;
						}
					}
				}
                else
					{
						// Logged at medium priority rather than passed to ILCException, then
						// thrown.
						SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException("File Not Found-" + filePath);
						spex.ErrorCode = "IL_2_9_1";
						ILCLogging.HandleLogging("File Not Found - File Path - " + filePath, LogMessageType.Error, LogMessagePriority.Medium);
						throw spex;
					}
                return objret;
            }
        }
        /// <summary>
        /// Retrieves the local persisted data, retrying up to three times with an increasing delay
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="folderPath">The folder Path.</param>
        /// <returns>persisted data</returns>
        /// <exception cref="System.Exception">The last failure when all retries fail</exception>
        public object retrievePersistedDataWithRetry(string fileName, string userName, string folderPath)
        {
            // Three attempts in total. The waits grow linearly: none before the first try, 1 s
            // before the second, 2 s before the third, so at most 3 s of sleeping.
            int maxretry = 3;
            Exception exp = null;


            for (int loopIndex = 0; loopIndex < maxretry; loopIndex++)
            {
                try
                {
                    // Sleeping blocks the calling thread.
                    if (loopIndex > 0)
                    {
						System.Threading.Thread.Sleep(loopIndex * 1000);
                    }
                    // A successful attempt returns at once. Each failure is logged and remembered,
                    // so only the last one is rethrown.
                    return this.retrievePersistedData(fileName, userName, folderPath);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    exp = ex;
                }
            }
            // After three failures exp is always set, so the method ends by throwing that last
            // exception.
            if (exp != null)
            {
                throw exp;
            }

            return null;
        }
        /// <summary>
        /// method to retrieve the local persisted data
        /// </summary>
        /// <param name="fileName">file name to retrieve the data</param>
        /// <param name="userName">user name to retrieve the data</param>
        /// <param name="folderPath">folder path to retrieve the data</param>
        /// <returns>local persisted data</returns>
        public object retrievePersistedData(string fileName, string userName, string folderPath)
        {
            bool returnValue = false;
            bool bWorkspace = false;

            string fullFilePath = string.Empty;
            string savedLocation = string.Empty;
            string dictionaryLocation = string.Empty;
            string relativePath = string.Empty;
            // Case-sensitive "WorkSpace_" prefix check, the same rule persistData uses, so reads
            // resolve to the same place the write did.
            if (fileName.StartsWith("WorkSpace_"))
            {
                fullFilePath = buildFullPath(true, fileName, userName, "", false, folderPath);
                bWorkspace = true;
            }
            else
            {

                fullFilePath = buildFullPath(false, fileName, userName, "", false, folderPath);
            }
            savedLocation = fullFilePath;
            // If the resolved path has no file, non-workspace data gets a second chance through
            // the dictionary entry that persistData recorded under fileName or
            // folderPath\fileName.
            if (!isPersistedDataAvailableLocally(fullFilePath))
            {
                // Workspace files have no dictionary fallback; if the user-parameter route finds
                // nothing, the lookup fails.
                if (!bWorkspace)
                {
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        relativePath = fileName;
                    }
                    else
                    {
                        relativePath = Path.Combine(folderPath, fileName);
                    }
                    // Returns the recorded full path or null, and the existence check below
                    // handles both.
                    fullFilePath = readDefaultPath(relativePath
                        , userName);
                    returnValue = isPersistedDataAvailableLocally(fullFilePath);

                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = true;
            }

            if (returnValue)
            {
                return retrievePersistedDataFromLocally(fullFilePath);
            }
            else
            {
                SaveRetrievePersistedDataException spex=null;
                // The detailed message with the names is used only when fileName and userName are
                // set and folderPath is empty; every other combination gets the short message.
                if ((!string.IsNullOrEmpty(fileName)) &&
                    (!string.IsNullOrEmpty(userName)) &&
                    (string.IsNullOrEmpty(folderPath)))
                {
                   spex = new SaveRetrievePersistedDataException("File Not Found. Filename:" + fileName + " user name:" + userName + " folder path:" + folderPath);
                }
                else
                {
                    spex = new SaveRetrievePersistedDataException("File Not Found.");
                }

                spex.ErrorCode = "IL_2_9_1";
                // Shows both the first resolved path and the dictionary fallback path, which helps
                // tell whether the file was saved elsewhere.
                spex.DisplayMessageToUser = "File Not Found - Original File Path - " + savedLocation + " - Actual File Path - " + fullFilePath;
                ILCException.HandleException(spex, LogMessageType.Error);
                throw spex;
            }
        }

		private bool isPersistedDataAvailableLocally(string filePath)
		{
			// Plain existence check used throughout to decide between reading, writing or falling
			// back.
			if (File.Exists(filePath))
				return true;
			return false;
		}

        /// <summary>
        /// Retrieves the saved workspace object
        /// </summary>
        /// <param name="userName">User name for whom the file was created</param>
        /// <param name="workspaceID">Workspace ID associated with the file</param>
        /// <param name="folderPath">It needs to be empty</param>
        /// <returns>Persisted Saved workspace Object</returns>
        public FileInfo getSavedWorkspaceDetailObject(string userName, string workspaceID, string folderPath)
        {
            // Workspace detail files are named WorkSpace_<user>_<id>. Example: user "bob", id "42"
            // gives WorkSpace_bob_42.dat in the user-parameter route.
            string fileName = "WorkSpace_" + userName + "_" + workspaceID;
            string filePath = string.Empty;
            filePath = filePath + "\\" + fileName;
            // Resolved with blnsaveLocal set, the same route persistData takes for "WorkSpace_"
            // names.
            filePath = buildFullPath(true, fileName, userName, "", false, folderPath);

            FileInfo objFileInfo = null;

            // Only checks existence and returns file metadata; the file content is not
            // deserialized.
            if (isPersistedDataAvailableLocally(filePath))
            {
				objFileInfo = new FileInfo(filePath);
            }
            else
            {
				SaveRetrievePersistedDataException spex = null;
				if ((!string.IsNullOrEmpty(workspaceID)) &&
					(!string.IsNullOrEmpty(userName)) &&
					(string.IsNullOrEmpty(folderPath)))
				{
					spex = new SaveRetrievePersistedDataException("File Not Found. workspace ID:" + workspaceID + " user name:" + userName + " folder path:" + folderPath);
				}
				else
				{
					spex = new SaveRetrievePersistedDataException("File Not Found.");
				}
                spex.ErrorCode = "IL_2_9_1";
                ILCLogging.HandleLogging("File Not Found - File Path - " + filePath, LogMessageType.Error, LogMessagePriority.Medium);
                throw spex;
            }
            return objFileInfo;
        }

        /// <summary>
        /// Checks if the persisted local data for the given file name and user name is available or not
        /// </summary>
        /// <param name="fileName">file name to check </param>
        /// <param name="userName">user name to check </param>
        /// <param name="folderPath">folder path</param>
        /// <returns>true if available</returns>
        public bool isPersistedDataAvailable(string fileName, string userName, string folderPath)
        {
            bool returnValue = false;
            bool bWorkspace = false;

            string fullFilePath = string.Empty;
            string relativePath = string.Empty;
            // Mirrors retrievePersistedData's lookup without reading. Path resolution may still
            // create folders, so this check is not free of side effects on disk.
            if (fileName.StartsWith("WorkSpace_"))
            {
                fullFilePath = buildFullPath(true, fileName, userName, "", false, folderPath);
                bWorkspace = true;
            }
            else
            {
                fullFilePath = buildFullPath(false, fileName, userName, "", false, folderPath);
            }
            // True as soon as either the resolved path or, for non-workspace files, the
            // dictionary-recorded path exists.
            if (!isPersistedDataAvailableLocally(fullFilePath))
            {
                if (!bWorkspace)
                {
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        relativePath = fileName;
                    }
                    else
                    {
                        relativePath = Path.Combine(folderPath, fileName);
                    }
                    fullFilePath = readDefaultPath(relativePath
                        , userName);
                    returnValue = isPersistedDataAvailableLocally(fullFilePath);

                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }

        private string readDefaultPath(string fileName, string userName)
        {
			string userParamFile = CommonUtilities.GetWSBUserOptionFileName(userName);
			string dictionaryValue = string.Empty;
			string dictionaryFilreLoc = CommonUtilities.GetDictionaryFileName();
			// The relative name is used directly as the dictionary key, so it must match the key
			// persistData recorded: fileName or folderPath\fileName.
			dictionaryValue = GetDictionaryValue(userName, fileName, dictionaryFilreLoc);
            return dictionaryValue;
        }

        #endregion
		#region Public-DeletePersistData
		
        /// <summary>
        /// Returns true when the file is gone afterwards, including when it never existed; failures
        /// are wrapped with their error codes and thrown.
        /// </summary>
        private bool DeletePersistedData(string filePath)
        {
            bool retVal = false;
            string sFilePath = filePath;
            try
            {
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);

					// Existence is checked again after deleting, so true means the file is really
					// absent.
					if (!File.Exists(sFilePath))
					{
						retVal = true;
					}
                }
                else
					retVal = true;
            }
            catch (UnauthorizedAccessException uaexp)
            {
                SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(uaexp.Message, uaexp);
                srpex.ErrorCode = "IL_2_9_3";
                ILCException.HandleException(uaexp, LogMessageType.Error);
                throw srpex;
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException srpex = new SaveRetrievePersistedDataException(ex.Message, ex);
                srpex.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw srpex;
            }

            return retVal;
        }
        /// <summary>
        /// Deletes the locally persisted data
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="userName">user name for whom the data is to be deleted</param>
        /// <param name="folderPath">folder path to save the data</param>
        /// <returns>true if the data was deleted</returns>
        public bool DeletePersistedData(string fileName, string userName, string folderPath)
        {
            bool retval = false;
            string dictionartPath = CommonUtilities.GetDictionaryFileName();
            // Always resolved with blnsaveLocal false, even for "WorkSpace_" names, so workspace
            // files go through the non-workspace route here.
            string fileName1 = buildFullPath(false, fileName, userName, "", false, folderPath);
            try
            {
                // The dictionary entry is removed only after the file is confirmed gone, and false
                // is returned only if the file still exists after deletion.
                if (DeletePersistedData(fileName1))
                {
                    // Removes the entry keyed by the bare file name; any folderPath prefix is not
                    // part of this key.
                    removeEntryFromDictionary(userName, fileName, dictionartPath);
                    retval = true;
                }
            }
            catch (Exception ex)
            {
                SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException(ex.Message, ex);
                spex.ErrorCode = "IL_2_9_7";
                ILCException.HandleException(ex, LogMessageType.Error);
                throw spex;
            }

            return retval;
        }
		#endregion	
		#region Public - Helper

		/// <summary>
		/// returns file name with complete appdata folder location
		/// </summary>
		/// <param name="userName">user name inserted for to file name</param>
		/// <param name="fileName">only file name</param>
		/// <returns>file name with complete path</returns>
		public string GetAppDataPath(string userName, string fileName)
		{
			string filePath = string.Empty;
			string subFolderPath = string.Empty;
			subFolderPath = Path.Combine(ILCLIENT, userName);
			subFolderPath = Path.Combine(subFolderPath, clientName);
			//create given folder
			bool appPathUsed = false;
			// Same root rule as GetDictionaryPath: the temporary storage path only when
			// UseApplicationPathForPersistence is "true", ignoring case and spaces.
			string strUseAppPath = BusinessConfiguration.GetConfigurationValue(
				"UseApplicationPathForPersistence");
			if (!string.IsNullOrEmpty(strUseAppPath)
				&& strUseAppPath.Trim().ToLower() == "true")
			{
				appPathUsed = true;
			}
			if (appPathUsed)
			{
				filePath = BusinessConfiguration.GetTempDataStoragePath();
			}
			else
			{
				filePath = BusinessConfiguration.GetDataStoragePath();
			}
			filePath = Path.Combine(filePath, subFolderPath);
			createDirectory(filePath);
			// Unlike GetDictionaryPath no extension is added; fileName is joined exactly as given.
			filePath = Path.Combine(filePath, fileName);
			return filePath;
		}

		/// <summary>
		/// gets all files under the provided directory
		/// </summary>
		/// <param name="userName">user name targeted to search the directory</param>
		/// <param name="folderPath">Folderpath to be appended to local path</param>
		/// <returns>array of file info objects</returns>
		public FileInfo[] GetFilesInDirectories(string userName, string folderPath)
		{
			string fileName = string.Empty;
			string filePath = string.Empty;
			// Resolves a path for a dummy file named "temp" only to learn which folder this user's
			// files resolve to; nothing is written.
			fileName = buildFullPath(false, "temp", userName, "", false, folderPath);
			// A result without a separator character leaves filePath empty, and the folder lookup
			// below then uses an empty path.
			if (fileName != string.Empty && fileName.IndexOf(System.IO.Path.DirectorySeparatorChar) >= 0)
			{
				string[] fileArray = fileName.Split(System.IO.Path.DirectorySeparatorChar);
				// All segments except the last, the file name, are joined back with a trailing
				// backslash. Example: C:\Root\ILClient\bob\App\temp.dat becomes
				// C:\Root\ILClient\bob\App\.
				for (int i = 0; i < fileArray.Length - 1; i++)
				{
					filePath = filePath + fileArray[i];
					filePath = filePath + "\\";
				}
			}
			List<FileInfo> returnList = new List<FileInfo>();
			DirectoryInfo info = new DirectoryInfo(filePath);
			if (info.Exists)
			{
				foreach (FileInfo file in info.GetFiles())
				{
					// The dictionary file itself is excluded by a case-insensitive, trimmed
					// comparison against its name plus ".DAT"; every other file, of any extension,
					// is returned.
					if (file.Name.ToUpper().Trim()
						!= CommonUtilities.GetDictionaryFileName().ToUpper().Trim() + PersistenceManager.FILEEXT.ToUpper())
					{
						returnList.Add(file);
					}
				}
			}

			return returnList.ToArray();
		}
		/// <summary>
		/// overload for getting the files in a directory given its full path
		/// </summary>
		/// <param name="folderPath">full path of the directory</param>
		/// <returns>array of file info objects</returns>
		public FileInfo[] GetFilesInDirectories(string folderPath)
		{
			// Same listing for an explicit folder. A missing folder gives an empty array rather
			// than an exception.
			List<FileInfo> returnList = new List<FileInfo>();
			DirectoryInfo info = new DirectoryInfo(folderPath);
			if (info.Exists)
			{
				foreach (FileInfo file in info.GetFiles())
				{
					if (file.Name.ToUpper().Trim()
						!= CommonUtilities.GetDictionaryFileName().ToUpper().Trim() + PersistenceManager.FILEEXT.ToUpper())
					{
						returnList.Add(file);
					}
				}
			}
			return returnList.ToArray();
		}

        /// <summary>
        /// frames up a filepath to persist data
        /// </summary>
        /// <param name="objPersist">object to be persisted</param>
        /// <param name="fileName">file reference name usedto persist</param>
        /// <param name="userName">user name for whom the data is persisted</param>
        /// <returns>full file path</returns>
        public string persistWithoutDictionary(object objPersist, string fileName, string userName)
        {
            try
            {
                // Resolves through CreateFilePath with an empty folder path, so the file goes to
                // the default or configured root and is never recorded in the dictionary.
                string fullFilePath = CreateFilePath(userName, fileName, "");
                // Because there is no dictionary entry, later retrieval must rebuild the same
                // path, for example with retrievePersistedData on the returned path.
                return persistDataLocally(objPersist, fullFilePath);
            }
            catch (Exception ex)
            {          
                // Every failure, including an already wrapped one, is rewrapped with the general
                // error code and the original message as DisplayMessageToUser.
                SaveRetrievePersistedDataException spex = new SaveRetrievePersistedDataException("Directory Not Found");
                spex.ErrorCode = "IL_2_9_7";
                spex.DisplayMessageToUser = ex.Message;
                ILCException.HandleException(ex, LogMessageType.Error);
                throw spex;
            }
        }
		#region Public - Retrieve List
		/// <summary>
        /// Retrieves the WorkingSet list 
        /// </summary>
        /// <param name="userName">User name for whom the data should be retreived</param>
        /// <returns>WorkingSet list</returns>
        public object RetrieveWorkingSetList(string userName)
        {
            string retValue = string.Empty;
            string key = string.Empty;
            // Looks up the path recorded under WSL000000. deleteIfFaulty is true, so corrupt data
            // returns null while a missing key or file still fails.
            key = GetDictionaryValue(userName, WORKINGSET_LIST_NAME, CommonUtilities.GetDictionaryFileName());
            return retrievePersistedDataFromLocally(key, true);
        }
		#endregion
        #endregion
        #region PersistPendingEvents

        /// <summary>
        /// Frames the data localaly to sync in to the server 
        /// when the network is connected
        /// </summary>
        /// <param name="analyticsEventType">event type</param>
        /// <param name="properties">event properties</param>
        /// <param name="userName">user name</param>
        public void PersistPendingEvent(AnalyticsEventType_DALVIRIA analyticsEventType, Dictionary<string, object> properties, string userName)
        {
            try
            {
                // Each call persists a one-element array holding only this event; the file's
                // existing contents are not read or merged here.
                AnalyticsEvent analyticsEvent = new AnalyticsEvent(analyticsEventType, properties);
                // When WSB_Storage_Path is set, it is passed as an explicit folder, which
                // buildFullPath requires to exist.
                string persistFilelocation = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

                // Empty or missing configuration routes through buildFullPath's dictionary and
                // default-folder lookups under the PersistedEvents name.
                if (string.IsNullOrEmpty(persistFilelocation))
                {
                    // setDefaultPath is false, so persistData records the file path under the key
                    // "PersistedEvents".
                    this.persistData(new AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName,
                        "", false, ""); // default
                }
                else
                {
                    //custom path for persisting files
                    this.persistData(new AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName,
                        persistFilelocation, false, "");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at high priority and swallowed, so a failed save never
                // reaches the caller.
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.High);
                return;
            }
        }

        /// <summary>
        /// Frames the data localaly to sync in to the server 
        /// when the network is connected
        /// </summary>
        /// <param name="analyticsEventType">event type</param>
        /// <param name="properties">event properties</param>
        /// <param name="userName">user name</param>
        public void PersistPendingEvent(AnalyticsEventType_MELTEVEL analyticsEventType, Dictionary<string, object> properties, string userName)
        {
            try
            {
                // Same flow as the AnalyticsEventType_DALVIRIA overload, differing only in the
                // event type passed to AnalyticsEvent.
                AnalyticsEvent analyticsEvent = new AnalyticsEvent(analyticsEventType, properties);
                string persistFilelocation = BusinessConfiguration.GetConfigurationValue(WSB_STORAGE_PATH);

                // Same routing rule: default lookups when WSB_Storage_Path is empty, otherwise
                // that folder passed as an explicit location.
                if (string.IsNullOrEmpty(persistFilelocation))
                {
                    this.persistData(new AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName,
                        "", false, ""); // default
                }
                else
                {
                    this.persistData(new AnalyticsEvent[] { analyticsEvent }, PERSISTED_ANALYTICS_EVENT_FILENAME, userName,
                        persistFilelocation, false, ""); // custom path
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, failures are logged at high priority and not rethrown.
                ILCLogging.HandleLogging(ex.Message, LogMessageType.Error, LogMessagePriority.High);
            }
        }
        #endregion

    }
}
