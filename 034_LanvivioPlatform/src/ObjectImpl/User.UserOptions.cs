#region Using Directives

using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

#endregion

namespace Lanvivio.Platform.ObjectImpl
{
	/// <summary>
	/// User Class
	/// </summary>
	public partial class User : AbstractBusinessObject, IUser
	{
        /// <summary>
        /// Get the working sets.
        /// </summary>
        /// <returns>The working sets.</returns>
        public IWorkingSet[] GetWorkingSets()
		{
			ILCLogging.HandleLogging("Getting working sets at platform started at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			// The working sets are fetched once and cached. Later calls return the same array
			// until the field is reset.
			if (workingSets == null)
			{
                workingSets = SynchronizationManager.Instance.GetWorkingSets(this);
            }
			ILCLogging.HandleLogging("Getting working sets at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			return workingSets;
		}
        
		/// <summary>
		/// To fetch the cloneable Workspace templates.
		/// </summary>
		/// <param name="workspace">The workspace object</param>
		/// <returns>array of cloneable workspace templates</returns>
		public IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace)
		{
			ILCLogging.HandleLogging("Getting cloneable workspace templates at platform started at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			// The cloneable templates share the template cache with GetWorkspaceTemplates. Only
			// templates with ArcEnabled set are returned.
			if (workspaceTemplates == null)
			{
				workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
			}

			if (workspaceTemplates != null)
			{
				
                // The cast requires the cached array to be a WorkspaceTemplate array.
                return Array.FindAll(((WorkspaceTemplate[])workspaceTemplates), delegate(WorkspaceTemplate wsTemplate)
				{
					return (wsTemplate.ArcEnabled);
				});
			}

            ILCLogging.HandleLogging("Getting cloneable workspace templates at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			return workspaceTemplates;
		}
        
        /// <summary>
        /// To fetch the workspace templates.
        /// </summary>
        /// <returns>array of workspace templates</returns>
        public IWorkspaceTemplate[] GetWorkspaceTemplates()
		{
			ILCLogging.HandleLogging("Getting workspace templates at platform started at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			if (workspaceTemplates == null)
			{
				workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
			}
			ILCLogging.HandleLogging("Getting working templates at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);

			return workspaceTemplates;
		}

		/// <summary>
		/// Gets the complete list of Workspace for the user.
		/// </summary>
		/// <returns>The list of WorkSpace objects</returns>
		public IWorkspace[] getAllWorkspaceList()
		{
			// The full list is cached on first use, so a later call that passes a workspace to
			// include gets the list cached earlier.
			if (allWorkspaceList == null)
			{
				allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this);
			}
			ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			return allWorkspaceList;
		}

		/// <summary>
		/// Gets the complete list of Workspace for the user.
		/// with the included workspace.
		/// </summary>
		/// <param name="workspaceToInclude">the workspace to include in the list</param>
		/// <returns>The list of WorkSpace objects</returns>
		public IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude)
		{
			if (allWorkspaceList == null)
			{
				allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this, workspaceToInclude);
			}
			ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			return allWorkspaceList;
		}

		/// <summary>
		/// Gets the workspace by id.
		/// </summary>
		/// <param name="workspaceId">The workspace id.</param>
		/// <returns>the Workspace object</returns>
		public IWorkspace GetWorkspaceById(String workspaceId)
		{
			
            IWorkspace workspace = null;
			// The cached workspace list is searched first by exact, case-sensitive ID. The server
			// is asked only when no match is found.
			if (workspaceList != null && (workspaceList.Length > 0))
			{
				foreach (IWorkspace objWorkspace in workspaceList)
				{
					if (objWorkspace.getWorkSpaceID() == workspaceId)
					{
						workspace = objWorkspace;
						break;
					}
				}
			}
			if (workspace == null)
			{
				workspace = SynchronizationManager.Instance.GetWorkspaceById(workspaceId);
                ILCLogging.HandleLogging("Getting Workspace at platform end at: " + DateTime.Now, LogMessageType.FUNCTION_LOGGING, LogMessagePriority.MEDIUM);
			}
			return workspace;
		}
        public DateTime? GetLastPasswordResetDateTime()
        {
            return SynchronizationManager.Instance.GetLastPasswordResetDateTime(this.getUserID());
            
        }
        /// <summary>
		/// Gets the workspace by id.
		/// </summary>
		/// <param name="workspaceId">The workspace id.</param>
		/// <returns>the Workspace object</returns>
		public IWorkspace GetAllWorkspaceByID(String workspaceId)
		{
			IWorkspace workspace = null;
			// The full list is searched when the workspace list doesn't hold the id. This method
			// never contacts the server and may return null.
			if (workspaceList != null && (workspaceList.Length > 0))
			{
				foreach (IWorkspace objWorkspace in workspaceList)
				{
					if (objWorkspace.getWorkSpaceID() == workspaceId)
					{
						workspace = objWorkspace;
						break;
					}
				}
			}
			if (workspace == null && allWorkspaceList != null && (allWorkspaceList.Length > 0))
			{
				foreach (IWorkspace objWorkspace in allWorkspaceList)
				{
					if (objWorkspace.getWorkSpaceID() == workspaceId)
					{
						workspace = objWorkspace;
						break;
					}
				}

			}

			return workspace;
		}

		/// <summary>
		/// Get the list of SyncJob.
		/// This is a proxy call
		/// This Method will fetch the list of synchronization jobs from the server
		/// </summary>
		/// <returns>The list of sync job</returns>
		public ISyncJob[] getSyncJobProxyList()
		{
			return SynchronizationManager.Instance.GetSyncJobProxyList();
		}

		/// <summary>
		/// This Method will fetch the list of synchronization jobs from the server
		/// </summary>
		/// <returns>The list of Synchronization Jobs</returns>
		public ISyncJob[] GetSyncJobs()
		{
			return SynchronizationManager.Instance.GetSyncJobs(); ;
		}

		/// <summary>
		/// Get DownloadJob Object.
		/// The downloadjob for this instance
		/// </summary>
		/// <returns>The instance of download job</returns>
		public IDownloadJob GetDownloadJob()
		{
			return new DownloadJob();
		}

		/// <summary>
		/// Get temp Session Token.
		/// This token is used for internal service calls.
		/// </summary>
		/// <returns>The temporary session token</returns>
		public string GetTempSessionToken()
		{
			return SynchronizationManager.Instance.GetTempSessionToken();
		}

		/// <summary>
		/// To Get session token.
		/// </summary>
		/// <returns>The session token</returns>
		public string GetSessionToken()
		{
			return SynchronizationManager.Instance.GetSessionToken();
		}

		/// <summary>
		/// Get print job.
		/// </summary>
		/// <param name="downloadJob">The download job.</param>
		/// <returns>The print job object</returns>
		public IPrintJob GetPrintJob(IDownloadJob downloadJob)
		{
			return new PrintJob(downloadJob);
		}

		/// <summary>
		/// Get Batch Id.
		/// </summary>
		/// <param name="workspaceId">The workspace id</param>
		/// <param name="selectedObjects">The selected objects</param>
		/// <returns>BatchId returned from Service</returns>
		public String GetBatchId(String workspaceId, IList<IBusinessObject> selectedObjects)
		{
			return SynchronizationManager.Instance.GetBatchId(workspaceId, selectedObjects);
		}

        /// <summary>
        /// The clone function.
        /// </summary>
        /// <returns>The User object</returns>
        public override AbstractBusinessObject clone()
		{
			// The flag is raised only while the copy is built. The copy carries the name and
			// online state only.
			dl = true;
			User user = new User();
			user.online();
			user.name = Name;
			dl = false;
			return user;
		}

		/// <summary>
		/// The save user option.
		/// </summary>
		/// <param name="userPreferences">The user preferences</param>
		/// <returns>the Response object</returns>
		public virtual WSBResponse SaveUserOption(UserPreferences userPreferences)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace SaveUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			WSBResponse response = new WSBResponse();
			try
			{
				// Validation runs only when shared mode is on and a path is given. A rejected path
				// returns an error response before any dictionary or file is changed.
				if (userPreferences.General.FileSplitSharedModeOn
					&& !string.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
				{
					var validationFailureReason = ValidateNetworkSharedModePath(userPreferences.General.FileSplitSharedModePath);
					if (!string.IsNullOrEmpty(validationFailureReason))
					{
						response.MainResponse = Response.Failure;
						response.ErrorCode = validationFailureReason;
						ILCException.HandleException(new Exception("Selected invalid shared mode path. Error code:" + validationFailureReason), LogMessageType.PRESENTATION_LOGGING);
						return response;
					}
				}
				string existingFileSplitPath = string.Empty;
				string distributionDictLocation = CommonUtilities.GetUserParamPathlocation();
				string distributionSharedModeDictLocation = CommonUtilities.GetFileSplitSharedModeLocation();

				string userOptionFileName = CommonUtilities.GetWSBUserOptionFileName(Name);
				
				// These dictionary entries are written before the shared-mode branch. They are
				// stored even if a later step fails and the response becomes an error.
				PersistenceHelper.PersistenceHelper.addIntoDictionary(name, distributionDictLocation, userPreferences.General.StagedWorkspaceSavePath, CommonUtilities.GetDictionaryFileName());
				PersistenceHelper.PersistenceHelper.addIntoDictionary(name, "SynchReportPath", userPreferences.General.SynchReportPath, CommonUtilities.GetDictionaryFileName());
				PersistenceHelper.PersistenceHelper.addIntoDictionary(name, "LinkRemappingTempFilesPath", userPreferences.General.LinkRemappingTempFilesPath, CommonUtilities.GetDictionaryFileName());
				// The file-split paths are read and written under the LegacyPlugins configuration.
				// The configuration must be switched back to ClientPlugins before the user-option
				// file is persisted.
				PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
				// If the file-split default path cannot be read, the existing path stays empty.
				// Directory.Exists then returns false for it, so no clear happens.
				try
				{
					existingFileSplitPath = PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(name);
					ILCLogging.HandleLogging("Filesplit default path:" + existingFileSplitPath, LogMessageType.PRESENTATION_LOGGING, LogMessagePriority.HIGH);
				}
				catch { }
				if (userPreferences.General.FileSplitSharedModeOn
					&& !string.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
				{
					ILCLogging.HandleLogging("Filesplit shared mode path:" + userPreferences.General.FileSplitSharedModePath, LogMessageType.PRESENTATION_LOGGING, LogMessagePriority.HIGH);

					//***********************remove cache of existing path******************
					if (Directory.Exists(existingFileSplitPath) && !existingFileSplitPath.ToLower().StartsWith(userPreferences.General.FileSplitSharedModePath.ToLower()))
					{
						PersistenceHelper.PersistenceHelper.ClearLocalDict(new DirectoryInfo(existingFileSplitPath));
					}

					PersistenceHelper.PersistenceHelper.addIntoDictionary(name, distributionSharedModeDictLocation, userPreferences.General.FileSplitSharedModePath, CommonUtilities.GetDictionaryFileName());

					// The local dictionary is rebuilt only when the shared folder exists and the
					// old path does not already lie under it. After a rebuild, the partial
					// distribution cache and the cached settings list are emptied so later reads
					// come from the new location.
					if (Directory.Exists(userPreferences.General.FileSplitSharedModePath) && !existingFileSplitPath.ToLower().StartsWith(userPreferences.General.FileSplitSharedModePath.ToLower()))
					{
						PersistenceHelper.PersistenceHelper.PopulateLocalDict(new DirectoryInfo(userPreferences.General.FileSplitSharedModePath));
						RemoveDistributionPartialCache();
						DistributionSettingList.Clear();
					}

				}
				else
				{
					ILCLogging.HandleLogging("Filesplit is now in individual mode", LogMessageType.PRESENTATION_LOGGING, LogMessagePriority.HIGH);
					if (Directory.Exists(existingFileSplitPath))
					{
						PersistenceHelper.PersistenceHelper.ClearLocalDict(new DirectoryInfo(existingFileSplitPath));
					}
					// Switching to individual mode removes the shared-mode location entry. The
					// default path is read after that removal, so it reflects the individual-mode
					// location.
					PersistenceHelper.PersistenceHelper.removeEntryFromDictionary(name, distributionSharedModeDictLocation, CommonUtilities.GetDictionaryFileName());
					var existingIndividualFileSplitPath = PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(name);

					if (Directory.Exists(existingIndividualFileSplitPath))
					{
						PersistenceHelper.PersistenceHelper.PopulateLocalDict(new DirectoryInfo(existingIndividualFileSplitPath));
						RemoveDistributionPartialCache();
						DistributionSettingList.Clear();
					}

				}

				// The user-option file and its dictionary entry belong to the ClientPlugins
				// configuration. This switch must come after all file-split work.
				PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.ILCLIENT);
				string startupLnkPath = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name), userOptionFileName + FILEEXT);

				PersistenceHelper.PersistenceHelper.addIntoDictionary(name, userOptionFileName, startupLnkPath, CommonUtilities.GetDictionaryFileName());
				PersistenceHelper.PersistenceHelper.persistData(userPreferences, userOptionFileName, Name, "DEFAULTPATH", false, "");
				// File-split mode is read again after the new settings are persisted.
				GetFileSplitMode();
				WshShell = new IWshRuntimeLibrary.WshShellClass();
				Version assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				// The new shortcut name is built from the product resource and the executing
				// assembly's major and minor version. For assembly 4.2 the name has the form
				// "<name> 4.2.lnk".
				string newShortcutFileName = string.Format("{2} {0}.{1}.lnk", assemblyVersion.Major, assemblyVersion.Minor, ILResources.ILWorkspaceBuilder);
				string oldShortcutFileName = string.Format(CultureInfo.CurrentCulture, ILResources.GetString("ILWorkspaceLink"),
							assemblyVersion.Major, assemblyVersion.Minor);
				// The two shortcut names may differ because they come from different resources.
				// This flag records whether they do.
				bool linkNameChanged = string.Compare(newShortcutFileName, oldShortcutFileName) != 0;
				string startupFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
				string oldShortcutPath = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", startupFolderPath, oldShortcutFileName);
				string shortcutPath = string.Format("{0}\\{1}", startupFolderPath, newShortcutFileName);
				string newShortcutPath = string.Format("{0}\\{1}", startupFolderPath, newShortcutFileName);

				// The shortcut is written only when start-with-Windows is chosen. Otherwise only
				// the shortcut under the old resource name is removed. Without a startup folder
				// there is no shortcut to write.
				if (userPreferences.General.StartWithWindows && !string.IsNullOrEmpty(startupFolderPath))
				{
					IWshRuntimeLibrary.IWshShortcut shortcut = WshShell.CreateShortcut(shortcutPath) as IWshRuntimeLibrary.IWshShortcut;
					shortcut.TargetPath = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", userPreferences.General.ClientPath, "ILWSBClient.exe");
					shortcut.WorkingDirectory = userPreferences.General.ClientPath;
					shortcut.Save();

					// When the names differ, the startup folder ends up holding the shortcut under
					// the old resource name.
					if (linkNameChanged)
					{
						if (File.Exists(oldShortcutPath))
							File.Delete(newShortcutPath);
						else
							File.Move(newShortcutPath, oldShortcutPath);
					}
				}
				else
				{
					if (File.Exists(oldShortcutPath))
						File.Delete(oldShortcutPath);
				}

				response.MainResponse = Response.Success;
			}
			catch (Exception ex)
			{
				response.MainResponse = Response.Failure;
				response.ErrorCode = "IL_2_25_202";
				ILCException.HandleException(ex, LogMessageType.PRESENTATION_LOGGING);
			}
			ILCLogging.HandleLogging("Exiting AbstractWorkspace SaveUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			return response;
		}

		/// <summary>
		/// This method will validate the shared mode path and return an error code if it contains one of the client's own folders.
		/// Also the path character limit will also be checked and too long paths are not allowed.
		/// </summary>
		private string ValidateNetworkSharedModePath(string sharedModePath)
		{
			// The reserved folder names are filled in once, on the first validation. The user-name
			// entry reflects Username at that moment.
			if (ilFolderNames.Count == 0)
			{
				ilFolderNames.Add("ilclient");
				ilFolderNames.Add("config");
				ilFolderNames.Add("logfiles");

				if (!string.IsNullOrEmpty(Username))
				{
					ilFolderNames.Add(Username.ToLower());
				}

				ilFolderNames.Add("logfiles");
				ilFolderNames.Add("distributions");
				ilFolderNames.Add("distributionsetting");
				ilFolderNames.Add("delimitersettings");
				ilFolderNames.Add("wordexcel_pdftextSearch_settings");
				ilFolderNames.Add("mailmergetemp");
				ilFolderNames.Add("ilc-wsb");
			}
			string result = string.Empty;
			// Each segment between directory separators is compared in lower case against the
			// reserved names. For example, "S:\Data\Config\x" is rejected because of "config".
			foreach (var folder in sharedModePath.Split(Path.DirectorySeparatorChar))
			{
				if (ilFolderNames.Contains(folder.ToLower()))
				{
					result = "Filesplit_ExistingSharedModePath";
					break;
				}
			}

			// Paths longer than 100 characters are rejected. A path of exactly 100 characters is
			// accepted.
			if (sharedModePath.Length > 100)
			{
				result = "Filesplit_TooBigSharedPath";
			}
			return result;
		}
		/// <summary>
		/// The retrieve user option.
		/// </summary>
		/// <returns>the user preferences object</returns>
		public virtual UserPreferences RetrieveUserOption()
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			UserPreferences userOptionObj = null;
			try
			{
				string fileName = CommonUtilities.GetWSBUserOptionFileName(Name);
				if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(fileName, Name, ""))
				{
					userOptionObj = (UserPreferences)(PersistenceHelper.PersistenceHelper.retrievePersistedData(fileName, Name, ""));
				}
				else
				{
					userOptionObj = RetrieveDefaultUserOption();
				}
				// The startup flag always comes from the presence of the startup shortcut, not
				// from the saved value. Empty paths are filled with defaults each time the options
				// are read.
				if (userOptionObj != null && userOptionObj.General != null)
				{
					userOptionObj.General.StartWithWindows = retrieveStartupSetting();
					if (string.IsNullOrEmpty(userOptionObj.General.StagedWorkspaceSavePath))
					{
						userOptionObj.General.StagedWorkspaceSavePath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
					}
					if (string.IsNullOrEmpty(userOptionObj.General.SynchReportPath))
					{
						userOptionObj.General.SynchReportPath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
					}
					if (string.IsNullOrEmpty(userOptionObj.General.LinkRemappingTempFilesPath))
					{
						userOptionObj.General.LinkRemappingTempFilesPath = BusinessConfiguration.GetConfigurationValue("LinkRemappingProcessFolderPath");
					}
					// The default shared path is read under the LegacyPlugins configuration. The
					// configuration is restored to ClientPlugins immediately afterwards.
					if (string.IsNullOrEmpty(userOptionObj.General.FileSplitSharedModePath))
					{
						PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
						userOptionObj.General.FileSplitSharedModePath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
						PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.ILCLIENT);
					}
					if (userOptionObj.FolderPermissionMessages == null)
					{
						userOptionObj.FolderPermissionMessages = new FolderPermissionMessages();
					}
				}

				return userOptionObj;
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex, LogMessageType.PRESENTATION_LOGGING);
			}
			ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			return userOptionObj;
		}

		/// <summary>
		/// The retrieve default user option.
		/// </summary>
		/// <returns>the user preferences object</returns>
		public virtual UserPreferences RetrieveDefaultUserOption()
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveDefaultUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			UserPreferences userOptionObj = new UserPreferences();
			GeneralPreferences general = new GeneralPreferences();
			VisualPreferences visualPreference = new VisualPreferences();
			string fileName;

			fileName = CommonUtilities.GetWSBUserOptionFileName(Name);

			try
			{
				general.StagedWorkspaceSavePath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
				general.SynchReportPath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
				general.LinkRemappingTempFilesPath = BusinessConfiguration.GetConfigurationValue("LinkRemappingProcessFolderPath");
				// The data storage path is read under the LegacyPlugins configuration, then
				// ClientPlugins is restored.
				PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
				general.FileSplitSharedModePath = BusinessConfiguration.GetDataStoragePath();

				PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.ILCLIENT);

				general.WorkspaceListOnStart = true;
				general.StartupWorkspace = "";
				general.RememberLogoutCloseSetting = "";
				userOptionObj.ShowContentPermissionWarning = true;

				userOptionObj.FolderPermissionMessages = new FolderPermissionMessages();
				userOptionObj.FolderPermissionMessages.AddContent = true;
				userOptionObj.FolderPermissionMessages.CopyFolder = true;
				userOptionObj.FolderPermissionMessages.CreateFolder = true;
				userOptionObj.FolderPermissionMessages.MoveContent = true;
				userOptionObj.FolderPermissionMessages.MoveDocuments = true;
				userOptionObj.FolderPermissionMessages.MoveFolder = true;
				userOptionObj.FolderPermissionMessages.PasteFolder = true;
				userOptionObj.FolderPermissionMessages.PermissionMultiDocs = true;
				userOptionObj.General = general;
				visualPreference.ClassicView = true;
				visualPreference.ModernView = false;
				visualPreference.SkinName = SkinName;
				userOptionObj.LookAndFeel = visualPreference;

				return userOptionObj;
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex, LogMessageType.PRESENTATION_LOGGING);
			}
			ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveDefaultUserOption ", LogMessageType.FUNCTION_LOGGING, LogMessagePriority.INFORMATION);
			return userOptionObj;
		}

		/// <summary>
		/// This Retrieve's the Start up settings for the user
		/// </summary>
		/// <returns>True if enabled,false otherwise</returns>
		private bool retrieveStartupSetting()
		{
			Version assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			string linkName = string.Format(CultureInfo.CurrentCulture, ILResources.GetString("ILWorkspaceLink"),
						assemblyVersion.Major, assemblyVersion.Minor);
			string startupFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
			return File.Exists(string.Format(CultureInfo.CurrentCulture, "{0}\\{1}",
				startupFolderPath, linkName));
		}
        /// <summary>
		/// Get the list of availableActions in the given context of Work Space.
		/// </summary>
		/// <param name="cont">An array of business objects the action applies to.</param>
		/// <returns>The list of available actions</returns>
		public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
		{
			this.availActionsList.Clear();
			// Actions are offered only while the current user is online. When offline the list is
			// returned empty.
			if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
			{

				// Templates are loaded here so that "new workspace" is offered only when at least
				// one template exists.
				this.GetWorkspaceTemplates();
				if (this.workspaceTemplates != null && workspaceTemplates.Length > 0)
					this.availActionsList.Add(AvailableActions.IlcwsbNewWorkspace);


				this.availActionsList.Add(AvailableActions.IlcwsbOpenWorkspace);
				this.availActionsList.Add(AvailableActions.IlcwsbSaveOptions);
				this.availActionsList.Add(AvailableActions.IlcwsbFind);

				// File split is offered only when the configuration value is "TRUE", compared
				// case-insensitively.
				if (BusinessConfiguration.GetConfigurationValue("FileSplitSupport").ToUpper() == "TRUE")
				{
					this.availActionsList.Add(AvailableActions.ViewDistributionOption);
				}

				this.availActionsList.Add(AvailableActions.IlcwsbExit);
				this.availActionsList.Add(AvailableActions.IlcwsbHideOutlineBar);
			}

			return this.availActionsList;
		}

		
        /// <summary>
        /// Gets the file splitter object.
        /// </summary>
        /// <returns>IFileSplitCommunicator object</returns>
        public IFileSplitCommunicator GetFileSplitCommunicator()
		{
			// The communicator is created lazily and kept for the life of this user. Every
			// distribution method shares this one instance.
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator();
		}

		/// <summary>
		/// This method will invoke the GetFileSplitCommunicator then 
		/// calls its CreateDistribution then return the result.
		/// </summary>
		/// <param name="name">name of the distribution</param>
		/// <param name="distributionType">type of distribution</param>
		/// <returns>IDistribution object</returns>
		public IDistribution CreateDistribution(string name, DistributionType distributionType)
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator().CreateDistribution(name, distributionType);
		}

		/// <summary>
		/// This method will invoke the GetFileSplitCommunicator then 
		/// calls its DeleteDistribution then return the result.
		/// </summary>
		/// <param name="distribution">IDistribution object</param>
		/// <returns>Response object</returns>
		public Response DeleteDistribution(IDistribution distribution)
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator().DeleteDistribution(distribution);
		}

		/// <summary>
		/// Freeze Exchange
		/// </summary>
		/// <param name="workspaceId">Workspace Id</param>
		/// <returns>Freeze Exchange status</returns>
		public bool FreezeExchange(String workspaceId)
		{
			return SynchronizationManager.Instance.FreezeExchange(workspaceId);
		}

		/// <summary>
		/// This method will invoke the GetFileSplitCommunicator then
		/// calls the IsValidDistributionName() then return the result.
		/// </summary>
		/// <param name="oldDistributionName">The old distribution name</param>
		/// <param name="distributionName">The new distribution name</param>
		/// <returns>WSBResponse object</returns>
		public WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName)
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator().IsValidDistributionName(oldDistributionName, distributionName);
		}

		/// <summary>
		/// Checks whether the cached distribution setting list holds a setting of the given type.
		/// </summary>
		/// <param name="distSettingType">type of the distribution</param>
		/// <returns>true if a setting of the type is cached; otherwise false</returns>
		private bool IsContainsDistributionSettingOfType(DistributionSettingType distSettingType)
		{
			foreach (IDistributionSetting distSetting in DistributionSettingList)
			{
				if (distSetting.DistSettingType == distSettingType)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Gets the list of Distribution Settings to be listed in Distribution Builder Wizard screens.
		/// Either of Levels / Tiles / Recipient lists  will be passed.
		/// Based on the type setting name will be assigned.
		/// </summary>
		/// <param name="distSettingType">type of the distribution</param>
		/// <param name="includeNone">include none</param>
		/// <param name="refresh">true to refer online for latest information, else false</param>
		/// <returns>IDistributionSetting array</returns>
		public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh)
		{
			// This is a non-short-circuit OR, so both operands are evaluated. The server is
			// queried when no setting of this type is cached or when a refresh is asked for.
			// Results are appended to the cache, not replacing it.
			if (!IsContainsDistributionSettingOfType(distSettingType) | refresh)
			{
				if (communicator == null)
				{
					communicator = new FileSplitCommunicator(this);
				}

				IList<IDistributionSetting> distributionList = communicator.GetFileSplitCommunicator().GetDistributionsSettingList(distSettingType);
				foreach (IDistributionSetting distSetting in distributionList)
				{
					DistributionSettingList.Add(distSetting);
				}
			}

			return FilterDistributionSettingList(distSettingType, includeNone);
		}

		/// <summary>
		/// Returns filtered distribution setting list 
		/// </summary>
		/// <param name="distSettingType">distribution setting type</param>
		/// <param name="includeNone">true if "None" in the list; otherwise false</param>
		/// <returns>filtered distribution setting list</returns>
		private IDistributionSetting[] FilterDistributionSettingList(DistributionSettingType distSettingType, bool includeNone)
		{
			List<IDistributionSetting> defaultDistributionSettingList = new List<IDistributionSetting>();
			foreach (IDistributionSetting distSetting in DistributionSettingList)
			{
				if (distSetting.DistSettingType == distSettingType)
				{
					// The "None" entry is recognised by its localized display name. It is included
					// only when asked for.
					if (distSetting.Name != ILResources.GetString("FileSplit_DistributionSetting_None"))
					{
						defaultDistributionSettingList.Add(distSetting);
					}
					else
					{
						if (includeNone)
							defaultDistributionSettingList.Add(distSetting);
					}
				}
			}

			return defaultDistributionSettingList.ToArray();
		}

		/// <summary>
		/// Gets the Distribution Settings by name
		/// Either of distribution settings can be received.
		/// </summary>
		/// <param name="distSettingType">type of the distribution</param>
		/// <param name="distributionName">name of the distribution</param>
		/// <returns>IDistributionSetting objects</returns>
		public IDistributionSetting GetDistributionsSettingByName(DistributionSettingType distSettingType, string distributionName)
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator().GetDistributionsSettingByName(distSettingType, distributionName);
		}

		/// <summary>
		/// This method will invoke the GetFileSplitCommunicator then 
		/// calls the DeleteDistributionSetting() then return the result.
		/// </summary>
		/// <returns>Response object</returns>
		public Response DeleteDistributionSetting()
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			return communicator.GetFileSplitCommunicator().DeleteDistributionSetting();
		}

		/// <summary>
		/// Gets the distribution list.
		/// </summary>
		/// <param name="searchCriteria">SearchFilterCriteria object</param>
		/// <param name="refresh">true to refer online for latest information, else false</param>
		/// <returns>IDistribution object</returns>
		public IDistribution[] GetDistributionsList(SearchFilterCriteria searchCriteria, bool refresh)
		{
			IDistribution[] distributions = null;

			// The lock serialises distribution loading, including the settings refresh, on this
			// instance.
			lock (thisLock)
			{
				try
				{
					if (communicator == null)
					{
						communicator = new FileSplitCommunicator(this);
					}

					IFileSplitCommunicator fileSplit = communicator.GetFileSplitCommunicator();

					// On refresh the whole settings cache is emptied and both Wizard and Query
					// settings are reloaded before distributions are read.
					if (refresh)
					{
						DistributionSettingList.Clear();
						GetDistributionsSettingList(DistributionSettingType.Wizard, true, refresh);
						GetDistributionsSettingList(DistributionSettingType.Query, true, refresh);
					}

					// The partial cache is tried first. The full search runs only when that cache
					// returns an empty array.
					distributions = fileSplit.GetDistributionListPartial(refresh);

					//Call from the source if partial cache layer does not return the results
					if (distributions.Length == 0)
					{
						distributions = fileSplit.GetDistributionList(searchCriteria, refresh);
					}
				}
				catch (Exception ex)
				{
					ILCException.HandleException(ex, LogMessageType.PRESENTATION_LOGGING);
				}
			}
			return distributions;
		}

		/// <summary>
		/// Clears the partial distribution cache, used when the dictionary location changes
		/// </summary>
		public bool RemoveDistributionPartialCache()
		{
			if (communicator == null)
			{
				communicator = new FileSplitCommunicator(this);
			}

			var fileSplitCommunicator = communicator.GetFileSplitCommunicator();
			// Returns false when no file-split communicator is available. Otherwise it returns the
			// result of clearing the partial cache.
			return fileSplitCommunicator != null
				&& fileSplitCommunicator.RemoveDistributionPartialCache();
		}
	}
}
