/*
 * Declares a business object that is the entry point for workspaces, working sets, templates,
 * distributions, sync, download and print jobs, deal groups, courier accounts and bulk imports. It
 * also exposes session, network, service-status and preference state. Most members return other
 * interface types from this namespace, so callers reach the rest of the object graph through it.
 * Several operations span more than one call, such as the start, cancel and commit transactional
 * calls, or undo and redo with their stack-size queries.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.UserManagement;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;
using WorkspaceUserDetails = Lanvivio.Common.BusinessObject.PM.WorkspaceUserDetails;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IUser : IBusinessObject
    {
        IWorkspace[] getWorkspaceList();
        IWorkingSet[] GetExchangeWorkingSets();
        IBusinessObject[] GetUsersRootItems();
        /// <summary>
        /// Returns the same type as GetUsersRootItems. The same Get and Refresh pairing recurs for
        /// working sets and workspace lists.
        /// </summary>
        IBusinessObject[] RefreshUsersRootItems();
        IWorkingSet[] GetWorkingSetList();
        IWorkingSet[] RefreshWorkingSetList();
        IWorkspaceTemplate[] RefreshTemplateList();
        IWorkspace[] getAllWorkspaceList();
        BusinessGroup[] GetAllBusinessGroups();
        /// <summary>
        /// Takes and returns a CourierExchangeAccount. The interface does not say whether the
        /// result is the argument instance, so callers should use the return value.
        /// </summary>
        CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account);
        CourierExchangeAccount[] GetCourierAccounts();
        CourierPolicy[] GetCourierPolicy();
        Response PingUrlForNetworkCheck();
        /// <summary>
        /// Overload of getAllWorkspaceList with one extra IWorkspace argument. GetILCWorkspaces
        /// takes the same kind of argument.
        /// </summary>
        IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude);
        IWorkspace GetWorkspaceById(string workspaceId);
        bool AcceptCurrentWorkspaceAgreement(string workspaceId);
        /// <summary>
        /// ILServicesStatus and the two maintenance-time properties are read-only. The times are
        /// strings, not DateTime, so any parsing is left to the caller.
        /// </summary>
        ILServicesStatus ILServicesStatus { get; }
        string ILServicesMaintenanceEndTime { get; }
        string ILServicesScheduleMaintenanceTime { get; }
        WSBResponse ValidateWorkspaceName(string workspaceName);
        WSBResponse ValidateWorkspaceDescription(string description);
        /// <summary>
        /// Returns a Dictionary keyed by string, so at most one DmsUser comes back per key.
        /// </summary>
        Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role);
        List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails);
        string Name { get; }
        void RetryUpdateSyncJobs();
        NetWorkStatus NetWorkStatus { get; }
        string ConnectedTo { get; }
        string FullName { get; }
        ISyncJob[] getSyncJobProxyList();
        ISyncJob[] GetSyncJobs();
        WSBResponse ValidateHostName(string hostName);
        IWorkspace[] RefreshWorkspaceList();
        IWorkspace[] GetWorkspaces(string[] workspaceIds, bool onlyDocCreateRight);
        /// <summary>
        /// Preferences is settable here, while SaveUserOption, RetrieveUserOption and
        /// RetrieveDefaultUserOption move the same UserPreferences type through separate calls.
        /// </summary>
        UserPreferences Preferences { get; set; }
        bool IsFileSplitMode();
        bool IsAnyJobRunning();
        IWorkspace[] RefreshAllWorkspaceList();
        void UndoLastAction();
        void RedoLastAction();
        /// <summary>
        /// GetUndoStackSize and GetRedoStackSize return int counts that callers can check before
        /// calling UndoLastAction or RedoLastAction.
        /// </summary>
        int GetUndoStackSize();
        int GetRedoStackSize();
        WSBResponse SaveUserOption(UserPreferences userPreferences);
        UserPreferences RetrieveUserOption();
        UserPreferences RetrieveDefaultUserOption();
        IDownloadJob GetDownloadJob();
        IWorkspace[] GetILCWorkspaces(IWorkspace workspaceToInclude);
        /// <summary>
        /// Takes an IDownloadJob, the type GetDownloadJob returns, so a download job is needed
        /// before a print job can be requested.
        /// </summary>
        IPrintJob GetPrintJob(IDownloadJob downloadJob);
        string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects);
        DateTime LastLoginDate { get; }
        WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName);
        WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType settingType);
        IDistribution CreateDistribution(string name, DistributionType distributionType);
        Response DeleteDistribution(IDistribution distribution);
        Response RollBackDistribution(IDistribution distribution);
        Response StartDistribution(IDistribution distribution);
        IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh);
        List<string> GetSystemCodesList();
        string GetSystemCodesLookup(SystemCodesLookupsType sysCodesLookupsType);
        Response DeleteDistributionSetting();
        IDistribution[] GetDistributionsList(SearchFilterCriteria searchCriteria, bool refresh);
        string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceID, string folderContentPath);
        IDistributionSetting CreateNewDistributionSetting(string distSettingName, DistributionSettingType distSettingType);
        IDistributionSetting GetDefaultSetting(DistributionType distributionType);
        string GetSessionToken();
        string LanguagePreference { get; set; }
        string TimeZone { get; }
        void SetCurrentCulture();
        void SetDomainExclusion(ICollection<string> domains);
        void SetRoleExclusion(ICollection<WorkspaceUserRoleType> roles);
        void SetAdminSettings(AdminSettings adminSettings);
        void SetFileSplitMode(bool isFileSplitMode);
        IImportTask GetDataSourceForBulkImport(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes impObjectType);
        WSBResponse StartBulkImport();
        /// <summary>
        /// Because emailIds is a params array, a call with no ids passes an empty array, not null.
        /// The next overload adds a leading bool before the ids.
        /// </summary>
        List<WorkspaceUserDetails> GetUserDetails(params string[] emailIds);
        List<WorkspaceUserDetails> GetUserDetails(bool allUserDetails, params string[] emailIds);
        string GetUserId();
        ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess);
        bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem);
        IWorkspace[] GetBackups();
        FileSplitModeType FileSplitMode { get; }
        IWorkspaceTemplate[] GetWorkspaceTemplates();
        IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace);
        IWorkspace CreateWorkspaceSingle(string templateId, string workspaceName, string hostName);
        /// <summary>
        /// CreateWorkspaceSingle and this overload take the same three string parameters. The
        /// five-parameter overload below adds description and cusipId.
        /// </summary>
        IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName);
        IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId);
        bool UpdateWorkspaceSettings(IWorkspace workspace);
        bool UpdateWorkspaceSettings(IWorkspace workspace, string description, string cusip);
        IWorkspace[] GetCloneableWorkspaces();
        WSBResponse CloneWorkspace(IWorkspace workspace, WorkspaceDetails workspaceDetails);
        WSBResponse CancelCloningWorkspace();
        IWorkspace GetNewWorkspaceCopy(IWorkspace workspace);
        /// <summary>
        /// StartTransactionalActions, CancelTransactionalActions and CommitTransactionalActions
        /// take no arguments, so any state they share is held by the implementing object rather
        /// than passed in by callers.
        /// </summary>
        WSBResponse StartTransactionalActions();
        WSBResponse CancelTransactionalActions();
        WSBResponse CommitTransactionalActions();
        /// <summary>
        /// Nullable, so callers must handle null before using the value.
        /// </summary>
        int? SessionTimeout { get; }
        IDealGroup GetDealGroup();
        IDealGroup GetDealGroupForLightStreamer();
        Response RemoveDealGroupFromCache();
        string LightStreamerConnect();
        WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus);
        Response PingDownloadDomainAndReportFailure();
        /// <summary>
        /// StopRefreshSession takes a string parameter named guid, which is the same type
        /// StartRefreshSession returns.
        /// </summary>
        string StartRefreshSession();
        void StopRefreshSession(string guid);
        DocumentInfo[] GetDocumentListForDownLoad(DocumentParameter documentParameterList);
        IJob GetCopyDocumentReviewResults(List<CopyDocumentInputData> inputData);
        IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns);
        IJob BulkUpdateWorkspaces(IWorkspace[] workspaceList);
        DateTime? GetLastPasswordResetDateTime();
        bool GetIsRollbackRequired(string workspaceId);
        void RemoveIsRollbackRequiredFromDictionary(string workspaceId);
        bool FreezeExchange(string workspaceId);
        /// <summary>
        /// TrackAnalytics is overloaded on two enum types. The compiler picks the overload from the
        /// static type of the eventType argument.
        /// </summary>
        void TrackAnalytics(AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties);
        void TrackAnalytics(AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties);
        void StartAnalytics();
        bool PreCallCheck();
        bool IsLongFolderNamesFeatureSupported();
        bool ClearAllWorkspacesFromCache();
        bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath);
        bool CheckFileExceedsMaxLimit(string filePath, bool isDCN);
        /// <summary>
        /// Batch form of CheckFileExceedsMaxLimit with the same isDCN flag. It returns a string
        /// array instead of one bool.
        /// </summary>
        string[] CheckFilesExceedsMaxLimit(string[] files, bool isDCN);
        long GetMaxSupportedFileSize();
        /// <summary>
        /// Both limits are long, so values above int.MaxValue fit. The DCN limit is queried
        /// separately from the general one.
        /// </summary>
        long GetMaxSupportedDCNFileSize();
        void SetConnectionLimit(int limit);
        void SessionAliveCall();
        void CreateDistributionsDB();
        /// <summary>
        /// Takes a long job id, a logger and a List&lt;string&gt; named logEntries, and returns a
        /// bool for the outcome.
        /// </summary>
        bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries);
    }
}
