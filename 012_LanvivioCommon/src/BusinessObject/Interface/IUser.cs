using System;
using System.Collections.Generic;
using System.Web;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.BusinessObject;
using Lanvivio.DAL.Client;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.UserManagement;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// The signed-in user, the entry point to workspaces, sync and download jobs, distributions,
    /// imports, deal data, settings and analytics.
    /// </summary>
    public interface IUser : IBusinessObject
    {
        #region Properties

        /// <summary>
        /// getWorkspaceList and the Get... calls may serve cached lists; the Refresh... calls fetch
        /// fresh data from the server.
        /// </summary>
        IWorkspace[] getWorkspaceList();

        IWorkingSet[] GetExchangeWorkingSets();

        IBusinessObject[] GetUsersRootItems();

        /// <summary>
        /// Reloads the root items from the server instead of using the cached ones.
        /// </summary>
        IBusinessObject[] RefreshUsersRootItems();
        IWorkingSet[] GetWorkingSetList();
        IWorkingSet[] RefreshWorkingSetList();

        IWorkspaceTemplate[] RefreshTemplateList();
        /// <summary>
        /// Wider than getWorkspaceList; the overload taking a workspace also puts that workspace in
        /// the result.
        /// </summary>
        IWorkspace[] getAllWorkspaceList();

        BusinessGroup[] GetAllBusinessGroups();

        CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account);

        CourierExchangeAccount[] GetCourierAccounts();

        CourierPolicy[] GetCourierPolicy();

        /// <summary>
        /// Pings a known URL to tell whether the network can be reached.
        /// </summary>
        Response PingUrlForNetworkCheck();

        IWorkspace[] getAllWorkspaceList(IWorkspace workspaceToInclude);

        IWorkspace GetWorkspaceById(string workspaceId);

        /// <summary>
        /// The Validate... calls check a value with the server before it is used and report
        /// problems in the response.
        /// </summary>
        WSBResponse ValidateWorkspaceName(string workspaceName);

        WSBResponse ValidateWorkspaceDescription(string description);

        /// <summary>
        /// Validate the corporate hotname via WSB
        /// </summary>
        /// <param name="hostName">Dealgroup name</param>
        /// <returns>Returns the WSB response</returns>
        WSBResponse ValidateHostName(string hostName);
        IWorkspace[] RefreshWorkspaceList();

        IWorkspace[] RefreshAllWorkspaceList();
        IWorkspace searchWorkspace(string p_workspaceName, long p_workspaceID);

        /// <summary>
        /// When p_ExactMatchWithWSName is true the name must match exactly; other filters narrow
        /// the search.
        /// </summary>
        IWorkspace[] searchWorkspaces(string p_workspaceName, string p_description, string p_hostName, string p_industryCode,
                                string p_phase, string p_viewType, bool p_ExactMatchWithWSName);

        /// <summary>
        /// workspaceToInclude is added to the result even when the filter would leave it out.
        /// </summary>
        IWorkspace[] GetILCWorkspaces(IWorkspace workspaceToInclude);

        /// <summary>
        /// Getting Deals based on Deal group and Role(Owner)
        /// </summary>
        /// <param name="dealGroupId">Deal group id</param>
        /// <param name="role">Role</param>
        /// <returns>Dictionary of deals and Emailids of users with owner Roles</returns>
        Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role);

        /// <summary>
        /// Create GUD container Users before sending them invitation.
        /// </summary>
        /// <param name="workspaceUserDetails">List of workspaceUserDetails</param>
        /// <returns>List of workspaceUserDetails with the created User Id for GUD containers</returns>
        List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails);

        string Name { get; }
        NetWorkStatus NetWorkStatus { get; }
        ILServicesStatus ILServicesStatus { get; }
        /// <summary>
        /// The maintenance times come as strings as the server sends them.
        /// </summary>
        string ILServicesMaintenanceEndTime { get; }
        string ILServicesScheduleMaintenanceTime { get; }
        string ConnectedTo { get; }
        string FullName { get; }
        /// <summary>
        /// Resends sync jobs whose updates failed earlier.
        /// </summary>
        void RetryUpdateSyncJobs();
        ISyncJob[] getSyncJobProxyList();

        ISyncJob[] GetSyncJobs();

        UserPreferences Preferences { set; get; }

        /// <summary>
        /// In file split mode uploads are split; FileSplitMode tells what kind of split is used.
        /// </summary>
        bool IsFileSplitMode();

        /// <summary>
        /// Check this before sign-out or closing so running jobs are not cut off.
        /// </summary>
        bool IsAnyJobRunning();

        /// <summary>
        /// Undo and redo act on the stacks of IReversibleAction entries; the size calls tell
        /// whether a step is there.
        /// </summary>
        void UndoLastAction();
        void RedoLastAction();
        int GetUndoStackSize();
        int GetRedoStackSize();

        /// <summary>
        /// User Option
        /// </summary>
        /// <param name="userPreferences">user preferences</param>
        /// <returns>status</returns>
        WSBResponse SaveUserOption(UserPreferences userPreferences);

        UserPreferences RetrieveUserOption();

        /// <summary>
        /// Default options, not the ones the user saved.
        /// </summary>
        UserPreferences RetrieveDefaultUserOption();

        /// <summary>
        /// Download Print Document List
        /// </summary>
        /// <returns>Download Job Proxy</returns>
        IDownloadJob GetDownloadJob();

        /// <summary>
        /// Download print job details
        /// </summary>
        /// <param name="downloadJob">Download Job </param>
        /// <returns>Print Job Proxy</returns>
        IPrintJob GetPrintJob(IDownloadJob downloadJob);

        /// <summary>
        /// Gets Batch Id from Selected Objects
        /// </summary>
        /// <param name="selectedObjects">List of selected objects that can be items to download</param>
        /// <returns>Batch Id</returns>
        string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects);

        DateTime LastLoginDate { get; }

        /// <summary>
        /// To check validations for distributions being unique
        /// </summary>
        /// <param name="oldDistributionName">old distribution name</param>
        /// <param name="distributionName">new distribution name</param>
        /// <returns>WSBResponse</returns>
        WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName);

        /// <summary>
        /// To check validations for distribution settings being unique
        /// </summary>
        /// <param name="oldSettingName">old distribution setting name</param>
        /// <param name="newSettingName">new distribution setting name</param>
        /// <returns>WSBResponse</returns>
        WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType settingType);

        /// <summary>
        /// To create newDistribution
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="distributionType">Distribution Type</param>
        /// <returns>IDistribution</returns>
        IDistribution CreateDistribution(string name, DistributionType distributionType);

        /// <summary>
        ///  To Delete a Distribution
        /// </summary>
        /// <param name="distribution">distribution</param>
        /// <returns>Response</returns>
        Response DeleteDistribution(IDistribution distribution);

        /// <summary>
        ///  To Rollback a Distribution
        /// </summary>
        /// <param name="distribution">distribution</param>
        /// <returns>Response</returns>
        Response RollBackDistribution(IDistribution distribution);

        /// <summary>
        /// To Start a Distribution
        /// </summary>
        /// <param name="distribution">distribution</param>
        /// <returns>Response</returns>
        Response StartDistribution(IDistribution distribution);

        /// <summary>
        ///  To Get the list of existing distribution settings
        /// </summary>
        /// <param name="distSettingType"></param>
        /// <param name="includeNone">include None</param>
        /// <param name="refresh">Refresh the values from DB</param>
        /// <returns>IDistributionSetting[]</returns>
        IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone, bool refresh);

        /// <summary>
        ///  To get the system codes list
        /// </summary>
        /// <returns>List<string></returns>
        List<string> GetSystemCodesList();

        /// <summary>
        /// To get the system codes lookup
        /// </summary>
        /// <param name="sysCodesLookupsType">sysCodesLookupsType</param>
        /// <returns>Lookup</returns>
        string GetSystemCodesLookup(SystemCodesLookupsType sysCodesLookupsType);

        /// <summary>
        /// To Delete a Distribution Setting 
        /// </summary>
        /// <returns>Response</returns>
        Response DeleteDistributionSetting();

        /// <summary>
        ///  To Get a list of Distributions based on the Selected filter criteria
        /// </summary>
        /// <param name="searchCriteria">search criteria for the list of distributions to be fetched(same structure is used both for uploads and deployment)</param>
        /// <param name="refresh">Refresh the values from DB</param>
        /// <returns>IDistribution[]</returns>
        IDistribution[] GetDistributionsList(SearchFilterCriteria searchCriteria, bool refresh);

        /// <summary>
        /// To export a particular systemcode by type
        /// </summary>
        /// <param name="sysCodesLookupsType">sysCodesLookupsType</param>
        /// <param name="reportFormatType">Report Formattype</param>
        /// <param name="workspaceID">Workspace ID</param>
        /// <param name="folderContentPath">Folder Content Path</param>
        /// <returns>Local File Path</returns>
        string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, string workspaceID, string folderContentPath);

        /// <summary>
        /// To Createnew distribution settings
        /// </summary>
        /// <param name="distSettingName">distSettingName</param>
        /// <param name="distSettingType">distSettingType</param>
        /// <returns>IDistributionSetting</returns>
        IDistributionSetting CreateNewDistributionSetting(string distSettingName, DistributionSettingType distSettingType);

        /// <summary>
        /// To get the default distribution setting
        /// </summary>
        /// <param name="distributionType">distributionType</param>
        /// <returns>IDistributionSetting</returns>
        IDistributionSetting GetDefaultSetting(DistributionType distributionType);

        string GetSessionToken();

        Country[] GetAllSupportedCountries();

        ChallengeQuestion[] GetAllSupportedChallengeQuestions();

        UserProfileData GetMyUserProfileData();

        string LanguagePreference { get; set; }
        string TimeZone { get; }
        /// <summary>
        /// Applies LanguagePreference to the current thread culture; call it after the preference
        /// changes.
        /// </summary>
        void SetCurrentCulture();
        void SetDomainExclusion(ICollection<string> domains);
        void SetRoleExclusion(ICollection<WorkspaceUserRoleType> roles);
        void SetAdminSettings(AdminSettings adminSettings);
        void SetFileSplitMode(bool isFileSplitMode);

        /// <summary>
        /// Prepare the import task here before calling StartBulkImport.
        /// </summary>
        IImportTask GetDataSourceForBulkImport(DataSourceType dataSourceType, OperationType operationType, ImportObjectTypes impObjectType);

        WSBResponse StartBulkImport();

        /// <summary>
        /// Will get User Details by Emails
        /// </summary>
        /// <param name="emailIds">Users email Id</param>
        List<WorkspaceUserDetails> GetUserDetails(params string[] emailIds);

        /// <summary>
        /// Gets user email and user IDS based on boolean param.
        /// </summary>
        /// <param name="allUserDetails">boolean based on which to fetch user details</param>
        /// <param name="emailIds">list of email ids</param>
        /// <returns>list email and user ids</returns>
        List<WorkspaceUserDetails> GetUserDetails(bool allUserDetails, params string[] emailIds);

        string GetUserId();

        /// <summary>
        /// Takes the next queued file of the given types for local PDF conversion;
        /// WriteConvertedPDFFileToServer sends the converted file back.
        /// </summary>
        ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess);
        bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem);

        IWorkspace[] GetBackups();

        FileSplitModeType FileSplitMode { get; }

        IWorkspaceTemplate[] GetWorkspaceTemplates();

        IWorkspaceTemplate[] GetCloneableWorkspaceTemplates(IWorkspace workspace);

        /// <summary>
        /// The shorter overload leaves the description and CUSIP unset.
        /// </summary>
        IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName);

        IWorkspace CreateWorkspace(
                                        string templateId,
                                        string workspaceName,
                                        string hostName,
                                        string description,
                                        string cusipId);

        bool UpdateWorkspaceSettings(IWorkspace workspace);

        bool UpdateWorkspaceSettings(IWorkspace workspace, string description, string cusip);

        IWorkspace[] GetCloneableWorkspaces();

        /// <summary>
        /// Cloning a workspace
        /// </summary>
        /// <param name="workspace">workspace</param>
        /// <param name="workspaceDetails">New Cloned workspace details</param>
        /// <returns>Response</returns>
        WSBResponse CloneWorkspace(IWorkspace workspace, WorkspaceDetails workspaceDetails);

        /// <summary>
        /// Cancel Cloning a workspace
        /// </summary>
        /// <returns>Response</returns>
        WSBResponse CancelCloningWorkspace();

        /// <summary>
        /// Returns a separate copy, so changes to it stay off the cached workspace until saved.
        /// </summary>
        IWorkspace GetNewWorkspaceCopy(IWorkspace workspace);

        /// <summary>
        /// Start, then commit or cancel; actions between them are applied or dropped together.
        /// </summary>
        WSBResponse StartTransactionalActions();

        WSBResponse CancelTransactionalActions();

        WSBResponse CommitTransactionalActions();

        /// <summary>
        /// Null when the server sets no session timeout.
        /// </summary>
        int? SessionTimeout { get; }

        /// <summary>
        /// Get associated Deal Group
        /// </summary>
        /// <returns>Deal Group detail</returns>
        IDealGroup GetDealGroup();

        /// <summary>
        /// Get associated Deal Group for LightStreamer
        /// </summary>
        /// <returns>Deal Group detail</returns>
        IDealGroup GetDealGroupForLightStreamer();

        /// <summary>
        /// Drop the cached deal group so the next GetDealGroup loads it again.
        /// </summary>
        Response RemoveDealGroupFromCache();

        /// <summary>
        /// Lightstreamer initial connection
        /// </summary>
        /// <returns>LightStreamer URL</returns>
        string LightStreamerConnect();

        WSBResponse UpdateDMSTransferStatus(DMSTransferStatus dmsTransferStatus);

        Response PingDownloadDomainAndReportFailure();

        /// <summary>
        /// To get the refresh session.
        /// </summary>
        /// <returns>Session Started Response</returns>
        string StartRefreshSession();

        /// <summary>
        /// To stop the refresh session.
        /// </summary>
        /// <param name="guid">Session ID</param>
        void StopRefreshSession(string guid);

        /// <summary>
        /// Fetch the document's Download Url from from the Workspaces with Virus Scan status as Complete.
        /// </summary>
        /// <param name="documentParameterList">List of Workspaces with parameters for downloading the documents.</param>
        /// <returns>List of Workspaces with DownloadUrl.</returns>
        DocumentInfo[] GetDocumentListForDownLoad(DocumentParameter documentParameterList);

        /// <summary>
        /// API to send input Data required for CopyDocuments module and
        /// get ReviewResult job.
        /// </summary>
        /// <returns>ReviewReport Job proxy</returns>
        IJob GetCopyDocumentReviewResults(List<CopyDocumentInputData>inputData);

        /// <summary>
        /// API to send generated review results to server for processing.
        /// </summary>
        /// <returns>CommitResult Job proxy</returns>
        IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult>reviewResults, string documentPath, List<string> customFieldColumns);

        /// <summary>
        /// Bulk update workspace list.
        /// </summary>
        /// <param name="workspaceList">List of workspaces to update.</param>
        /// <returns>WSBResponse client proxy object or null in case of failure</returns>
        IJob BulkUpdateWorkspaces(IWorkspace[] workspaceList);

        

        /// <summary>
        /// To get the password reset date and time for the user.
        /// </summary>
        /// <returns>date and time if set, null otherwise</returns>
        DateTime? GetLastPasswordResetDateTime();

        /// <summary>
        /// Determines if a workspace needs to be rolled back due to failure for any file/folder operations while its exchange is frozen 
        /// </summary>
        /// <returns>true or false </returns>
        bool GetIsRollbackRequired(string workspaceId);

        /// <summary>
        /// removes isRollbackRequired information from the dictionary .
        /// </summary>
        /// <param name="workspaceId">Wokspace Id </param>
        void RemoveIsRollbackRequiredFromDictionary(string workspaceId);

        /// <summary>
        /// Check if workspace has any objects in sync That are "Uploaded" or "Downloaded"  
        /// </summary>
        /// <returns>
        /// true     if there are documents which are dirty or are in the midst of a process (upload or download) for given workspace
        /// false    otherwise
        /// 
        /// </returns>
        bool FreezeExchange(string workspaceId);
        /// <summary>
        /// Separate overloads send events for the two analytics event types.
        /// </summary>
        void TrackAnalytics(Utilities.AnalyticsEventType_DALVIRIA eventType, Dictionary<string, object> properties);
        void TrackAnalytics(Utilities.AnalyticsEventType_MELTEVEL eventType, Dictionary<string, object> properties);
        void StartAnalytics();
        /// <summary>
        /// Checks that the service can be reached before a call is made.
        /// </summary>
        bool PreCallCheck();
        bool IsLongFolderNamesFeatureSupported();
        bool ClearAllWorkspacesFromCache();

        /// <summary>
        /// Download a single file document
        /// </summary>
        bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath);

        #endregion Properties
    }
}
