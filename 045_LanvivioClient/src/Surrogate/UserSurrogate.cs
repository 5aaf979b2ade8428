/*
 * Stands in for an IUser, forwarding its workspace, undo and redo, analytics, file split, import,
 * courier, session and file size members to the core object held by AbstractSurrogate. Every
 * forwarding member calls getCore afresh, casts core to IUser and returns the core's result
 * unchanged, so no result is cached here and exceptions from the core reach the caller. Only
 * Preferences departs from this pattern: it is stored in a field of this object. Call orders, such
 * as starting transactional actions before committing or cancelling them, are not tracked by this
 * class.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.DataSource;



namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class UserSurrogate : AbstractSurrogate, IUser
    {
        /// <summary>
        /// Members only work once core holds an IUser, because each one goes through getCore.
        /// </summary>
        public UserSurrogate()
            : base()
        { }

        /// <summary>
        /// The argument is typed IUser, which matches the cast that getCore later applies.
        /// </summary>
        public UserSurrogate(IUser core)
            : base(core)
        { }

        /// <summary>
        /// as returns null when core is null or not an IUser, and the member access that follows
        /// then throws NullReferenceException.
        /// </summary>
        private IUser getCore()
        {
            return core as IUser;
        }


        /// <summary>
        /// The list variants (getWorkspaceList, RefreshWorkspaceList, getAllWorkspaceList,
        /// RefreshAllWorkspaceList) each forward to their namesake on the core, so any difference
        /// between a cached list and a refreshed one is decided there.
        /// </summary>
        public IWorkspace[] getWorkspaceList()
        {
            return getCore().getWorkspaceList();
        }

        public IWorkspace[] RefreshWorkspaceList()
        {
            return getCore().RefreshWorkspaceList();
        }

        public IWorkspace[] getAllWorkspaceList()
        {
            return getCore().getAllWorkspaceList();
        }

        /// <summary>
        /// workspaceToInclude, including null, is passed to the core untouched.
        /// </summary>
        public IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude)
        {
            return getCore().getAllWorkspaceList(workspaceToInclude);
        }

        public IWorkspace GetWorkspaceById(string workspaceId)
        {
            return getCore().GetWorkspaceById(workspaceId);
        }

        public bool AcceptCurrentWorkspaceAgreement(string workspaceId)
        {
            return getCore().AcceptCurrentWorkspaceAgreement(workspaceId);
        }

        public DateTime? GetLastPasswordResetDateTime()
        {
            return getCore().GetLastPasswordResetDateTime();
        }

        public bool PreCallCheck()
        {
            return getCore().PreCallCheck();
        }


        public IWorkspace[] RefreshAllWorkspaceList()
        {
            return getCore().RefreshAllWorkspaceList();
        }


        /// <summary>
        /// workspaceIds reaches the core as the same array reference, so an empty or null array is
        /// handled however the core handles it.
        /// </summary>
        public IWorkspace[] GetWorkspaces(string[] workspaceIds, bool onlyDocCreateRight)
        {
            return getCore().GetWorkspaces(workspaceIds, onlyDocCreateRight);
        }


        public int GetUndoStackSize()
        {
            return getCore().GetUndoStackSize();
        }


        /// <summary>
        /// Void forwarders like this one return nothing, so a caller learns of a failure only
        /// through an exception from the core.
        /// </summary>
        public void SetFileSplitMode(bool isFileSplitMode)
        {
            getCore().SetFileSplitMode(isFileSplitMode);
        }


        /// <summary>
        /// GetIsRollbackRequired and RemoveIsRollbackRequiredFromDictionary both take workspaceId
        /// and both go to the same core object, so this surrogate keeps no per-workspace entry of
        /// its own.
        /// </summary>
        public bool GetIsRollbackRequired(string workspaceId)
        {
            return getCore().GetIsRollbackRequired(workspaceId);
        }


        public void RemoveIsRollbackRequiredFromDictionary(string workspaceId)
        {
            getCore().RemoveIsRollbackRequiredFromDictionary(workspaceId);
        }

        public bool FreezeExchange(string workspaceId)
        {
            return getCore().FreezeExchange(workspaceId);
        }


        /// <summary>
        /// The two TrackAnalytics overloads differ only in the enum type of eventType; the compiler
        /// picks one from the argument's static type, and each forwards to the matching core
        /// overload with the same properties dictionary reference.
        /// </summary>
        public void TrackAnalytics(AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties)
        {
            getCore().TrackAnalytics(eventType, properties);
        }


        public void TrackAnalytics(AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties)
        {
            getCore().TrackAnalytics(eventType, properties);
        }


        public void StartAnalytics()
        {
            getCore().StartAnalytics();
        }

        /// <summary>
        /// Undo and redo stack sizes are read from the core on each call, so a size checked here
        /// describes the same core that UndoLastAction and RedoLastAction act on.
        /// </summary>
        public int GetRedoStackSize()
        {
            return getCore().GetRedoStackSize();
        }


        public string Name
        {
            get { return getCore().Name; }
        }


        /// <summary>
        /// Neither SetFileSplitMode nor this reader keeps the flag in the surrogate; both go to the
        /// core.
        /// </summary>
        public bool IsFileSplitMode()
        {
            return getCore().IsFileSplitMode();
        }


        public bool IsAnyJobRunning()
        {
            return getCore().IsAnyJobRunning();
        }


        /// <summary>
        /// Evaluated on each access, so two reads of NetWorkStatus can differ if the core's status
        /// changes between them.
        /// </summary>
        public NetWorkStatus NetWorkStatus
        {
            get { return getCore().NetWorkStatus; }
        }


        public ILServicesStatus ILServicesStatus
        {
            get { return getCore().ILServicesStatus; }
        }


        public string ILServicesScheduleMaintenanceTime
        {
            get { return getCore().ILServicesScheduleMaintenanceTime; }
        }


        public string ILServicesMaintenanceEndTime
        {
            get { return getCore().ILServicesMaintenanceEndTime; }
        }


        public void UndoLastAction()
        {
            getCore().UndoLastAction();
        }

        public void RedoLastAction()
        {
            getCore().RedoLastAction();
        }


        public string ConnectedTo
        {
            get { return getCore().ConnectedTo; }
        }


        public string FullName
        {
            get { return getCore().FullName; }
        }


        public ISyncJob[] getSyncJobProxyList()
        {
            return getCore().getSyncJobProxyList();
        }


        public ISyncJob[] GetSyncJobs()
        {
            return getCore().GetSyncJobs();
        }


        /// <summary>
        /// An instance field that starts as null; under [Serializable] it is part of this object's
        /// serialized state.
        /// </summary>
        private UserPreferences preferences;
        /// <summary>
        /// Unlike every other member, this property neither reads nor writes the core: a value set
        /// here is not passed to SaveUserOption, and RetrieveUserOption does not fill it.
        /// </summary>
        public UserPreferences Preferences
        {
            get
            {
                return preferences;
            }
            set
            {
                preferences = value;
            }
        }


        /// <summary>
        /// The userPreferences argument is forwarded as given; it is not taken from the Preferences
        /// property.
        /// </summary>
        public WSBResponse SaveUserOption(UserPreferences userPreferences)
        {
            return getCore().SaveUserOption(userPreferences);
        }


        public UserPreferences RetrieveUserOption()
        {
            return getCore().RetrieveUserOption();
        }

        public UserPreferences RetrieveDefaultUserOption()
        {
            return getCore().RetrieveDefaultUserOption();
        }



        public void RetryUpdateSyncJobs()
        {
            getCore().RetryUpdateSyncJobs();
        }

        public IDownloadJob GetDownloadJob()
        {
            return getCore().GetDownloadJob();
        }

        /// <summary>
        /// The same forwarding pattern, written on a single line.
        /// </summary>
        public IWorkspace[] GetILCWorkspaces(IWorkspace workspaceToInclude) { return getCore().GetILCWorkspaces(workspaceToInclude); }


        public string GetSessionToken()
        {
            return getCore().GetSessionToken();
        }


        /// <summary>
        /// downloadJob goes to the core unchanged; null is not checked here.
        /// </summary>
        public IPrintJob GetPrintJob(IDownloadJob downloadJob)
        {
            return getCore().GetPrintJob(downloadJob);
        }

        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            return getCore().GetBatchId(workspaceId, selectedObjects);
        }

        #region File Split
        /// <summary>
        /// Each distribution call returns the core's object as is: creation returns the
        /// IDistribution, delete, rollback and start return Response, and name validation returns
        /// WSBResponse.
        /// </summary>
        public IDistribution CreateDistribution(string name, DistributionType distributionType)
        {
            return getCore().CreateDistribution(name, distributionType);
        }

        public Response DeleteDistribution(IDistribution distribution)
        {
            return getCore().DeleteDistribution(distribution);
        }

        public Response RollBackDistribution(IDistribution distribution)
        {
            return getCore().RollBackDistribution(distribution);
        }

        public Response StartDistribution(IDistribution distribution)
        {
            return getCore().StartDistribution(distribution);
        }


        /// <summary>
        /// The old name comes first and the new name second, while ValidateDistributionSettingName
        /// takes the new name first, so callers must follow each signature separately.
        /// </summary>
        public WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName)
        {
            return getCore().IsValidDistributionName(oldDistributionName, distributionName);
        }


        /// <summary>
        /// includeNone and refresh are forwarded flags; nothing here interprets them.
        /// </summary>
        public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh)
        {
            return getCore().GetDistributionsSettingList(distSettingType, includeNone, refresh);
        }



        public string GetSystemCodesLookup(SystemCodesLookupsType sysCodesLookupsType)
        {
            return getCore().GetSystemCodesLookup(sysCodesLookupsType);
        }

        public List<string> GetSystemCodesList()
        {
            return getCore().GetSystemCodesList();
        }


        public Response DeleteDistributionSetting()
        {
            return getCore().DeleteDistributionSetting();
        }



        public IDistribution[] GetDistributionsList(SearchFilterCriteria searchCriteria, bool refresh)
        {
            return getCore().GetDistributionsList(searchCriteria, refresh);
        }



        public string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceId, string folderContentPath)
        {
            return getCore().ExportSystemCodes(sysCodesLookupsType, reportFormatType, workspaceId, folderContentPath);
        }


        public IDistributionSetting CreateNewDistributionSetting(string distSettingName, DistributionSettingType distSettingType)
        {
            return getCore().CreateNewDistributionSetting(distSettingName, distSettingType);
        }


        public IDistributionSetting GetDefaultSetting(DistributionType distributionType)
        {
            return getCore().GetDefaultSetting(distributionType);
        }

        #endregion

        public DateTime LastLoginDate
        {
            get { return getCore().LastLoginDate; }
        }


        public WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType settingType)
        {
            return getCore().ValidateDistributionSettingName(newSettingName, oldSettingName, settingType);
        }


        public WSBResponse ValidateWorkspaceName(string workspaceName)
        {
            return getCore().ValidateWorkspaceName(workspaceName);
        }


        public WSBResponse ValidateWorkspaceDescription(string description)
        {
            return getCore().ValidateWorkspaceDescription(description);
        }


        public WSBResponse ValidateHostName(string hostName)
        {
            return getCore().ValidateHostName(hostName);
        }


        public string LanguagePreference
        {
            get { return getCore().LanguagePreference; }
            set { getCore().LanguagePreference = value; }
        }

        public string TimeZone
        {
            get { return getCore().TimeZone; }
        }


        public void SetCurrentCulture()
        {
            getCore().SetCurrentCulture();
        }


        public void SetDomainExclusion(System.Collections.Generic.ICollection<string> domains)
        {
            getCore().SetDomainExclusion(domains);
        }

        public void SetRoleExclusion(System.Collections.Generic.ICollection<WorkspaceUserRoleType> roles)
        {
            getCore().SetRoleExclusion(roles);
        }


        public void SetAdminSettings(AdminSettings adminSettings)
        {
            getCore().SetAdminSettings(adminSettings);
        }


        public IImportTask GetDataSourceForBulkImport(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes impObjectType)
        {
            return getCore().GetDataSourceForBulkImport(dataSourceType, operationType, impObjectType);
        }

        public WSBResponse StartBulkImport()
        {
            return getCore().StartBulkImport();
        }


        /// <summary>
        /// With params, a call such as GetUserDetails("a", "b") binds here with emailIds of length
        /// two, and a call with no arguments binds here with an empty array; a leading bool selects
        /// the overload below instead.
        /// </summary>
        public List<WorkspaceUserDetails> GetUserDetails(params string[] emailIds)
        {
            return getCore().GetUserDetails(emailIds);
        }

        /// <summary>
        /// Forwards allUserDetails together with the same params array, so passing true with no
        /// emails gives an emailIds array of length zero.
        /// </summary>
        public List<WorkspaceUserDetails> GetUserDetails(bool allUserDetails, params string[] emailIds)
        {
            return getCore().GetUserDetails(allUserDetails, emailIds);
        }


        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            return getCore().GetDealGroupUsers(dealGroupId, role);
        }


        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {
            return getCore().CreateGudUsers(workspaceUserDetails);
        }


        public string GetUserId()
        {
            return getCore().GetUserId();
        }


        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            return getCore().GetNextFileForPDFConversion(fileTypesToProcess);
        }


        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            return getCore().WriteConvertedPDFFileToServer(contentWriterItem);
        }


        #region NBR Workspace
        public IWorkspace[] GetBackups()
        {
            return getCore().GetBackups();
        }

        /// <summary>
        /// The enum type is written fully qualified; its value is read from the core on each
        /// access.
        /// </summary>
        public Lanvivio.Common.FileSplitModeType FileSplitMode
        {
            get { return getCore().FileSplitMode; }
        }
        #endregion

        public IWorkspaceTemplate[] GetWorkspaceTemplates()
        {
            return getCore().GetWorkspaceTemplates();
        }


        public IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace)
        {
            return getCore().GetCloneableWorkspaceTemplates(workspace);
        }


        /// <summary>
        /// The three-argument overload forwards to the core's three-argument overload, not to the
        /// five-argument one, so any values used for description and cusipId are chosen by the
        /// core.
        /// </summary>
        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            return getCore().CreateWorkspace(templateId, workspaceName, hostName);
        }


        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId)
        {
            return getCore().CreateWorkspace(templateId, workspaceName, hostName, description, cusipId);
        }


        public bool UpdateWorkspaceSettings(IWorkspace workspace, string description, string cusip)
        {
            return getCore().UpdateWorkspaceSettings(workspace, description, cusip);
        }


        /// <summary>
        /// The one-argument overload forwards only the workspace; the overload above forwards
        /// description and cusip separately.
        /// </summary>
        public bool UpdateWorkspaceSettings(IWorkspace workspace)
        {
            return getCore().UpdateWorkspaceSettings(workspace);
        }


        public IWorkingSet[] GetExchangeWorkingSets()
        {
            return getCore().GetExchangeWorkingSets();
        }


        public IBusinessObject[] GetUsersRootItems()
        {
            return getCore().GetUsersRootItems();
        }

        public IBusinessObject[] RefreshUsersRootItems()
        {
            return getCore().RefreshUsersRootItems();
        }

        public IWorkingSet[] GetWorkingSetList()
        {
            return getCore().GetWorkingSetList();
        }

        public IWorkingSet[] RefreshWorkingSetList()
        {
            return getCore().RefreshWorkingSetList();
        }

        public IWorkspaceTemplate[] GetTemplateList()
        {
            return getCore().GetWorkspaceTemplates();
        }

        public IWorkspaceTemplate[] RefreshTemplateList()
        {
            return getCore().RefreshTemplateList();
        }

        public IWorkspace[] GetCloneableWorkspaces()
        {
            return getCore().GetCloneableWorkspaces();
        }


        public WSBResponse CloneWorkspace(IWorkspace workspace, Common.BusinessObject.Workspace.WorkspaceDetails workspaceDetails)
        {
            return getCore().CloneWorkspace(workspace, workspaceDetails);
        }

        public WSBResponse CancelCloningWorkspace()
        {
            return getCore().CancelCloningWorkspace();
        }


        public IWorkspace GetNewWorkspaceCopy(IWorkspace workspaceToCopy)
        {
            return getCore().GetNewWorkspaceCopy(workspaceToCopy);
        }
        
        /// <summary>
        /// Start, Cancel and Commit are separate forwarders, and this class records no open
        /// transaction, so any rule on their order is enforced, if at all, by the core.
        /// </summary>
        public WSBResponse StartTransactionalActions()
        {
            return getCore().StartTransactionalActions();
        }

        public WSBResponse CancelTransactionalActions()
        {
            return getCore().CancelTransactionalActions();
        }

        public WSBResponse CommitTransactionalActions()
        {
            return getCore().CommitTransactionalActions();
        }

        /// <summary>
        /// Nullable; a null from the core reaches the caller as null.
        /// </summary>
        public int? SessionTimeout
        {
            get { return getCore().SessionTimeout; }
        }

        public BusinessGroup[] GetAllBusinessGroups()
        {
            return getCore().GetAllBusinessGroups();
        }

        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
        {
            return getCore().ProcessCourierAccount(account);
        }

        public CourierExchangeAccount[] GetCourierAccounts()
        {
            return getCore().GetCourierAccounts();
        }

        public CourierPolicy[] GetCourierPolicy()
        {
            return getCore().GetCourierPolicy();
        }

        public IDealGroup GetDealGroup()
        {
            return getCore().GetDealGroup();
        }

        public IDealGroup GetDealGroupForLightStreamer()
        {
            return getCore().GetDealGroupForLightStreamer();
        }

        public Response RemoveDealGroupFromCache()
        {
            return getCore().RemoveDealGroupFromCache();
        }

        public string LightStreamerConnect()
        {
            return getCore().LightStreamerConnect();
        }

        public WSBResponse UpdateDMSTransferStatus(Common.BusinessObject.DMSTransferStatus dmsTransferStatus)
        {
            return getCore().UpdateDMSTransferStatus(dmsTransferStatus);
        }

        public Response PingDownloadDomainAndReportFailure()
        {
            return getCore().PingDownloadDomainAndReportFailure();
        }

        public Response PingUrlForNetworkCheck()
        {
            return getCore().PingUrlForNetworkCheck();
        }
        /// <summary>
        /// The surrogate keeps no string from StartRefreshSession, so any guid later given to
        /// StopRefreshSession must be held by the caller.
        /// </summary>
        public string StartRefreshSession()
        {
            return getCore().StartRefreshSession();
        }

        public void StopRefreshSession(string guid)
        {
            getCore().StopRefreshSession(guid);
        }

        public DocumentInfo[] GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            return getCore().GetDocumentListForDownLoad(documentParameterList);
        }

        public IJob GetCopyDocumentReviewResults(List<CopyDocumentInputData> inputData)
        {
            return getCore().GetCopyDocumentReviewResults(inputData);
        }

        public IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns)
        {
            return getCore().ImportCopyDocumentResults(reviewResults, documentPath, customFieldColumns);
        }

        public IJob BulkUpdateWorkspaces(IWorkspace[] workspaceList)
        {
            return getCore().BulkUpdateWorkspaces(workspaceList);
        }

        public bool IsLongFolderNamesFeatureSupported()
        {
            return getCore().IsLongFolderNamesFeatureSupported();
        }


        public bool ClearAllWorkspacesFromCache()
        {
            return getCore().ClearAllWorkspacesFromCache();
        }

        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath)
        {
            return getCore().DownloadSingleDocument( downloadDocumentResponse,  folderPath);
        } 

        /// <summary>
        /// The single-file check returns a bool and the batch check returns a string array; both
        /// pass isDCN through, and the two size limits are exposed separately below as long values.
        /// </summary>
        public bool CheckFileExceedsMaxLimit(string filePath, bool isDCN)
        {
            return getCore().CheckFileExceedsMaxLimit(filePath, isDCN);
        }

        public string[] CheckFilesExceedsMaxLimit(string[] files, bool isDCN)
        {
            return getCore().CheckFilesExceedsMaxLimit(files, isDCN);
        }

        public long GetMaxSupportedFileSize()
        {
            return getCore().GetMaxSupportedFileSize();
        }

        public long GetMaxSupportedDCNFileSize()
        {
            return getCore().GetMaxSupportedDCNFileSize();
        }

        /// <summary>
        /// limit is forwarded without a range check, so zero or negative values are left to the
        /// core.
        /// </summary>
        public void SetConnectionLimit(int limit)
        {
            getCore().SetConnectionLimit(limit);
        }

        public IWorkspace CreateWorkspaceSingle(string templateId, string workspaceName, string hostName)
        {
           return getCore().CreateWorkspaceSingle(templateId, workspaceName, hostName);
        }

        public void SessionAliveCall()
        {
            getCore().SessionAliveCall();
        }

        public void CreateDistributionsDB()
        {
            getCore().CreateDistributionsDB();
        }

        /// <summary>
        /// logEntries is a List reference handed to the core, so any entries the core adds are
        /// visible to the caller afterwards.
        /// </summary>
        public bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries)
        {
            return getCore().ProcessSyncJob(syncJobId, asyncLoggingToFile, logEntries);
        }

    }
}
