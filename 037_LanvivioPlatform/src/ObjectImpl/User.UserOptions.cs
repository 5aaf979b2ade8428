/*
 * Gives the user object access to workspace data, sync jobs, session tokens, saved user options
 * and file split distribution settings. Most calls go to the SynchronizationManager singleton or
 * to a FileSplitCommunicator that is created the first time it is needed. Workspace templates and
 * the full workspace list are fetched once and then served from fields, and workspaceList is
 * searched before any fetch by id. Distribution settings are cached in DistributionSettingList,
 * which SaveUserOption clears when the shared file split path changes.
 * PersistenceHelper.SetConfiguration(AIRPLATFORM) calls are followed by SetConfiguration(DEFAULT)
 * so that later persistence calls use the default configuration again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface;
using System.Web;
using Lanvivio.Framework.Authentication.AuthUtils;
using System.Collections;
using Lanvivio.Common.Utilities.Authentication;
using System.Xml .Serialization;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using Lanvivio.Common;
using System.Reflection;
using Microsoft.Win32;
using Lanvivio.Common.Utilities.Authentication.FPM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Tasks;
using Lanvivio.Common.BusinessObject.Tasks.Interface;

using Lanvivio.Common.Utilities.ActWrapper;
using Lanvivio.SS.Web.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using IWshRuntimeLibrary;



using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, Lanvivio.Common.BusinessObject.Interface.IUser
    {
            /// <summary>
            /// The workspace argument is not read; the result depends only on the cached
            /// workspaceTemplates, which are fetched on the first call and shared with
            /// GetWorkspaceTemplates and getAvailableActions.
            /// </summary>
            public IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace)
            {

                ILCLogging.HandleLogging("Getting cloneable workspace templates at platform started at: " + DateTime.Now, LogMessageType.INFO);


                // A null result from the manager leaves the field null, so the next call tries the
                // fetch again.
                if (workspaceTemplates == null)
                {
                    workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
                }

                if (workspaceTemplates != null)
                {
                    // The cast needs the cached array to really be a WorkspaceTemplate array.
                    // FindAll returns a new array that holds only the ArcEnabled templates, so
                    // with three templates of which one is ArcEnabled, a one-element array comes
                    // back.
                    return Array.FindAll<WorkspaceTemplate>((WorkspaceTemplate[])workspaceTemplates, delegate(WorkspaceTemplate wsTemplate)
                    {
                        return wsTemplate.ArcEnabled;
                    });
                }
                // This point is reached only when no templates were obtained, so the method
                // returns null here.
                ILCLogging.HandleLogging("Getting cloneable workspace templates at platform end at: " + DateTime.Now, LogMessageType.INFO);

                return workspaceTemplates;
            }
            /// <summary>
            /// Returns Workspace Templates
            /// </summary>
            /// <returns>IWorkspaceTemplate[]</returns>
            public IWorkspaceTemplate[] GetWorkspaceTemplates()
            {
                ILCLogging.HandleLogging("Getting workspace templates at platform started at: " + DateTime.Now, LogMessageType.INFO);


                // The cache is filled on the first call and reused after that. Templates added on
                // the server after that call are not seen until workspaceTemplates is reset.
                if (workspaceTemplates == null)
                {
                    workspaceTemplates = SynchronizationManager.Instance.GetAllWorkspaceTemplates(this);
                    
                }

                ILCLogging.HandleLogging("Getting working templates at platform end at: " + DateTime.Now, LogMessageType.INFO);                 
                     

                return workspaceTemplates;
            }

            /// <summary>
            /// Both overloads share allWorkspaceList, so whichever runs first decides what is
            /// cached, and later calls of either overload return that same array.
            /// </summary>
            public IWorkspace[] getAllWorkspaceList()
            {
                if (allWorkspaceList == null)
                {
                    allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this);
                }

                ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.INFO);                
                     

                return allWorkspaceList;
            }

            public IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude)
            {
                if (allWorkspaceList == null)
                {
                    // The workspaceToInclude argument affects only the first fetch. Once
                    // allWorkspaceList is set, later calls ignore it.
                    allWorkspaceList = SynchronizationManager.Instance.getAllWorkspaces(this, workspaceToInclude);
                }

                ILCLogging.HandleLogging("Getting Workspace List at platform end at: " + DateTime.Now, LogMessageType.INFO);   
                return allWorkspaceList;
            }

            /// <summary>
            /// Gets the workspace with a given workspace ID
            /// </summary>
            /// <param name="workspaceId">Workspace ID</param>
            /// <returns>Workspace</returns>
            public IWorkspace GetWorkspaceById(string workspaceId)
            {
                Lanvivio.Common.BusinessObject.Interface.IWorkspace workspace = null;
                
                // The local workspaceList is searched first. The ids are compared with string ==,
                // which is ordinal and case-sensitive, so "WS1" does not match "ws1".
                if (workspaceList != null && workspaceList.Length != 0)
                {
                    foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspace ws in workspaceList)
                    {
                        if (ws.getWorkSpaceID() == workspaceId)
                        {
                            workspace = ws;
                            break;
                        }
                    }
                }
                
                // When the id is not cached, the manager is asked on every call. The workspace it
                // returns is not added to workspaceList here.
                if (workspace == null)
                {
                    workspace = SynchronizationManager.Instance.GetWorkspaceById(workspaceId);
                    ILCLogging.HandleLogging("Getting Workspace at platform end at: " + DateTime.Now, LogMessageType.INFO);                
                     
                }

                return workspace;
            }

            public bool AcceptCurrentWorkspaceAgreement(string workspaceId)
            {
                bool response = false;
                
                try
                {
                    // A null or empty id does nothing. Any exception from the lookup or from the
                    // agreement acceptance is logged by ILCException and not rethrown.
                    if (!string.IsNullOrEmpty(workspaceId))
                    {
                         Lanvivio.Common.BusinessObject.Interface.IWorkspace wsp = GetWorkspaceById(workspaceId);
                        if (wsp != null)
                        {
                            (wsp as AbstractWorkspace).ExplicitAcceptWorkspaceAgreement();
                        }
                    }
                }
                catch (Exception x)
                {
                    ILCException.HandleException(x);
                }

                return response;
            }

            /// <summary>
            /// The method is to fetch last password reset(passwordreset=true) based on date time
            /// </summary>
            /// <returns>Return null if not found else last password reset date time</returns>
            public DateTime? GetLastPasswordResetDateTime()
            {
                // The password reset time is looked up by this user's id. A null result means no
                // password reset was found.
                return SynchronizationManager.Instance.GetLastPasswordResetDateTime(this.getUserID());
            }

            /// <summary>
            /// Gets the workspace with a given workspace ID 
            /// </summary>
            /// <param name="workspaceId">Workspace ID</param>
            /// <returns>Workspace</returns>
            public IWorkspace GetAllWorkspaceByID(string workspaceId)
            {
                Lanvivio.Common.BusinessObject.Interface.IWorkspace workspace = null;
                if (workspaceList != null && workspaceList.Length != 0)
                {
                    foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspace ws in workspaceList)
                    {
                        if (ws.getWorkSpaceID() == workspaceId)
                        {
                            workspace = ws;
                            break;
                        }
                    }
                }
                // Unlike GetWorkspaceById, this falls back to the cached allWorkspaceList and
                // never calls the manager, so it returns null when neither cached array holds the
                // id.
                if (workspace == null && allWorkspaceList != null && allWorkspaceList.Length != 0)
                {
                    foreach (Lanvivio.Common.BusinessObject.Interface.IWorkspace ws in allWorkspaceList)
                    {
                        if (ws.getWorkSpaceID() == workspaceId)
                        {
                            workspace = ws;
                            break;
                        }
                    }
                }

                return workspace;
            }
            /// <summary>
            /// Gets the list of sync jobs
            /// </summary>
            /// <returns> Array of sync jobs</returns>
            public  ISyncJob[] getSyncJobProxyList()
            {
                // This and GetSyncJobs below pass straight through to the singleton with no
                // caching in this class.
                return SynchronizationManager.Instance.GetSyncJobProxyList();
            }

            public  ISyncJob[] GetSyncJobs()
            {
                return SynchronizationManager.Instance.GetSyncJobs();
            }

            public IDownloadJob GetDownloadJob()
            {
                // A new DownloadJob is built on every call, so callers do not share job state
                // through this method.
                return new DownloadJob();
            }

            /// <summary>
            /// Temporary session Token
            /// </summary>
            public string GetTempSessionToken()
            {
                return SynchronizationManager.Instance.GetTempSessionToken();
            }
            /// <summary>
            /// Session Token
            /// </summary>
            public string GetSessionToken()
            {
                return SynchronizationManager.Instance.GetSessionToken();
            }
            /// <summary>
            /// Session Alive call
            /// self healing of all imp calls
            /// </summary>
            public void SessionAliveCall()
            {
                try
                {
                    // The token value is thrown away. Only the call to the manager matters, and a
                    // failure is logged instead of being passed to the caller.
                    SynchronizationManager.Instance.GetSessionToken();
                }
                catch (Exception x)
                {
                    ILCException.HandleException(x);
                }
            }
            public IPrintJob GetPrintJob(IDownloadJob downloadJob)
            {
                // The print job wraps the download job it is given. No new download job is created
                // here.
                return new PrintJob(downloadJob);
            }

            /// <summary>
            /// Get unique batch id
            /// </summary>
            /// <param name="workspaceId">WorkSpace ID</param>
            /// <param name="selectedObjects">Selected Objects</param>
            /// <returns>Batch Id</returns>
            public String GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
            {
                // The batch id comes entirely from the manager for the given workspace and the
                // selected objects.
                return SynchronizationManager.Instance.GetBatchId(workspaceId, selectedObjects);
            }

            /// <summary>
            /// Creates Distributions Database
            /// </summary>
            public void CreateDistributionsDB()
            {
                // GetFileSplitCommunicator creates the outer communicator if needed. The null
                // check covers the case where the inner communicator it returns is null.
                IFileSplitCommunicator currentCommunicator = GetFileSplitCommunicator();
                if (currentCommunicator != null)
                {
                    currentCommunicator.CreateDistributionsDB();
                }
            }

            public bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries)
            {
                // The log sink and the list of log entries are handed to the manager, which does
                // the work for the given sync job id.
                return SynchronizationManager.Instance.ProcessSyncJob(syncJobId, asyncLoggingToFile, logEntries);
            }

            public override AbstractBusinessObject clone()
            {
                this.em = true;

                // The clone is a new User that is brought online and gets this user's Name. No
                // other field of this object is copied here.
                var userClone = new User();
                userClone.online();
                userClone.name = this.Name;

                this.em = false;

                return (User)userClone;
            }

            #region

            
            public virtual WSBResponse SaveUserOption(UserPreferences userPreferences)
            {
                // The log text names AbstractWorkspace even though this is the User class.
                ILCLogging.HandleLogging("Entered AbstractWorkspace SaveUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);

                WSBResponse res = new WSBResponse();
                try
                {
                    // The shared path is checked only when shared mode is on and a path is given.
                    // A rejected path returns FAILURE with the validation code before anything is
                    // persisted.
                    if (userPreferences.General.FileSplitSharedModeOn && !string.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
                    {
                        string validationCode = ValidateNetworkSharedModePath(userPreferences.General.FileSplitSharedModePath);

                        if (!string.IsNullOrEmpty(validationCode))
                        {
                            res.MainResponse = Response.FAILURE;
                            res.ErrorCode = validationCode;
                            ILCException.HandleException(new Exception("Selected invalid shared mode path. Error code:" + validationCode), LogMessageType.EXCEPTION);
                            return res;
                        }
                    }

                    // fileSplitDefPath stays empty if reading the stored file split path fails
                    // below.
                    string fileSplitDefPath = string.Empty;
                    // userOptionPath is used as the dictionary key for the staged workspace save
                    // path, not as a path value.
                    string userOptionPath = CommonUtilities.GetUserParamPathlocation();
                    // filesplitDic is the dictionary key under which the shared mode path is
                    // stored, or from which it is removed below.
                    string filesplitDic = CommonUtilities.GetFileSplitSharedModeLocation();
                    // saveLoc serves both as the dictionary key and as the base name of the
                    // persisted options file.
                    string saveLoc = CommonUtilities.GetWSBUserOptionFileName(this.Name);

                    //Save default stage path
                    PersistenceHelper.PersistenceHelper.addIntoDictionary(name, userOptionPath, userPreferences.General.StagedWorkspaceSavePath, CommonUtilities.GetDictionaryFileName());
                    //Save Synch report path
                    PersistenceHelper.PersistenceHelper.addIntoDictionary(name, "SynchReportPath", userPreferences.General.SynchReportPath, CommonUtilities.GetDictionaryFileName());
                    //Save Link remapping temp files
                    PersistenceHelper.PersistenceHelper.addIntoDictionary(name, "LinkRemappingTempFilesPath", userPreferences.General.LinkRemappingTempFilesPath, CommonUtilities.GetDictionaryFileName());
                                        
                    //save file split default path
                    PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.AIRPLATFORM);
                    // The stored file split path is read under the AIRPLATFORM configuration. Any
                    // error is ignored and fileSplitDefPath is left empty.
                    try
                    {
                        fileSplitDefPath = PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(name);
                        ILCLogging.HandleLogging("Filesplit default path:" + fileSplitDefPath ,LogMessageType.DEBUG);
                    }
                    catch { }
                    
                    // Shared mode: any cache left at the old location is cleared, and then the new
                    // shared path is stored.
                    if (userPreferences.General.FileSplitSharedModeOn && !string.IsNullOrEmpty(userPreferences.General.FileSplitSharedModePath))
                    {
                        ILCLogging.HandleLogging("Filesplit shared mode path:" + userPreferences.General.FileSplitSharedModePath, LogMessageType.DEBUG);

                        //If old stored path exists and it does not match with new path, clear distribution setting caches
                        if (LongPaths.Directory.Exists(fileSplitDefPath) && !((fileSplitDefPath.ToLower()).StartsWith(userPreferences.General.FileSplitSharedModePath.ToLower())))
                        {
                            PersistenceHelper.PersistenceHelper.ClearLocalDict(new LongPaths.DirectoryInfo(fileSplitDefPath));
                        }
                        
                        //save default path
                        PersistenceHelper.PersistenceHelper.addIntoDictionary(name, filesplitDic, userPreferences.General.FileSplitSharedModePath, CommonUtilities.GetDictionaryFileName());

                        //If new shared mode path exists and different from old shared mode path, clear distribution setting caches
                        if (LongPaths.Directory.Exists(userPreferences.General.FileSplitSharedModePath) && !((fileSplitDefPath.ToLower()).StartsWith(userPreferences.General.FileSplitSharedModePath.ToLower())))
                        {
                            // The in-memory distribution settings are emptied so that the next
                            // GetDistributionsSettingList call fetches them again from the new
                            // location.
                            RemoveDistributionPartialCache();
                            DistributionSettingList.Clear();
                        }
                    }
                    else
                    {
                        // Individual mode: the shared path entry is removed and any cache at the
                        // old location is cleared.
                        ILCLogging.HandleLogging("Filesplit is now in individual mode", LogMessageType.DEBUG);

                        //If old stored path exists, clear distribution setting caches
                        if (LongPaths.Directory.Exists(fileSplitDefPath))
                        {
                            PersistenceHelper.PersistenceHelper.ClearLocalDict(new LongPaths.DirectoryInfo(fileSplitDefPath));
                        }

                        // The shared path key is removed before the default path is looked up
                        // again on the next line, so that lookup no longer sees the shared path.
                        PersistenceHelper.PersistenceHelper.removeEntryFromDictionary(name, filesplitDic, CommonUtilities.GetDictionaryFileName());
                        
                        //removefilesplit path but by default filesplit path will be visble in current session
                        if (LongPaths.Directory.Exists(PersistenceHelper.PersistenceHelper.GetFileSplitDefaultPathForUser(name)))
                        {
                            // The settings cache is emptied so the distribution settings are
                            // reloaded for the path now in effect.
                            RemoveDistributionPartialCache();
                            DistributionSettingList.Clear();
                        }                        
                    }
                    
                    // The default persistence configuration is restored before the options file is
                    // written.
                    PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.DEFAULT);

                    //save file name, if file name is already there then it will be ignored
                    string fileName = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\\{1}", PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(name), saveLoc + FILEEXT);
                    // The options file path is the user's ILClient default folder joined with
                    // saveLoc and FILEEXT. If the key already exists, the comment above says the
                    // entry is ignored.
                    PersistenceHelper.PersistenceHelper.addIntoDictionary(name, saveLoc, fileName, CommonUtilities.GetDictionaryFileName());

                    // The whole preferences object is written under saveLoc for this user with the
                    // DEFAULTPATH setting.
                    PersistenceHelper.PersistenceHelper.persistData(userPreferences, saveLoc, Name, "DEFAULTPATH", false, String.Empty);

                    #region Set autorun
                    GetFileSplitMode();
                    
                    // The shell object is stored in the WshShell field and is used only to create
                    // the startup shortcut.
                    WshShell = new WshShellClass();
                    Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;

                    // The new-style link name is the builder resource name followed by the
                    // assembly's major.minor version, for example version 5.2 gives a name ending
                    // in " 5.2.lnk".
                    string settingLinkPath = String.Format("{2} {0}.{1}.lnk", appVersion.Major, appVersion.Minor, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder);

                    string oldLinkName = String.Format(System.Globalization.CultureInfo.CurrentCulture, Lanvivio.Common.ILResources.ILResources.GetString("ILWorkspaceLink"), appVersion.Major, appVersion.Minor);
                    // When the new-style name differs from the resource-based old name, the
                    // shortcut is created and then renamed to the old name, so the startup folder
                    // keeps the name that retrieveStartupSetting checks for.
                    bool convertToOldStorage = String.Compare(settingLinkPath, oldLinkName) != 0;

                    string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);

                    string oldAutorunName = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\\{1}", startupPath, oldLinkName);

                    string LinkPathWithName = String.Format("{0}\\{1}", startupPath, settingLinkPath);
                                        
                    string LinkPathWithNameNoCoverting = String.Format("{0}\\{1}", startupPath, settingLinkPath);

                    if (userPreferences.General.StartWithWindows)
                    {
                        // The shortcut starts ILWSBClient.exe from ClientPath, and ClientPath is
                        // also used as its working directory.
                        IWshShortcut link = (IWshShortcut)WshShell.CreateShortcut(convertToOldStorage ? LinkPathWithNameNoCoverting : LinkPathWithName);
                        link.TargetPath = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\\{1}", userPreferences.General.ClientPath, "ILWSBClient.exe");
                        link.WorkingDirectory = userPreferences.General.ClientPath;

                        link.Save();

                        //if convert old auto run then rename link file
                        if (convertToOldStorage)
                        {
                            // If a link with the old name already exists, the link just created is
                            // deleted so that only one startup entry is left. Otherwise the new
                            // link is moved to the old name.
                            if (LongPaths.File.Exists(oldAutorunName))
                            {
                                //delete temporary file
                                LongPaths.File.Delete(LinkPathWithNameNoCoverting);
                            }
                            else
                            {
                                //renaming the link file
                                LongPaths.File.Move(LinkPathWithNameNoCoverting, oldAutorunName);
                            }
                        }
                    }
                    else
                    {
                        // Only the link with the old name is removed here, which matches the only
                        // name this method leaves behind when autorun is on.
                        if (LongPaths.File.Exists(oldAutorunName))
                        {
                            LongPaths.File.Delete(oldAutorunName);
                        }
                    }
                    #endregion
                    res.MainResponse = Response.SUCCESS;
                }
                catch (Exception x)
                {
                    // Any exception reports FAILURE with a fixed error code. Steps that finished
                    // before the exception, such as dictionary entries already written, are not
                    // undone.
                    res.MainResponse = Response.FAILURE;
                    res.ErrorCode = "IL_2_25_202"; 
                    ILCException.HandleException(x, LogMessageType.EXCEPTION);
                }
                ILCLogging.HandleLogging("Exiting AbstractWorkspace SaveUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                return res;
            }

            private string ValidateNetworkSharedModePath(string sharedModePath)
            {
                // The list of reserved folder names is built only on the first call. The user name
                // is added in lower case only if Username is set at that moment.
                if (ilFolderNames.Count == 0)
                {
                    ilFolderNames.Add("ilclient");
                    ilFolderNames.Add("config");
                    ilFolderNames.Add("logfiles");
                    if(!string.IsNullOrEmpty(Username))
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

                string errorCode = string.Empty;
                //Check 1
                string[] paths = sharedModePath.Split(LongPaths.Path.DirectorySeparatorChar);
                // Each path segment is lower-cased before the lookup. For example,
                // \\srv\share\Config\data contains "config", which yields
                // Filesplit_ExistingSharedModePath.
                foreach(string path in paths)
                {
                    if (ilFolderNames.Contains(path.ToLower()))
                    {
                        errorCode = "Filesplit_ExistingSharedModePath";
                        break;
                    }
                }

                //CHeck 2
                if (sharedModePath.Length > 100)
                {
                    // The length check runs after the segment check and overwrites its code, so a
                    // path longer than 100 characters reports Filesplit_TooBigSharedPath even if
                    // it also has a reserved segment.
                    errorCode = "Filesplit_TooBigSharedPath";
                }

                // An empty string means the path passed both checks, and SaveUserOption treats an
                // empty result as valid.
                return errorCode;
            }

            public virtual UserPreferences RetrieveUserOption()
            {
                string actualClient;
              
                ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);

                UserPreferences userPref = null;
                try
                {
                    // The persistence client name is switched to the configured default while the
                    // options are read, and it is restored at the end of the try block.
                    actualClient = Context.currentContext.PersistenceClientName;
                    Context.currentContext.PersistenceClientName = BusinessConfiguration.GetConfigurationValue("DefaultClientName");

                    String saveLoc = CommonUtilities.GetWSBUserOptionFileName(this.Name);

                    // When no options file has been saved for this user, a freshly built set of
                    // defaults is used instead.
                    if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(saveLoc, Name, String.Empty))
                    {
                        userPref = (Lanvivio.Common.BusinessObject.UserPreferences)PersistenceHelper.PersistenceHelper.retrievePersistedData(saveLoc, this.Name, String.Empty);
                    }
                    else
                    {
                        userPref = RetrieveDefaultUserOption();
                    }

                    if (userPref != null && userPref.General != null)
                    {
                        // StartWithWindows is always taken from whether the startup link exists,
                        // not from the value stored in the file.
                        userPref.General.StartWithWindows = retrieveStartupSetting();

                        // Empty paths are filled with defaults only in the returned object. The
                        // file on disk keeps its saved values.
                        if (string.IsNullOrEmpty(userPref.General.StagedWorkspaceSavePath))
                        {
                            userPref.General.StagedWorkspaceSavePath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
                        }

                        if (string.IsNullOrEmpty(userPref.General.SynchReportPath))
                        {
                            userPref.General.SynchReportPath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
                        }

                        if (string.IsNullOrEmpty(userPref.General.LinkRemappingTempFilesPath))
                        {
                            userPref.General.LinkRemappingTempFilesPath = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("LinkRemappingProcessFolderPath");
                        }

                        if (string.IsNullOrEmpty(userPref.General.FileSplitSharedModePath))
                        {
                            // The default shared path is looked up under the AIRPLATFORM
                            // configuration, which is then switched back to DEFAULT right away.
                            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.AIRPLATFORM);
                            userPref.General.FileSplitSharedModePath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
                            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.DEFAULT);
                        }

                        //If the UserPreferences object does not contain FolderPermissionMessages it is created and initialized to the default value
                        if (userPref.FolderPermissionMessages == null)
                        {
                            // Options saved without FolderPermissionMessages get a new instance
                            // with its default values.
                            userPref.FolderPermissionMessages = new FolderPermissionMessages();
                        }
                    }
                    Context.currentContext.PersistenceClientName = actualClient;
                    // The normal path returns here, so the exit log below runs only after an
                    // exception. In that case userPref may be null or only partly filled.
                    return userPref;
                }
                catch (Exception x)
                {
                    ILCException.HandleException(x, LogMessageType.EXCEPTION);
                }

                ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                return userPref;
            }

            public virtual UserPreferences RetrieveDefaultUserOption()
            {
                ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveDefaultUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);

                // These objects are created before the try block, so after an exception the method
                // can still return an options object whose General part may not be set.
                UserPreferences userPref = new UserPreferences();
                GeneralPreferences gPref = new GeneralPreferences();
                VisualPreferences vPref = new VisualPreferences();
                
                String saveLoc = CommonUtilities.GetWSBUserOptionFileName(this.Name);
                try
                {
                    gPref.StagedWorkspaceSavePath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
                    gPref.SynchReportPath = PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(Name);
                    gPref.LinkRemappingTempFilesPath = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("LinkRemappingProcessFolderPath");
                    
                    PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.AIRPLATFORM);
                    // The default shared mode path is the data storage path read under the
                    // AIRPLATFORM configuration.
                    gPref.FileSplitSharedModePath = Lanvivio.Common.Utilities.BusinessConfiguration.GetDataStoragePath();
                    PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.DEFAULT);
                    
                    gPref.WorkspaceListOnStart = true;
                    gPref.StartupWorkspace = String.Empty;
                    gPref.RememberLogoutCloseSetting = String.Empty;
                    gPref.EnablePostingSendMeACopy = true;
                    // All folder permission warnings start out turned on.
                    userPref.ShowContentPermissionWarning = true;
                    userPref.FolderPermissionMessages = new Lanvivio.Common.BusinessObject.FolderPermissionMessages();
                    userPref.FolderPermissionMessages.AddContent = true;
                    userPref.FolderPermissionMessages.CopyFolder = true;
                    userPref.FolderPermissionMessages.CreateFolder = true;
                    userPref.FolderPermissionMessages.MoveContent = true;
                    userPref.FolderPermissionMessages.MoveDocuments = true;
                    userPref.FolderPermissionMessages.MoveFolder = true;
                    userPref.FolderPermissionMessages.PasteFolder = true;
                    userPref.FolderPermissionMessages.PermissionMultiDocs = true;
                    userPref.General = gPref;

                    // The defaults use the classic view and the current SkinName.
                    vPref.ClassicView = true;
                    vPref.ModernView = false;
                    vPref.SkinName = SkinName;

                    userPref.LookAndFeel = vPref;

                    // The normal path returns here, so the exit log runs only after an exception.
                    return userPref;
                }
                catch (Exception x)
                {
                    ILCException.HandleException(x, LogMessageType.EXCEPTION);
                }
                ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveDefaultUserOption ", LogMessageType.INFO, LogMessagePriority.MEDIUM);
                return userPref;
            }

            private Boolean retrieveStartupSetting()
            {
                // The link name is built from the resource string and the major.minor version in
                // the same way SaveUserOption builds oldLinkName, so both methods agree on which
                // file marks autorun.
                Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;

                string oldLinkName = String.Format(System.Globalization.CultureInfo.CurrentCulture, Lanvivio.Common.ILResources.ILResources.GetString("ILWorkspaceLink"), appVersion.Major, appVersion.Minor);
                string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);

                // Returns true only if that link file exists in the current user's Startup folder.
                return LongPaths.File.Exists(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\\{1}", startupPath, oldLinkName));
            }

            #endregion
            public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
            {
                // The shared availActionsList is cleared and filled again, and that same list
                // instance is returned, so a list returned by an earlier call changes too.
                availActionsList.Clear();

                // When the user is not ONLINE, the returned list is empty.
                if (Context.currentContext.User.NetWorkStatus.Equals(NetWorkStatus.ONLINE))
                {
                    // Calling this fills the workspaceTemplates cache. CREATE_WORKSPACE is offered
                    // only when at least one template exists.
                    GetWorkspaceTemplates();
                    if ((workspaceTemplates != null && workspaceTemplates.Length != 0))
                    {
                        availActionsList.Add(AvailableActions.CREATE_WORKSPACE);
                    }

                    availActionsList.Add(AvailableActions.RELEASENOTES);
                    availActionsList.Add(AvailableActions.TOPICS);

                    availActionsList.Add(AvailableActions.OPEN_EXTERNAL_LINK);

                    // File split settings are offered only when the FileSplitSupport configuration
                    // value equals TRUE, ignoring case.
                    if (BusinessConfiguration.GetConfigurationValue("FileSplitSupport").ToUpper() == "TRUE")
                    {
                        availActionsList.Add(AvailableActions.FILESPLIT_SETTINGS);
                    }

                    availActionsList.Add(AvailableActions.OPTIONS);
                    availActionsList.Add(AvailableActions.DOCUMENT_PERMISSIONS);
                }
                
                return availActionsList;
            }

            /// <summary>
            /// To get FileSplit Communicator
            /// </summary>
            public IFileSplitCommunicator GetFileSplitCommunicator()
            {
                // The outer communicator is created once per User and passed this user. Every file
                // split method here then works through the inner communicator it returns.
                if(communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                return communicator.GetFileSplitCommunicator();
            }

            public IDistribution CreateDistribution(string name, DistributionType distributionType)
            {
                if (communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                // The distribution is created through the communicator, and
                // DistributionSettingList is not changed here.
                return communicator.GetFileSplitCommunicator().CreateDistribution(name, distributionType);
            }
            public Response DeleteDistribution(IDistribution distribution)
            {
                if (communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                // The delete goes straight to the communicator and does not touch any cache in
                // this class.
                return communicator.GetFileSplitCommunicator().DeleteDistribution(distribution);
            }

            public bool FreezeExchange(string workspaceId)
            {
                // Whether the freeze succeeded is decided by the manager for the given workspace
                // id.
                return SynchronizationManager.Instance.FreezeExchange(workspaceId);
            }

            public WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName)
            {
                if (communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                // The old name is passed along with the new one so the communicator can check the
                // rename.
                return communicator.GetFileSplitCommunicator().IsValidDistributionName(oldDistributionName, distributionName);
            }

            private bool IsContainsDistributionSettingOfType(DistributionSettingType distSettingType)
            {
                // This linear scan tells GetDistributionsSettingList whether the cache already has
                // at least one setting of the given type.
                foreach (IDistributionSetting distSetting in DistributionSettingList)
                {
                    if (distSetting.DistSettingType == distSettingType)
                    {
                        return true;
                    }
                }
                return false;
            }

            public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh)
            {
                // Settings are fetched when none of this type is cached or when refresh is true.
                // The fetched settings are appended to DistributionSettingList and nothing is
                // removed first.
                if (!IsContainsDistributionSettingOfType(distSettingType) || refresh)
                {
                    if (communicator == null)
                    {
                        communicator = new FileSplitCommunicator(this);
                    }
                    IDistributionSetting[] tempList = communicator.GetFileSplitCommunicator().GetDistributionsSettingList(distSettingType);
                    foreach (IDistributionSetting dSetting in tempList)
                    {
                        DistributionSettingList.Add(dSetting);
                    }
                }

                // Whether the list was fetched or already cached, the result is taken from the
                // cached list.
                return FilterDistributionSettingList(distSettingType, includeNone);
            }

            /// <summary>
            /// Returns only the settings of the requested type. The one named with the "None"
            /// resource string is left out unless includeNone is true.
            /// </summary>
            private IDistributionSetting[] FilterDistributionSettingList(DistributionSettingType distSettingType, bool includeNone)
            {
                List<IDistributionSetting> filterList = new List<IDistributionSetting>();

                foreach (IDistributionSetting distSetting in DistributionSettingList)
                {
                    //Skip if type is not same as required
                    if (distSetting.DistSettingType == distSettingType)
                    {
                        //Skip none if includeNone is false, else send it
                        if (distSetting.Name != Lanvivio.Common.ILResources.ILResources.GetString("FileSplit_DistributionSetting_None"))
                        {
                            filterList.Add(distSetting);
                        }
                        else if (includeNone)
                        {
                            // Send-me-a-copy defaults to true when the saved options cannot be
                            // read.
                            bool sendMeAlertCopy = true;
                            //Get the value from file directly as it might be changed using setting
                            UserPreferences prefs = RetrieveUserOption();
                            if (prefs != null && prefs.General != null)
                            {
                                sendMeAlertCopy = prefs.General.EnablePostingSendMeACopy;
                            }
                            // The current value is pushed into the None setting before it is
                            // returned, which changes the cached object itself.
                            distSetting.UpdateSendMeAlertCopy(sendMeAlertCopy);
                            filterList.Add(distSetting);
                        }
                    }
                }

                return filterList.ToArray();
            }

            /// <summary>
            /// Fetches the distribution setting returned by Engine by its name
            /// </summary>
            /// <param name="distSettingType">Distribution setting type</param>
            /// <param name="distributionName">Name of the distribution setting</param>
            /// <returns>Distribution setting matching with the name</returns>
            public IDistributionSetting GetDistributionsSettingByName(DistributionSettingType distSettingType, string distributionName)
            {
                if (communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                // Lookup by name asks the communicator directly and does not read the cached
                // DistributionSettingList.
                return communicator.GetFileSplitCommunicator().GetDistributionsSettingByName(distSettingType, distributionName);
            }

            public Response DeleteDistributionSetting()
            {
                if (communicator == null)
                {
                    communicator = new FileSplitCommunicator(this);
                }
                // The communicator performs the delete, and DistributionSettingList is not changed
                // here.
                return communicator.GetFileSplitCommunicator().DeleteDistributionSetting();
            }
        }
}
