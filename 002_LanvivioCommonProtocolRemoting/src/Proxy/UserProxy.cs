/*
 * Client-side proxy for a remote user object. Each operation builds its own action object tagged
 * with this proxy's Id, copies the method's arguments onto that action's properties, passes it to
 * the inherited send method, and converts whatever comes back to the declared return type. No
 * results are kept between calls, so every getter or query goes back through send. The only local
 * state is a few plain properties (name, full name, connection target, network status, preferences
 * and the service status values), which are set from outside and never copied onto an action here.
 * Conversions come in two forms. An 'as' conversion gives null when the result is null or of
 * another type. A direct cast throws on a type mismatch, and for value types such as bool, int,
 * long and DateTime it also throws when the result is null.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;
using IDataSource = Lanvivio.Common.BusinessObject.Interface.FileSplit.IDataSource;
using IImportTask = Lanvivio.Common.BusinessObject.Interface.DataSource.IImportTask;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Marked serializable, so runtime serialization copies the instance fields declared here,
    /// including the locally held name, connection, network status and preference values, along
    /// with the proxy.
    /// </summary>
    [Serializable()]
    public class UserProxy : AbstractProxy, IUser
    {
        #region Ctor
        /// <summary>
        /// Constructor for UserProxy
        /// initlizaitons will be afeter Remoting.ConnectUser call
        /// </summary>
        /// <param name="id"></param>
        public UserProxy(ObjectId id) : base(id)
        { }
        #endregion Ctor

        /// <summary>
        /// Gets the list of workspaces that the user is a member of, 
        /// along with their role IN THAT WSPACE.
        /// </summary>
        /// <returns>An array of objects, which contain the workspace info</returns>
        public IWorkspace[] getWorkspaceList()
        {
            // The action carries nothing but this proxy's Id. The result is read with 'as', so a
            // null reply or one of another type comes back as null rather than throwing.
            UserActionGetWorkspaces action = new UserActionGetWorkspaces(Id);

            return send(action) as IWorkspace[];
        }

        /// <summary>
        /// Retrieves all IlcWorkspaces and other WS's for MELTEVEL users
        /// </summary>
        /// <returns></returns>
        public IWorkingSet[] GetWorkingSets()
        {
            // Builds the same action type as GetAllWorkingSets and sets nothing else on it, so the
            // two methods send identical requests.
            UserActionGetWorkingSets action = new UserActionGetWorkingSets(Id);

            return send(action) as IWorkingSet[];
        }

        public IWorkspace[] RefreshWorkspaceList()
        {
            // Uses a separate action type from getWorkspaceList. The proxy caches nothing itself,
            // so any difference between a refresh and a plain get lies in how the action is
            // handled after send.
            UserActionRefreshWorkspaces action = new UserActionRefreshWorkspaces(Id);

            return send(action) as IWorkspace[];
        }

        public IWorkspace[] getAllWorkspaceList()
        {
            UserActionGetAllWorkspaces action = new UserActionGetAllWorkspaces(Id);
            // Clears WorkspaceToInclude explicitly, which makes this overload send the same
            // request as calling the other overload with null.
            action.WorkspaceToInclude = null; ;

            return send(action) as IWorkspace[];
        }

        public IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude)
        {
            UserActionGetAllWorkspaces action = new UserActionGetAllWorkspaces(Id);
            // The workspace is attached as given, without any null check.
            action.WorkspaceToInclude = workspaceToInclude;

            return send(action) as IWorkspace[];
        }

        public IWorkspace GetWorkspaceById(string workspaceId)
        {
            UserActionGetWorkspaceById action = new UserActionGetWorkspaceById(Id);
            // The id travels as a string here, whereas searchWorkspace takes a long. It is copied
            // onto the action without parsing or validation.
            action.WorkspaceId = workspaceId;

            return send(action) as IWorkspace;
        }




        public Response PingUrlForNetworkCheck()
        {
            UserActionPingUrlForNetworkCheck action = new UserActionPingUrlForNetworkCheck(Id);

            // Unlike the 'as' conversions elsewhere, this direct cast throws InvalidCastException
            // if send returns an object that is not a Response.
            return (Response)send(action);
        }

        public bool PreCallCheck()
        {
            UserActionPrecallCheck userAction = new UserActionPrecallCheck(Id);

            // Unboxing to bool means a null result throws NullReferenceException and a non-bool
            // result throws InvalidCastException. Callers therefore get an exception, not false,
            // when no usable answer comes back. The same rule holds for every (bool) cast in this
            // class.
            return (bool)send(userAction);
        }

        public bool IsLongFolderNamesFeatureSupported()
        {
            UserActionIsLongFolderNamesSupported userAction = new UserActionIsLongFolderNamesSupported(Id);
            return (bool)send(userAction);
        }

        public bool ClearAllWorkspacesFromCache()
        {
            UserActionClearAllWorkspacesFromCache userAction = new UserActionClearAllWorkspacesFromCache(Id);
            // The flag returned by send is passed straight through, under the same unboxing rules
            // as PreCallCheck.
            return (bool)send(userAction);
        }

        /// <summary>
        /// Gets the last reset date time of the user password
        /// </summary>
        /// <returns></returns>
        public DateTime? GetLastPasswordResetDateTime()
        {
            UserActionGetLastPasswordResetDateTime lastPasswordResetDateTimeAction = new UserActionGetLastPasswordResetDateTime(Id);
            // 'as DateTime?' turns a boxed DateTime into a value and turns null or any other type
            // into null. A missing reset time is therefore reported as null rather than as an
            // exception, unlike LastLoginDate, which throws in that case.
            return send(lastPasswordResetDateTimeAction) as DateTime?;
        }

        public IWorkspace[] RefreshAllWorkspaceList()
        {
            UserActionRefreshAllWorkspaces action = new UserActionRefreshAllWorkspaces(Id);

            return send(action) as IWorkspace[];
        }

        public void SetFileSplitMode(bool isFileSplitMode)
        {
            UserActionSetFileSplitModeAction action = new UserActionSetFileSplitModeAction(Id);
            // Only the flag is sent and nothing is recorded on the proxy. Reading the mode back
            // through IsFileSplitMode or FileSplitMode always sends a new request.
            action.IsFileSplitMode = isFileSplitMode;
            send(action);
        }

        public bool GetIsRollbackRequired(string workspaceId)
        {
            UserActionGetIsRollbackRequired action = new UserActionGetIsRollbackRequired(Id);
            // Reads a flag keyed by workspaceId. RemoveIsRollbackRequiredFromDictionary below
            // sends the same kind of id under a separate action type.
            action.WorkspaceId = workspaceId;
            return (bool)send(action);
        }

        public void RemoveIsRollbackRequiredFromDictionary(string workspaceId)
        {
            UserActionRemoveIsRollbackRequiredFromDictionary action = new UserActionRemoveIsRollbackRequiredFromDictionary(Id);
            // Returns nothing and discards any reply from send, so a caller cannot tell from this
            // method whether an entry existed.
            action.WorkspaceId = workspaceId;
            send(action);
        }

        /// <summary>
        /// Freeze or un-freeze ws based on the last rollback status for the user
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns> returns true if the exchange is freezed, false otherwise</returns>
        public bool FreezeExchange(string workspaceId)
        {
            UserActionFreezeExchange action = new UserActionFreezeExchange(Id);
            action.WorkspaceId = workspaceId;
            return (bool)send(action);
        }
        /// <summary>
        /// Which overload runs is chosen at compile time from the enum type of eventType. This one
        /// builds UserActionTrackAnalytics, and the other builds a separate action type. The
        /// properties dictionary is assigned as-is; the proxy makes no copy of it.
        /// </summary>
        public void TrackAnalytics(AnalyticsEventType_DALVIRIA eventType, Dictionary<string, Object> properties)
        {
            UserActionTrackAnalytics action = new UserActionTrackAnalytics(Id);
            action.EventType = eventType;
            action.Properties = properties;
            send(action);
        }

        public void TrackAnalytics(AnalyticsEventType_MELTEVEL eventType, Dictionary<string, Object> properties)
        {
            // Same pattern as the overload above, but with the other enum type and action type. A
            // null properties dictionary is passed through unchecked.
            UserActionTrackAnalytics_MELTEVEL action = new UserActionTrackAnalytics_MELTEVEL(Id);
            action.EventType = eventType;
            action.Properties = properties;
            send(action);
        }

        public void StartAnalytics()
        {
            UserActionStartAnalytics action = new UserActionStartAnalytics(Id);
            send(action);
        }

        public IWorkspace[] searchWorkspaces(string p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType, bool p_ExactMatchWithWSName)
        {
            // Every parameter is copied one-to-one onto the action. The signature puts phase
            // before viewType, so positional callers must pass the phase fifth and the view type
            // sixth, even though the assignments below run in the other order.
            UserActionSearchWorkspaces action = new UserActionSearchWorkspaces(Id);
            action.WorkspaceName = p_workspaceName;
            action.Description = p_description;
            action.HostName = p_hostName;
            action.IndustryCode = p_industryCode;
            action.ViewType = p_viewType;
            action.Phase = p_phase;
            action.ExactMatchWithWSName = p_ExactMatchWithWSName;

            return send(action) as IWorkspace[];
        }

        public IWorkspace searchWorkspace(string p_workspaceName, long p_workspaceID)
        {
            UserActionSearchWorkspace action = new UserActionSearchWorkspace(Id);
            action.WorkspaceName = p_workspaceName;
            // Name and numeric id are both sent as given. Nothing here checks that they refer to
            // the same workspace.
            action.WorkspaceId = p_workspaceID;
            return send(action) as IWorkspace;
        }



        /// <summary>
        /// get the last login date time object for a user.
        /// LastLoginTime is in the UTC time.
        /// </summary>
        public DateTime LastLoginDate
        {
            get
            {
                // There is no backing field, so every read is a remote call. Unboxing to DateTime
                // throws if send returns null, unlike GetLastPasswordResetDateTime, which yields
                // null.
                UserActionGetLastLoginDate action = new UserActionGetLastLoginDate(Id);
                return (DateTime)send(action);
            }
        }


        /// <summary>
        /// Plain locally held value. It is set and read with no server call, unlike LastLoginDate,
        /// LanguagePreference or TimeZone, which fetch on every access.
        /// </summary>
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string fullName;
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        private String connectedTo;
        public String ConnectedTo
        {
            get { return connectedTo; }
            set { connectedTo = value; }
        }

        /// <summary>
        /// Also held only on this object. The proxy never updates it itself, so it reflects
        /// whatever the code that set it last assigned.
        /// </summary>
        private NetWorkStatus netWorkStatus;
        public NetWorkStatus NetWorkStatus
        {
            get { return netWorkStatus; }
            set { netWorkStatus = value; }
        }

        /// <summary>
        /// Provides the current status of the IL Services Framework
        /// </summary>
        public ILServicesStatus ILServicesStatus { get; set; }

        /// <summary>
        /// Provides the maintenance end time
        /// </summary>
        public string ILServicesMaintenanceEndTime { get; set; }

        /// <summary>
        /// Provides the scheduled maintenance time
        /// </summary>
        public string ILServicesScheduleMaintenanceTime { get; set; }

        #region Undo/Redo operations
        public void UndoLastAction()
        {
            // Builds a workspace-level action type, but constructs it with this user proxy's Id.
            // The same holds for RedoLastAction below.
            WorkspaceActionUndoLastAction action = new WorkspaceActionUndoLastAction(Id);
            send(action);
        }

        public void RedoLastAction()
        {
            WorkspaceActionRedoLastAction action = new WorkspaceActionRedoLastAction(Id);
            send(action);
        }

        public int GetUndoStackSize()
        {
            // Both stack sizes come back through unboxing to int, so a null or non-int result
            // throws instead of giving zero.
            UserActionGetUndoStackSizeAction action = new UserActionGetUndoStackSizeAction(Id);

            return (int)send(action);
        }

        public int GetRedoStackSize()
        {
            UserActionGetRedoStackSizeAction action = new UserActionGetRedoStackSizeAction(Id);

            return (int)send(action);
        }

        #endregion Undo/Redo operations

        public void RetryUpdateSyncJobs()
        {
            // Takes no arguments and discards the reply, so a caller cannot tell from the return
            // value whether anything was retried.
            UserActionRetryUpdateSyncJobs action = new UserActionRetryUpdateSyncJobs(Id);

            send(action);
        }

        public ISyncJob[] getSyncJobProxyList()
        {
            // Two different action types, here and in GetSyncJobs below, both yield ISyncJob
            // arrays through 'as'. A reply of another type becomes null in either method.
            UserActionGetSyncJobProxyList action = new UserActionGetSyncJobProxyList(Id);

            return send(action) as ISyncJob[];
        }

        public ISyncJob[] GetSyncJobs()
        {
            UserActionGetSyncJobs action = new UserActionGetSyncJobs(Id);

            return send(action) as ISyncJob[];
        }

        public WSBResponse SaveUserOption(UserPreferences userPreferences)
        {
            SaveUserOptionAction action = new SaveUserOptionAction(Id);
            // The preferences object is attached as given. The local Preferences property is not
            // touched by this call, so a caller that also reads Preferences has to keep it in step
            // separately.
            action.UserPreference = userPreferences;
            return (WSBResponse)send(action);
        }

        public UserPreferences RetrieveUserOption()
        {
            // This direct cast throws if the reply is not a UserPreferences. Like
            // RetrieveDefaultUserOption, it does not store the result in the Preferences property.
            RetrieveUserOptionAction action = new RetrieveUserOptionAction(Id);
            return (UserPreferences)send(action);
        }

        public UserPreferences RetrieveDefaultUserOption()
        {
            RetrieveDefaultUserOptionAction action = new RetrieveDefaultUserOptionAction(Id);
            return (UserPreferences)send(action);
        }

        /// <summary>
        /// Local slot with no server link. Nothing in this class fills it from RetrieveUserOption
        /// or RetrieveDefaultUserOption.
        /// </summary>
        private UserPreferences preferences;
        public UserPreferences Preferences
        {
            get { return preferences; }
            set { preferences = value; }
        }

        /// <summary>
        /// To know whether the user is in file split mode.
        /// </summary>
        /// <returns></returns>
        public Boolean IsFileSplitMode()
        {
            // Boolean counterpart of the FileSplitMode property. The two use different action
            // types and both read from the server on each call.
            UserActionGetFileSplitModeAction action = new UserActionGetFileSplitModeAction(Id);

            return (bool)send(action);
        }

        /// <summary>
        /// In cases of Uploads to a target, some jobs should apply batch lock status to avoid
        /// another jobs.
        /// </summary>
        /// <returns></returns>
        public bool IsAnyJobRunning()
        {
            // The result follows the bool unboxing rules noted at PreCallCheck, so a null reply
            // throws rather than reporting that no job is running.
            UserActionIsAnyJobRunningAction action = new UserActionIsAnyJobRunningAction(Id);
            return (bool)send(action);
        }

        public IDownloadJob GetDownloadJob()
        {
            UserActionGetDownloadJob action = new UserActionGetDownloadJob(Id);

            return send(action) as IDownloadJob;
        }

        /// <summary>
        /// Gets the session token.
        /// </summary>
        public String GetSessionToken()
        {
            GetSessionTokenAction action = new GetSessionTokenAction(Id);
            return (string)send(action);
        }

        public IPrintJob GetPrintJob(IDownloadJob downloadJob)
        {
            // The download job passed in rides on the print-job request by reference.
            // GetDownloadJob above is one way to obtain such an object, but this method accepts
            // any value, including null.
            UserActionGetPrintJob action = new UserActionGetPrintJob(Id);
            action.DownloadJob = downloadJob;

            return send(action) as IPrintJob;
        }

        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            // The workspace id and the selected objects both travel with the action, and the list
            // is attached by reference. A result that is not a string comes back as null.
            UserActionGetBatchId userAction = new UserActionGetBatchId(Id);
            userAction.WorkspaceId = workspaceId;
            userAction.SelectedObjects = selectedObjects;
            return send(userAction) as string;
        }


        #region TPA specific Methods
        public IDistribution CreateDistribution(string name, DistributionType distributionType)
        {
            // Name and type are set without any check. Name validation is a separate round trip
            // through IsValidDistributionName.
            UserActionCreateDistribution action = new UserActionCreateDistribution(Id);
            action.DistributionType = distributionType;
            action.Name = name;
            return send(action) as IDistribution;
        }

        public Response DeleteDistribution(IDistribution distribution)
        {
            UserActionDeleteDistribution action = new UserActionDeleteDistribution(Id);
            action.Distribution = distribution;
            return (Response)send(action);
        }

        public Response RollBackDistribution(IDistribution distribution)
        {
            UserActionRollBackDistribution action = new UserActionRollBackDistribution(Id);
            action.Distribution = distribution;
            return (Response)send(action);
        }

        /// <summary>
        /// includeNone and refresh are forwarded unchanged. The proxy has no cache of its own for
        /// refresh to bypass.
        /// </summary>
        public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh)
        {
            UserActionGetDistributionsSettingList action = new UserActionGetDistributionsSettingList(Id);
            action.DistSettingType = distSettingType;
            action.IncludeNone = includeNone;
            action.Refresh = refresh;

            return send(action) as IDistributionSetting[];
        }

        public WSBResponse IsValidDistributionName(String oldDistributionName, String distributionName)
        {
            // Takes the old name first and the new name second, whereas
            // ValidateDistributionSettingName takes the new name first. Swapping arguments between
            // the two methods would silently reverse the comparison.
            UserActionValidateDistributionName action = new UserActionValidateDistributionName(Id);
            action.DistributionName = distributionName;
            action.OldDistributionName = oldDistributionName;

            return (WSBResponse)send(action);
        }

        public string GetSystemCodesLookup(SystemCodesLookupsType sysCodesLookupsType)
        {
            UserActionGetSystemCodesLookups action = new UserActionGetSystemCodesLookups(Id);
            action.SysCodesLookupsType = sysCodesLookupsType;

            // The lookup comes back as a single string, or as null if the reply has any other
            // type.
            return send(action) as string;
        }


        public Response DeleteDistributionSetting()
        {
            // Takes no arguments, so the request carries only the Id. Which setting is affected is
            // not chosen by this proxy.
            DeleteDistributionSettingAction action = new DeleteDistributionSettingAction(Id);
            return (Response)send(action);
        }

        public IDistribution[] GetDistributionsList(SearchFilterCriteria searchCriteria, bool refresh)
        {
            GetDistributionsListAction action = new GetDistributionsListAction(Id);
            action.SearchCriteria = searchCriteria;
            action.Refresh = refresh;

            return send(action) as IDistribution[];
        }

        public string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceId, string folderContentPath)
        {
            // Uses ReportManagerAction rather than a UserAction type. All four arguments are
            // copied onto it unchanged, and the reply is read as a string or null.
            ReportManagerAction action = new ReportManagerAction(Id);
            action.SysCodesLookupsType = sysCodesLookupsType;
            action.ReportFormatType = reportFormatType;
            action.WorkspaceID = workspaceId;
            action.FolderContentPath = folderContentPath;

            return send(action) as string;
        }

        public IDistributionSetting CreateNewDistributionSetting(String distSettingName, DistributionSettingType distSettingType)
        {
            // Name and type are set without validation. Callers can check the name first with
            // ValidateDistributionSettingName.
            CreateNewDistributionSettingAction action = new CreateNewDistributionSettingAction(Id);
            action.DistributionSettingType = distSettingType;
            action.DistSettingName = distSettingName;

            return send(action) as IDistributionSetting;
        }

        public IDistributionSetting GetDefaultSetting(DistributionType distributionType)
        {
            // Only the distribution type is sent. The reply is read with 'as', so a missing or
            // mismatched result gives null.
            GetDefaultSettingAction action = new GetDefaultSettingAction(Id);
            action.DistributionType = distributionType;

            return send(action) as IDistributionSetting;
        }


        public WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType settingType)
        {
            // New name first, then old name, then type. This order differs from
            // IsValidDistributionName above.
            UserActionValidateDistributionSettingName action = new UserActionValidateDistributionSettingName(Id);
            action.NewSettingName = newSettingName;
            action.OldSettingName = oldSettingName;
            action.DistributionSettingType = settingType;

            return (WSBResponse)send(action);
        }

        #endregion TPA specific Methods

        public WSBResponse ValidateWorkspaceDescription(string description)
        {
            // The validators here and below run nothing on the client side. Each one forwards its
            // single string and returns the raw WSBResponse, throwing if the reply is of another
            // type.
            ValidateWorkspaceDescriptionAction action = new ValidateWorkspaceDescriptionAction(Id);
            action.WorkspaceDescription = description;
            return (WSBResponse)send(action);
        }

        public WSBResponse ValidateWorkspaceName(string workspaceName)
        {
            ValidateworkspaceNameAction action = new ValidateworkspaceNameAction(Id);
            action.WorkspaceName = workspaceName;
            return (WSBResponse)send(action);
        }

        public WSBResponse ValidateHostName(string hostName)
        {
            ValidateHostNameAction action = new ValidateHostNameAction(Id);
            action.HostName = hostName;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Gets all supported countries.
        /// </summary>
        public Country[] GetAllSupportedCountries()
        {
            // Array types are reference types, so this direct cast passes a null reply through as
            // null but throws if the reply is of another type. The challenge-question call below
            // behaves the same way.
            UserActionGetAllSupportedCountries action = new UserActionGetAllSupportedCountries(Id);
            return (Country[])send(action);
        }

        /// <summary>
        /// Gets all supported challenge questions.
        /// </summary>
        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            UserActionGetAllSupportedChallengeQuestions action = new UserActionGetAllSupportedChallengeQuestions(Id);
            return (ChallengeQuestion[])send(action);
        }

        /// <summary>
        /// Gets the profile data of the user
        /// </summary>
        /// <returns></returns>
        public UserProfileData GetMyUserProfileData()
        {
            // A direct cast to UserProfileData, so a reply of another type throws rather than
            // giving null.
            UserActionGetMyUserProfileData action = new UserActionGetMyUserProfileData(Id);
            return (UserProfileData)send(action);
        }

        public IWorkspace[] GetILCWorkspaces(IWorkspace workspaceToInclude)
        {
            // Same shape as getAllWorkspaceList(workspaceToInclude), but it builds a different
            // action type. A null workspaceToInclude is forwarded as is.
            UserActionGetILCWorkspaces action = new UserActionGetILCWorkspaces(Id);
            action.WorkspaceToInclude = workspaceToInclude;

            return send(action) as IWorkspace[];
        }

        public string LanguagePreference
        {
            get
            {
                // There is no backing field, so each read and each write is its own remote call.
                // Reading right after a write issues a second request instead of returning the
                // value just written.
                UserActionGetLanguagePreference action = new UserActionGetLanguagePreference(Id);
                return (string)send(action);
            }
            set
            {
                UserActionSetLanguagePreference action = new UserActionSetLanguagePreference(Id);
                action.LanguagePreference = value;
                send(action);
            }
        }

        public string TimeZone
        {
            get
            {
                // Read-only and fetched on every access. The string cast lets a null reply through
                // but throws on any other type.
                UserActionGetTimeZone action = new UserActionGetTimeZone(Id);
                return (string)send(action);
            }
        }

        public void SetCurrentCulture()
        {
            // Carries only the Id and discards the reply, so this method sends no culture value of
            // its own.
            UserActionSetCurrentCulture action = new UserActionSetCurrentCulture(Id);
            send(action);
        }

        public void SetAdminSettings(AdminSettings adminSettings)
        {
            CSAActionSetAdminSettings action = new CSAActionSetAdminSettings(Id);
            // The admin settings go onto a property named AdapterSettings. This is the only method
            // in the class that builds a CSA action type.
            action.AdapterSettings = adminSettings;
            send(action);
        }


        public IImportTask GetDataSourceForBulkImport(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes impObjectType)
        {
            // All three selectors are forwarded. The reply is read as the IImportTask aliased at
            // the top of the file from the DataSource interface namespace, not any type of that
            // name in the FileSplit namespace.
            UserActionGetDataSourceForBulkImport action = new UserActionGetDataSourceForBulkImport(Id);
            action.DataSourceType = dataSourceType;
            action.OperationType = operationType;
            action.ImportObjectType = impObjectType;

            return send(action) as IImportTask;
        }

        public WSBResponse StartBulkImport()
        {
            // Carries no import parameters of its own, only the Id.
            UserActionStartBulkImport action = new UserActionStartBulkImport(Id);
            return (WSBResponse)send(action);
        }

        public List<WorkspaceUserDetails> GetUserDetails(params string[] emailIds)
        {
            // Because emailIds is a params array, GetUserDetails() with no arguments sends an
            // empty array, while passing (string[])null sends null.
            var action = new UserActionGetUserDetails(Id);
            action.EmailIds = emailIds;
            return send(action) as List<WorkspaceUserDetails>;
        }

        public List<WorkspaceUserDetails> GetUserDetails(bool allUserDetails, params string[] emailIds)
        {
            // Overload resolution picks this version whenever the first argument is a bool.
            // allUserDetails is forwarded alongside the ids under a separate action type.
            var action = new UserActionGetUserDetailsWithAllUsers(Id);
            action.EmailIds = emailIds;
            action.AllUserDetails = allUserDetails;
            return send(action) as List<WorkspaceUserDetails>;
        }
           #region MembershipGuid Support

        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            var action = new UserActionGetDealGroupUsers(Id)
                {
                    DealGroupId = dealGroupId,
                    Role = role
                };
            // Either branch yields null unless send returns a Dictionary<string, DmsUser>. For
            // example, a returned List<DmsUser> also ends up as null through the 'as' conversion.
            var wsBResponse = send(action);
            return wsBResponse == null ? null : (wsBResponse as Dictionary<string, DmsUser>);
        }

        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {
            var action = new UserActionCreateGudUsers(Id);
            // The list is attached by reference. The method returns whatever list send yields, not
            // the argument, and that value is null if the reply has another type.
            action.GudUserDetails = workspaceUserDetails;
            return send(action) as List<WorkspaceUserDetails>;
        }

        #endregion

        public string GetUserId()
        {
            UserActionGetId action = new UserActionGetId(Id);
            // Fetches the id as a string from the server instead of formatting the local Id, whose
            // type is ObjectId.
            return (string)send(action);
        }
        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            // fileTypesToProcess is a single string forwarded verbatim, and its format is left to
            // the action's handler. The direct cast throws on a reply of another type.
            UserActionGetNextFileForPDFConversion action = new UserActionGetNextFileForPDFConversion(Id);
            action.FileTypesToProcess = fileTypesToProcess;
            return (ContentRetrievalItem)send(action);
        }

        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            UserActionWriteConvertedPDFToServer action = new UserActionWriteConvertedPDFToServer(Id);
            // The content item is attached by reference. The reply must unbox to bool, so a null
            // reply throws.
            action.ContentWriterItem = contentWriterItem;
            return (bool)send(action);
        }

        public IWorkspace[] GetBackups()
        {
            UserActionGetBackups action = new UserActionGetBackups(Id);

            return send(action) as IWorkspace[];
        }

        public FileSplitModeType FileSplitMode
        {
            get
            {
                // get the actual value from server!!!
                UserActionGetFileSplitMode action = new UserActionGetFileSplitMode(Id);

                // The enum cast throws when send returns null and throws InvalidCastException for
                // an unrelated boxed type.
                return (FileSplitModeType)send(action);
            }
        }

        public IWorkspaceTemplate[] GetWorkspaceTemplates()
        {
            // Same action type as GetCloneableWorkspaceTemplates, but with WorkspaceToBeClone left
            // at its default, which is the only difference between the two requests.
            UserActionGetArcWSTemplates action = new UserActionGetArcWSTemplates(Id);
            return (IWorkspaceTemplate[])send(action);
        }
        /// <summary>
        /// Gets the cloneable workspace templates.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns></returns>
        public IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace)
        {
            UserActionGetArcWSTemplates action = new UserActionGetArcWSTemplates(Id);
            action.WorkspaceToBeClone = workspace;
            return (IWorkspaceTemplate[])send(action);
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            // This three-argument overload uses an action type without description or CUSIP. The
            // five-argument overload below uses a different action type that carries both.
            UserActionCreateWorkspaceWithoutDesc action = new UserActionCreateWorkspaceWithoutDesc(Id);
            action.TemplateId = templateId;
            action.WorkspaceName = workspaceName;
            action.HostName = hostName;
            return (IWorkspace)send(action);
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId)
        {
            UserActionCreateWorkspace action = new UserActionCreateWorkspace(Id);
            action.TemplateId = templateId;
            action.WorkspaceName = workspaceName;
            action.HostName = hostName;
            action.Description = description;
            action.CusipId = cusipId;
            return (IWorkspace)send(action);
        }

        public bool UpdateWorkspaceSettings(IWorkspace workspace)
        {
            // Sends only the workspace object. The three-argument overload below uses a separate
            // action type that also carries description and CUSIP.
            UserActionUpdateWSSettings action = new UserActionUpdateWSSettings(Id);
            action.Workspace = workspace;
            return (bool)send(action);
        }

        public bool UpdateWorkspaceSettings(IWorkspace workspace, string description, string cusip)
        {
            UserActionUpdateWorkspaceSettingsWithDesc action = new UserActionUpdateWorkspaceSettingsWithDesc(Id);
            action.Workspace = workspace;
            action.Description = description;
            action.Cusip = cusip;
            return (bool)send(action);
        }

        public IWorkingSet[] GetAllWorkingSets()
        {
            // Identical request to GetWorkingSets. Both build UserActionGetWorkingSets with
            // nothing but the Id.
            UserActionGetWorkingSets action = new UserActionGetWorkingSets(Id);

            return send(action) as IWorkingSet[];
        }

        /// <summary>
        /// Retrieves only Exchange for MELTEVEL users
        /// </summary>
        /// <returns></returns>
        public IWorkingSet[] GetExchangeWorkingSets()
        {
            UserActionGetExchangeWorkingSets action = new UserActionGetExchangeWorkingSets(Id);

            return send(action) as IWorkingSet[];
        }

        /// <summary>
        /// Retrieves root items (ROOT_SPACE,MY_DEAL_GROUPS,MY_EXCHANGES,MY_IL_DOCUMENTS,TRASH) for WSC files
        /// </summary>
        /// <returns></returns>
        public IBusinessObject[] GetUsersRootItems()
        {
            UserActionGetUsersRootItems action = new UserActionGetUsersRootItems(Id);

            return send(action) as IBusinessObject[];
        }

        public IBusinessObject[] RefreshUsersRootItems()
        {
            UserActionRefreshUsersRootItems action = new UserActionRefreshUsersRootItems(Id);

            return send(action) as IBusinessObject[];
        }

        public IWorkingSet[] GetWorkingSetList()
        {
            // The Get and Refresh pairs for working sets and templates each use distinct action
            // types. All of them read the reply with 'as', so a mismatched type yields null.
            UserActionGetAllWorkingSetList action = new UserActionGetAllWorkingSetList(Id);

            return send(action) as IWorkingSet[];
        }

        public IWorkingSet[] RefreshWorkingSetList()
        {
            UserActionRefreshAllWorkingSetList action = new UserActionRefreshAllWorkingSetList(Id);

            return send(action) as IWorkingSet[];
        }

        public IWorkspaceTemplate[] GetTemplateList()
        {
            UserActionGetAllTemplateList action = new UserActionGetAllTemplateList(Id);

            return send(action) as IWorkspaceTemplate[];
        }

        public IWorkspaceTemplate[] RefreshTemplateList()
        {
            UserActionRefreshAllTemplateList action = new UserActionRefreshAllTemplateList(Id);

            return send(action) as IWorkspaceTemplate[];
        }

        public IWorkspace[] GetCloneableWorkspaces()
        {
            // The reply is read with 'as'. A null reply and an unexpected type both give null, so
            // callers cannot tell them apart.
            UserActionGetCloneableWorkspaces action = new UserActionGetCloneableWorkspaces(Id);

            return send(action) as IWorkspace[];
        }

        public WSBResponse CloneWorkspace(IWorkspace workspace, WorkspaceDetails workspaceDetails)
        {
            // The catch rethrows with a bare throw, so any exception from send reaches the caller
            // unchanged with its original stack trace.
            try
            {
                UserActionCloneWorkspace action = new UserActionCloneWorkspace(Id);
                action.Workspace = workspace;
                action.WorkspaceDetails = workspaceDetails;
                return (WSBResponse)send(action);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Gets the new workspace copy.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public IWorkspace GetNewWorkspaceCopy(IWorkspace workspace)
        {
            // A direct cast to IWorkspace, so a reply of another type throws rather than giving
            // null.
            UserActionGetNewWorkspaceCopy action = new UserActionGetNewWorkspaceCopy(Id);
            action.WorkspaceToCopy = workspace;
            return (IWorkspace)send(action);
        }

        public WSBResponse CancelCloningWorkspace()
        {
            // Carries only the Id. No reference to the workspace being cloned is kept on the
            // proxy.
            UserActionCancelCloneWorkspace action = new UserActionCancelCloneWorkspace(Id);

            return (WSBResponse)send(action);
        }

        public WSBResponse StartTransactionalActions()
        {
            // Start, Cancel and Commit each send an argument-free action, and the proxy tracks no
            // transaction state. Pairing a Start with a later Commit or Cancel is left entirely to
            // the caller.
            UserActionStartTransactions action = new UserActionStartTransactions(Id);

            return (WSBResponse)send(action);
        }

        public WSBResponse CancelTransactionalActions()
        {
            UserActionCancelTransactions action = new UserActionCancelTransactions(Id);

            return (WSBResponse)send(action);
        }

        public WSBResponse CommitTransactionalActions()
        {
            UserActionCommitTransactions action = new UserActionCommitTransactions(Id);

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Gets the session timeout in seconds.
        /// </summary>
        public Int32? SessionTimeout
        {
            get
            {
                UserActionGetSessionTimeout action = new UserActionGetSessionTimeout(Id);
                // The (Int32?) cast accepts null and a boxed int, and a null reply comes back as
                // null. Any other reply type throws.
                return (Int32?)send(action);
            }
        }
        #region CourierActions
        public BusinessGroup[] GetAllBusinessGroups()
        {
            // The courier calls below follow one pattern. GetCourierPolicy uses a direct cast and
            // throws on a mismatched type, while the others return null through 'as'.
            BusinessGroupAction action = new BusinessGroupAction(Id);
            return send(action) as BusinessGroup[];
        }

        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
        {
            CreateCourierAccountAction action = new CreateCourierAccountAction(Id);
            // Returns the reply from send, not the argument, read as a CourierExchangeAccount. A
            // reply of another type gives null.
            action.Account = account;
            return send(action) as CourierExchangeAccount;
        }

        public CourierExchangeAccount[] GetCourierAccounts()
        {
            GetCourierAccountListAction action = new GetCourierAccountListAction(Id);
            return send(action) as CourierExchangeAccount[];
        }

        public CourierPolicy[] GetCourierPolicy()
        {
            CourierPolicyAction action = new CourierPolicyAction(Id);
            return (CourierPolicy[])send(action);
        }
        #endregion

        #region DMS (GLOBAL_VIEW)
        public IDealGroup GetDealGroup()
        {
            // Carries only the Id. GetDealGroupForLightStreamer below differs only in its action
            // type.
            UserActionGetDealGroup getDealGroupAction = new UserActionGetDealGroup(Id);
            return send(getDealGroupAction) as IDealGroup;
        }

        public IDealGroup GetDealGroupForLightStreamer()
        {
            UserActionGetDealGroupForLightStreamer getDealGroupAction = new UserActionGetDealGroupForLightStreamer(Id);
            return send(getDealGroupAction) as IDealGroup;
        }

        public string LightStreamerConnect()
        {
            UserActionLightStreamerConnect userActionLightStreamerConnect = new UserActionLightStreamerConnect(Id);
            // The connection result is read as a string, or null when the reply has another type.
            return send(userActionLightStreamerConnect) as string;
        }

        public Response RemoveDealGroupFromCache()
        {
            UserActionClearCacheDealGroup action = new UserActionClearCacheDealGroup(Id);
            return (Response)send(action);
        }

        public WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus)
        {
            // The object initializer sets TransferStatus before the action is sent. The direct
            // cast throws if the reply is not a WSBResponse.
            var action = new UserActionUpdateDMSTransferStatus(Id) { TransferStatus = dmsTransferStatus };
            return (WSBResponse)send(action);
        }

        public Response PingDownloadDomainAndReportFailure()
        {
            UserActionPingDownloadDomain action = new UserActionPingDownloadDomain(Id);
            return (Response)send(action);
        }
        #endregion

        #region VDROnline
        public string StartRefreshSession()
        {
            // The proxy keeps no record of the string returned here. To pass it later to
            // StopRefreshSession as guid, the caller has to hold it.
            var action = new UserActionStartRefreshSession(Id);
            return (string)send(action);
        }
        public void StopRefreshSession(string guid)
        {
            var action = new UserActionStopRefreshSession(Id);
            action.Guid = guid;
            send(action);
        }
        #endregion

        public DocumentInfo[] GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            // A single DocumentParameter is attached despite the parameter name. The action type
            // is workspace-level but is constructed with this user's Id.
            WorkspaceActionGetDocumentsForDownload action = new WorkspaceActionGetDocumentsForDownload(Id);
            action.DocumentInfoParameter = documentParameterList;
            return send(action) as DocumentInfo[];
        }

        #region CopyDocument Actions
        public IJob GetCopyDocumentReviewResults(List<CopyDocumentInputData> inputData)
        {
            // The input list is attached by reference. The reply is read with 'as', whereas
            // ImportCopyDocumentResults below uses a direct cast and throws on a mismatched type.
            CopyDocumentActionGetReviewResults action = new CopyDocumentActionGetReviewResults(Id);
            action.InputData = inputData;

            return send(action) as IJob;
        }

        public IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns)
        {
            // All three values are copied onto the action. The customFieldColumns list is passed
            // by reference without any check.
            CopyDocumentActionImportResults action = new CopyDocumentActionImportResults(Id);
            action.ReviewResults = reviewResults;
            action.DocumentPath = documentPath;
            action.CustomFieldColumns = customFieldColumns;

            return (IJob)send(action);
        }
        #endregion

        #region BulkUpdate Workspace
        public IJob BulkUpdateWorkspaces(IWorkspace[] workspaceList)
        {
            UserActionBulkUpdateWorkspaces action = new UserActionBulkUpdateWorkspaces(Id);
            // The action's field is the lower-case workspaceList. The array is attached by
            // reference, and the reply must cast to IJob.
            action.workspaceList = workspaceList;

            return (IJob)send(action);
        }

        #endregion

        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath)
        {
            // The response object and target folder are forwarded together. The bool reply follows
            // the unboxing rules noted at PreCallCheck.
            UserActionDownloadSingleDocument action = new UserActionDownloadSingleDocument(Id);
            action.DownloadDocumentResponse = downloadDocumentResponse;
            action.FolderPath = folderPath;

            return (bool)send(action);
        }

        public bool AcceptCurrentWorkspaceAgreement(string workspaceId)
        {
            // The reply must unbox to bool, so a null reply throws rather than reporting that the
            // agreement was not accepted.
            UserActionAcceptCurrentWSAgreement action = new UserActionAcceptCurrentWSAgreement(Id);
            action.WorkspaceId = workspaceId;
            return (bool)send(action);
        }

        public IWorkspace CreateWorkspaceSingle(string templateId, string workspaceName, string hostName)
        {
            // Same three arguments as the short CreateWorkspace overload, but a separate action
            // type.
            UserActionCreateWorkspaceSingle action = new UserActionCreateWorkspaceSingle(Id);
            action.TemplateId = templateId;
            action.WorkspaceName = workspaceName;
            action.HostName = hostName;
            return (IWorkspace)send(action);
        }

        public IWorkspace[] GetWorkspaces(string[] workspaceIds, bool onlyDocCreateRight)
        {
            // The ids array and the rights filter are forwarded unchanged. The reply is read with
            // 'as'.
            UserActionGetWorkspacesByIds action = new UserActionGetWorkspacesByIds(Id);
            action.WorkspaceIds = workspaceIds;
            action.OnlyDocCreateRight = onlyDocCreateRight;
            return send(action) as IWorkspace[];
        }

        public Response StartDistribution(IDistribution distribution)
        {
            // The distribution object is attached by reference. The direct cast throws if the
            // reply is not a Response.
            UserActionStartDistribution action = new UserActionStartDistribution(Id);
            action.Distribution = distribution;
            return (Response)send(action);
        }

        public List<string> GetSystemCodesList()
        {
            UserActionGetSystemCodesList action = new UserActionGetSystemCodesList(Id);
            // A reply that is not a List<string> comes back as null.
            return send(action) as List<string>;
        }

        public void SetDomainExclusion(ICollection<string> domains)
        {
            // The collection is attached by reference. The proxy neither copies nor checks it, and
            // SetRoleExclusion below handles its roles the same way.
            UserActionSetDomainExclusion action = new UserActionSetDomainExclusion(Id);
            action.Domains = domains;
            send(action);
        }

        public void SetRoleExclusion(ICollection<WorkspaceUserRoleType> roles)
        {
            UserActionSetRoleExclusion action = new UserActionSetRoleExclusion(Id);
            action.Roles = roles;
            send(action);
        }

        public bool CheckFileExceedsMaxLimit(string filePath, bool isDCN)
        {
            // The single-file check returns a bool. The multi-file variant below returns a string
            // array instead, which is null when the reply is not a string array.
            UserActionCheckFileExccedsMaxLimit action = new UserActionCheckFileExccedsMaxLimit(Id);
            action.File = filePath;
            action.IsDCN = isDCN;
            return (bool)send(action);
        }

        public string[] CheckFilesExceedsMaxLimit(string[] files, bool isDCN)
        {
            UserActionCheckFilesExceedsMaxLimit action = new UserActionCheckFilesExceedsMaxLimit(Id);
            action.Files = files;
            action.IsDCN = isDCN;
            return send(action) as string[];
        }

        public long GetMaxSupportedFileSize()
        {
            // Unboxing to long needs a boxed long exactly. A boxed int reply would throw
            // InvalidCastException, and a null reply would throw NullReferenceException.
            UserActionGetMaxSupportedFileSize action = new UserActionGetMaxSupportedFileSize(Id);
            return (long)send(action);
        }

        public long GetMaxSupportedDCNFileSize()
        {
            UserActionGetMaxSupportedDCNFileSize action = new UserActionGetMaxSupportedDCNFileSize(Id);
            return (long)send(action);
        }

        public void SetConnectionLimit(int limit)
        {
            UserActionSetConnectionLimit action = new UserActionSetConnectionLimit(Id);
            // The limit is forwarded unchecked, so zero or negative values are sent as given.
            action.Limit = limit;
            send(action);
        }

        public void SessionAliveCall()
        {
            // Sends only the Id and discards any reply.
            UserActionSessionAliveCall action = new UserActionSessionAliveCall(Id);
            send(action);
        }

        public void CreateDistributionsDB()
        {
            // Builds UserActionGetFileSplitEmptyDB, carrying only the Id, and discards the reply.
            UserActionGetFileSplitEmptyDB action = new UserActionGetFileSplitEmptyDB(Id);
            send(action);
        }

        public bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries)
        {
            // The job id, the logger and the log entry list are attached together, with the logger
            // and list passed by reference. The bool reply follows the unboxing rules noted at
            // PreCallCheck.
            UserActionProcessSyncJob action = new UserActionProcessSyncJob(Id);
            action.SyncJobId = syncJobId;
            action.AsyncLoggingToFile = asyncLoggingToFile;
            action.LogEntries = logEntries;
            return (bool)send(action);
        }
    }
}
